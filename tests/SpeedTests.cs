/*
 * Exercises Speed the way a host would. The constructor dresses a fresh control and records every
 * EventSpeedControl as "Event EventValue". Parts are looked up by child name, and input is
 * simulated by invoking the protected On... methods through reflection. Positions are read back by
 * rendering the slider and scanning row 4 for a thumb colour. The four image colours differ from
 * each other, so the colour found also tells which thumb image (normal, grabbed or disabled) is
 * drawn. Dispose releases the control after each test.
 */
namespace SpeedControl.Tests
{
	#region Using Directives

	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Linq;
	using System.Reflection;
	using System.Windows.Forms;
	using Xunit;
	#endregion

	//One test a job, through Speed as a host dresses and uses it
	public class SpeedTests : IDisposable
	{
		#region Private Data Member

		private Speed			m_speed			= new Speed();
		private List<string>	m_events		= new List<string>();
		private Control			m_slider;
		private Color			m_colorBar		= Color.Navy;
		private Color			m_colorThumb	= Color.Lime;
		private Color			m_colorGrab		= Color.Yellow;
		private Color			m_colorDisable	= Color.Red;

		#endregion

		#region Dress as a Host

		public SpeedTests()
		{
			// Storing events as strings lets the tests compare exact sequences such as "Changed
			// 10".
			m_speed.EventSpeedControl += (sender, e) => m_events.Add(e.Event + " " + e.EventValue);
			m_speed.SetProperty(SpeedPropertyType.SpeedText, "Speed");
			m_speed.SetProperty(SpeedPropertyType.SlowText, "Slow");
			m_speed.SetProperty(SpeedPropertyType.NormalText, "Normal");
			m_speed.SetProperty(SpeedPropertyType.FastText, "Fast");
			m_speed.SetProperty(SpeedPropertyType.ZeroPointFiveText, "0.5");
			m_speed.SetProperty(SpeedPropertyType.TwoPointZeroText, "2.0");
			m_speed.SetProperty(SpeedPropertyType.BackgroundImage, m_Image(Color.White, 359));
			// The bar is 120 wide and each thumb 8, all 8 high, so the thumb's left edge runs from
			// 0 to 112.
			m_speed.SetProperty(SpeedPropertyType.SliderImage, m_Image(m_colorBar, 120), m_Image(m_colorThumb, 8), m_Image(m_colorGrab, 8), m_Image(m_colorDisable, 8));
			m_speed.SetProperty(SpeedPropertyType.TextBlueColor, Color.Green);
			// The slider is found by its child name; the simulated mouse events go to it.
			m_slider = m_speed.Controls["m_OSliderButtonSpeed"];
		}

		public void Dispose()
		{
			m_speed.Dispose();
		}

		#endregion

		#region Jobs

		[Fact]
		public void DressShowsTextsSliderAndColour()
		{
			Assert.Equal("Speed", m_Part("lblSpeed").Text);
			Assert.Equal("0.5", m_Part("lblSpeed05X").Text);
			Assert.Equal("2.0", m_Part("lblSpeed2X").Text);
			Bitmap scale = m_Render(m_Part("lblSpeed05X"));
			// At least one pixel on row 4 differs from the corner pixel, so the label draws
			// something over its background.
			Assert.Contains(Enumerable.Range(0, scale.Width), x => scale.GetPixel(x, 4) != scale.GetPixel(0, 0));
			// The three preset labels sit edge to edge.
			Assert.Equal(m_Part("lblSlow").Right, m_Part("lblNormal").Left);
			Assert.Equal(m_Part("lblNormal").Right, m_Part("lblFast").Left);
			Assert.Equal(new Rectangle(85, 2, 120, 8), m_slider.Bounds);
			// The pixel at x 0 is bar colour, because the thumb does not start at the left end.
			Assert.Equal(m_colorBar.ToArgb(), m_Render(m_slider).GetPixel(0, 4).ToArgb());
			// A freshly dressed control puts the thumb at 112 / 3 = 37, where 1.0 sits on a scale
			// running from 0.5 at 0 to 2.0 at 112.
			Assert.Equal((120 - 8) / 3, m_ThumbLeft(m_colorThumb));
			Assert.Equal(Color.Green, m_Part("lblFast").ForeColor);
		}

		[Fact]
		public void TooltipsShowOnEachPart()
		{
			m_speed.SetProperty(SpeedPropertyType.SpeedTooltipText, "speed");
			m_speed.SetProperty(SpeedPropertyType.SlowTooltipText, "slow");
			m_speed.SetProperty(SpeedPropertyType.NormalTooltipText, "normal");
			m_speed.SetProperty(SpeedPropertyType.FastTooltipText, "fast");
			m_speed.SetProperty(SpeedPropertyType.SliderTooltip, "slider");

			// The speed tooltip appears on lblSpeedbar, not on lblSpeed.
			Assert.Equal("speed", m_Tooltip(m_speed, m_Part("lblSpeedbar")));
			Assert.Equal("slow", m_Tooltip(m_speed, m_Part("lblSlow")));
			Assert.Equal("normal", m_Tooltip(m_speed, m_Part("lblNormal")));
			Assert.Equal("fast", m_Tooltip(m_speed, m_Part("lblFast")));
			// The slider has its own ToolTip, so that ToolTip is read from the slider itself.
			Assert.Equal("slider", m_Tooltip(m_slider, m_slider));
		}

		[Fact]
		public void PresetClickSetsLabelSliderAndEvent()
		{
			m_Raise(m_Part("lblSlow"), "OnMouseHover", EventArgs.Empty);
			Assert.Equal(SystemColors.HighlightText, m_Part("lblSlow").ForeColor);
			m_Raise(m_Part("lblSlow"), "OnMouseLeave", EventArgs.Empty);
			// Leaving the label restores the dressed text colour, not the default one.
			Assert.Equal(Color.Green, m_Part("lblSlow").ForeColor);

			m_Click(m_Part("lblSlow"));
			Assert.Equal("0.5", m_Part("lblSpeedbar").Text);
			Assert.Equal(0, m_ThumbLeft(m_colorThumb));
			m_Click(m_Part("lblNormal"));
			Assert.Equal("1.0", m_Part("lblSpeedbar").Text);
			m_Click(m_Part("lblFast"));
			Assert.Equal("2.0", m_Part("lblSpeedbar").Text);
			Assert.Equal(120 - 8, m_ThumbLeft(m_colorThumb));
			// Each preset click raises exactly one Changed, with the value in tenths.
			Assert.Equal(new[] { "Changed 5", "Changed 10", "Changed 20" }, m_events);
		}

		[Fact]
		public void DragFollowsLabelAndChangesOnRelease()
		{
			// This move comes before any press, so it is ignored because nothing is grabbed.
			m_Mouse("OnMouseMove", 100);
			// x = 41 falls inside the thumb, which spans 37..44, so the press grabs it.
			m_Mouse("OnMouseDown", (120 - 8) / 3 + 4);
			// A drag value of 50000 is halfway along the bar, and the label shows it as 1.2.
			m_Mouse("OnMouseMove", 60);
			Assert.Equal("1.2", m_Part("lblSpeedbar").Text);
			// x = 500 clamps to full scale. The thumb is drawn in the grab colour at 112.
			m_Mouse("OnMouseMove", 500);
			Assert.Equal("2.0", m_Part("lblSpeedbar").Text);
			Assert.Equal(120 - 8, m_ThumbLeft(m_colorGrab));
			// Dragging updates only the label; Changed waits for the release.
			Assert.Empty(m_events);

			m_Mouse("OnMouseUp", 500);
			Assert.Equal(new[] { "Changed 20" }, m_events);
			Assert.Equal(120 - 8, m_ThumbLeft(m_colorThumb));
		}

		[Fact]
		public void BarClickMovesThumbThere()
		{
			// x = 1 is outside the thumb, so this is a bar click. The value clamps to 0, which is
			// 0.5.
			m_Mouse("OnMouseDown", 1);
			Assert.Equal("0.5", m_Part("lblSpeedbar").Text);
			Assert.Equal(0, m_ThumbLeft(m_colorThumb));
			Assert.Equal(new[] { "Changed 5" }, m_events);
		}

		[Fact]
		public void SetSpeedNormalFromCode()
		{
			m_Click(m_Part("lblFast"));
			m_speed.SetProperty(SpeedPropertyType.SetSpeed, Speed.SpeedType.Normal);
			Assert.Equal("1.0", m_Part("lblSpeedbar").Text);
			// Setting the speed from code raises Changed just as a click does.
			Assert.Equal(new[] { "Changed 20", "Changed 10" }, m_events);
		}

		[Fact]
		public void DisableStopsPresetsAndSliderUntilEnable()
		{
			m_Click(m_Part("lblFast"));
			// Disabling returns the speed to 1.0 and raises Changed 10.
			m_speed.SetProperty(SpeedControlStatus.Disable);
			Assert.Equal("1.0", m_Part("lblSpeedbar").Text);
			m_Click(m_Part("lblSlow"));
			m_Mouse("OnMouseDown", 1);
			m_Mouse("OnMouseDown", (120 - 8) / 3 + 4);
			m_Mouse("OnMouseMove", 500);
			m_Mouse("OnMouseUp", 500);
			// None of the clicks, presses or drags above moved the thumb, which is drawn disabled
			// at 37.
			Assert.Equal((120 - 8) / 3, m_ThumbLeft(m_colorDisable));
			Assert.Equal(new[] { "Changed 20", "Changed 10" }, m_events);

			m_speed.SetProperty(SpeedControlStatus.Enable);
			m_Click(m_Part("lblSlow"));
			// x = 119 gives 102678, which clamps to full scale, hence Changed 20.
			m_Mouse("OnMouseDown", 119);
			Assert.Equal(new[] { "Changed 20", "Changed 10", "Changed 5", "Changed 20" }, m_events);
		}

		[Fact]
		public void HiddenControlIgnoresPreset()
		{
			// SpeedPropertyType.Disable hides the whole control, unlike
			// SpeedControlStatus.Disable.
			m_speed.SetProperty(SpeedPropertyType.Disable);
			Assert.False(m_speed.Visible);
			m_speed.SetProperty(SpeedPropertyType.SetSpeed, Speed.SpeedType.Normal);
			Assert.Empty(m_events);
			// A property call other than Enable does not make the control visible again.
			m_speed.SetProperty(SpeedPropertyType.NormalTooltipText);
			Assert.False(m_speed.Visible);

			m_speed.SetProperty(SpeedPropertyType.Enable);
			Assert.True(m_speed.Visible);
			m_speed.SetProperty(SpeedPropertyType.SetSpeed, Speed.SpeedType.Normal);
			Assert.Equal(new[] { "Changed 10" }, m_events);
		}

		#endregion

		#region Private Helper

		private static Image m_Image(Color color, int width)
		{
			Bitmap image = new Bitmap(width, 8);
			using (Graphics g = Graphics.FromImage(image)) g.Clear(color);
			return image;
		}

		private Control m_Part(string name)
		{
			return m_speed.Controls[name];
		}

		//As Windows Forms does, protected On... raises the event of a part
		private static void m_Raise(Control control, string method, EventArgs e)
		{
			// Invoke wraps any exception thrown by the handler in a TargetInvocationException.
			control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
		}

		//A disabled label gets no click from Windows Forms
		private static void m_Click(Control label)
		{
			if (label.Enabled) m_Raise(label, "OnClick", EventArgs.Empty);
		}

		private void m_Mouse(string method, int x)
		{
			// The press is a single left click. y = 4 is the middle of the 8-high slider, and only
			// x matters to it.
			m_Raise(m_slider, method, new MouseEventArgs(MouseButtons.Left, 1, x, 4, 0));
		}

		private static Bitmap m_Render(Control control)
		{
			Bitmap bitmap = new Bitmap(control.Width, control.Height);
			// DrawToBitmap paints the control into the bitmap without it being shown on screen.
			control.DrawToBitmap(bitmap, new Rectangle(Point.Empty, control.Size));
			return bitmap;
		}

		//Left of the Thumb drawn in that color, -1 when none
		private int m_ThumbLeft(Color color)
		{
			Bitmap bitmap = m_Render(m_slider);
			// The first match is the thumb's left edge, because the bar and the background are
			// drawn in other colours.
			for (int x = 0; x < bitmap.Width; x++)
			{
				if (bitmap.GetPixel(x, 4).ToArgb() == color.ToArgb()) return x;
			}
			return -1;
		}

		private static string m_Tooltip(Control owner, Control part)
		{
			foreach (FieldInfo field in owner.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
			{
				// Returns the first private ToolTip field found on the owner.
				if (field.FieldType == typeof(ToolTip)) return ((ToolTip)field.GetValue(owner)).GetToolTip(part);
			}
			return null;
		}

		#endregion
	}
}
