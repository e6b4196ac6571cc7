/*
 * Builds a small window that dresses a Speed control with texts, tooltips, a text colour and
 * solid-colour images, and prints the chosen playback speed in a label below it. Every setting is
 * pushed through SetProperty in the constructor. The starting speed is set only from the Shown
 * handler, and each EventSpeedControl value is turned into a multiplier for the label.
 */
namespace SpeedControlExample
{
	#region Using Directives

	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using SpeedControl;
	#endregion

	//A Form hosting Speed : the label below it shows each EventSpeedControl value as a speed
	public class ExampleForm : Form
	{
		private Speed	m_speed			= new Speed();
		private Label	m_lblChanged	= new Label();

		public ExampleForm()
		{
			this.Text = "SpeedControl Example";
			this.ClientSize = new Size(380, 70);
			m_speed.Location = new Point(10, 10);
			m_lblChanged.Location = new Point(10, 44);
			m_lblChanged.Size = new Size(200, 20);
			this.Controls.Add(m_speed);
			this.Controls.Add(m_lblChanged);

			// Subscribed before any speed is set, so the value raised by the Shown handler already
			// reaches the label.
			m_speed.EventSpeedControl += new MyEventHandler(this.m_Speed_EventSpeedControl);
			m_speed.SetProperty(SpeedPropertyType.SpeedText, "Speed");
			m_speed.SetProperty(SpeedPropertyType.SlowText, "Slow");
			m_speed.SetProperty(SpeedPropertyType.NormalText, "Normal");
			m_speed.SetProperty(SpeedPropertyType.FastText, "Fast");
			m_speed.SetProperty(SpeedPropertyType.ZeroPointFiveText, "0.5");
			m_speed.SetProperty(SpeedPropertyType.OnePointZeroText, "1.0");
			m_speed.SetProperty(SpeedPropertyType.OnePointFiveText, "1.5");
			m_speed.SetProperty(SpeedPropertyType.TwoPointZeroText, "2.0");
			m_speed.SetProperty(SpeedPropertyType.SpeedTooltipText, "Playback speed");
			m_speed.SetProperty(SpeedPropertyType.SlowTooltipText, "Play at 0.5x");
			m_speed.SetProperty(SpeedPropertyType.NormalTooltipText, "Play at 1.0x");
			m_speed.SetProperty(SpeedPropertyType.FastTooltipText, "Play at 2.0x");
			m_speed.SetProperty(SpeedPropertyType.SliderTooltip, "Drag to set the speed");
			m_speed.SetProperty(SpeedPropertyType.TextBlueColor, Color.FromArgb(16, 76, 172));
			m_speed.SetProperty(SpeedPropertyType.BackgroundImage, m_Image(Color.FromArgb(242, 247, 251), 359, 24));
			// The images are the bar, the thumb, the grabbed thumb and the disabled thumb, in that
			// order. The bar is 120 wide and each thumb 8, so the thumb travels over 112 pixels.
			m_speed.SetProperty(SpeedPropertyType.SliderImage, m_Image(Color.SteelBlue, 120, 8), m_Image(Color.Navy, 8, 8), m_Image(Color.OrangeRed, 8, 8), m_Image(Color.Gray, 8, 8));
			this.Shown += new EventHandler(this.m_ExampleForm_Shown);
		}

		//Speed answers only while it is visible
		private void m_ExampleForm_Shown(object sender, EventArgs e)
		{
			m_speed.SetProperty(SpeedPropertyType.SetSpeed, Speed.SpeedType.Normal);
		}

		private void m_Speed_EventSpeedControl(object sender, MyEventArgs e)
		{
			// EventValue counts tenths of a speed, so 5 prints "0.5x" and 20 prints "2.0x". The
			// invariant culture keeps the decimal point a dot in any locale.
			m_lblChanged.Text = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.0}x", e.EventValue / 10.0);
		}

		/// <summary>
		/// Fills a new bitmap of the given size with one colour. The Graphics is disposed at once,
		/// and the bitmap is returned undisposed.
		/// </summary>
		private static Image m_Image(Color color, int width, int height)
		{
			Bitmap image = new Bitmap(width, height);
			using (Graphics g = Graphics.FromImage(image)) g.Clear(color);
			return image;
		}

		[STAThread]
		public static void Main()
		{
			// Windows Forms needs the STAThread attribute on Main; Run blocks until the form
			// closes.
			Application.Run(new ExampleForm());
		}
	}
}
