/*
 * Windows Forms user control for choosing a speed factor from 0.5 to 2.0, using a slider and three
 * clickable preset labels. Every path goes through the slider's DefaultValue, which is the stored
 * position. A preset click or slider change writes that value, then m_UpdateSpeedControl turns it
 * into tenths, shows it in the speed-bar label and raises EventSpeedControl. The host sets texts,
 * images, colours and enablement through the SetProperty overloads. The slider only gets its
 * geometry and images once SliderImage is set.
 */
namespace SpeedControl
{
	#region Using Directives

	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using SliderControl;
	#endregion

	public partial class Speed : System.Windows.Forms.UserControl
	{
		#region Public Event

		//Call when SpeedControl IsChanged
		public event MyEventHandler EventSpeedControl;
		/// <summary>
		/// Raises EventSpeedControl only when a handler is attached, because invoking a null
		/// delegate would throw.
		/// </summary>
		protected virtual void OnMyEvent(MyEventArgs e)
		{
			if (EventSpeedControl != null)
			{
				EventSpeedControl(this, e);
			}
		}

		//Call when SpeedControl IsChanged by Slider Event Type
		private void m_OSliderButtonSpeed_EventSlider(object sender, SliderControl.MyEventArgs e)
		{
			// Grab only previews the dragged value in the label and raises nothing. MouseDown and
			// ValueChanged commit the value and notify subscribers.
			switch(e.Event)
			{
				case EventTypeSlider.Grab:
					m_UpdateSpeedLabel(SpeedRangeSource.DragChanged);
					break;

				case EventTypeSlider.MouseDown:
					m_UpdateSpeedControl();
					break;

				case EventTypeSlider.ValueChanged:
					// Copies the slider's live Value into DefaultValue first, because
					// m_UpdateSpeedControl reads DefaultValue rather than Value.
					long lValue = m_OSliderButtonSpeed.GetPropertyLong(PropertyGetSlider.Value);
					m_OSliderButtonSpeed.SetProperty(PropertySetSlider.DefaultValue, lValue);
					m_UpdateSpeedControl();
					break;
			}
		}

		#endregion
		
		#region Private Data Member for Speed Property

		/// <summary>
		/// Slider geometry passed to SliderButton.Initialize when the SliderImage property is set.
		/// The track runs from x 85 to 205.
		/// </summary>
		private int						m_nSliderLeft		= 85;
		private int						m_nSliderTop		= 2;
		private int						m_nSliderWidth		= 120;
		private int						m_nSliderHeight		= 8;
		/// <summary>
		/// Size, font, colours and positions of the four scale labels under the track. They sit 40
		/// pixels apart, from x 81 to 201.
		/// </summary>
		private System.Drawing.Size		m_size				= new System.Drawing.Size(15,10);
		private System.Drawing.Font		m_font				= new System.Drawing.Font("Arial",6);
		private System.Drawing.Color	m_colorBackground	= System.Drawing.Color.FromArgb(242,247,251);
		private System.Drawing.Color	m_colorGrayText		= System.Drawing.Color.FromArgb(131,131,131);
		private System.Drawing.Color	m_colorBlueText		= System.Drawing.Color.FromArgb(16,76,172);
		private System.Drawing.Color	m_colorScale		= System.Drawing.Color.FromArgb(178,210,240);
		private System.Drawing.Point	m_point05X			= new System.Drawing.Point(81, 12);
		private System.Drawing.Point	m_point1X			= new System.Drawing.Point(121, 12);
		private System.Drawing.Point	m_point15X			= new System.Drawing.Point(161, 12);
		private System.Drawing.Point	m_point2X			= new System.Drawing.Point(201, 12);
		/// <summary>
		/// Colour that the Slow, Normal and Fast labels return to on MouseLeave. It is Blue until
		/// TextBlueColor replaces it.
		/// </summary>
		private System.Drawing.Color	m_colorText;

		#endregion

		#region Private Data Member for Controls

		private System.Windows.Forms.Label		m_lblSpeed05X;
		private System.Windows.Forms.Label		m_lblSpeed1X;
		private System.Windows.Forms.Label		m_lblSpeed15X;
		private System.Windows.Forms.Label		m_lblSpeed2X;
		private SliderButton					m_OSliderButtonSpeed;
		private System.Windows.Forms.Label		m_lblSpeedText;
		private System.Windows.Forms.Label		m_lblSlow;
		private System.Windows.Forms.Label		m_lblNormal;
		private System.Windows.Forms.Label		m_lblFast;
		private System.Windows.Forms.Label		m_lblSpeedbar;
		private System.Windows.Forms.ToolTip	m_ToolTipSpeed;
		private System.ComponentModel.IContainer components;

		#endregion


		#region Class Constructor / Destructor
		
		public Speed()
		{
			// Must run first: it creates the labels whose colours and handlers are set below.
			this.m_InitializeComponent();
			
			#region Initialize Slider Button Speed

			m_OSliderButtonSpeed = new SliderButton();
			m_OSliderButtonSpeed.Name = "m_OSliderButtonSpeed";
			m_OSliderButtonSpeed.TabIndex = 1;
			// The slider is created here in code, so it only gets bounds and images later, when
			// SetProperty(SliderImage, ...) calls Initialize.
			this.Controls.Add(m_OSliderButtonSpeed);
			m_OSliderButtonSpeed.Parent = this;

			m_OSliderButtonSpeed.EventSlider += new SliderControl.MyEventHandler(this.m_OSliderButtonSpeed_EventSlider);

			#endregion

			m_lblSpeedText.BackColor = m_colorScale;
			m_lblSlow.BackColor = m_colorScale;
			m_lblNormal.BackColor = m_colorScale;
			m_lblFast.BackColor = m_colorScale;
			m_lblSpeedbar.BackColor = m_colorScale;

			m_lblSlow.Click += new System.EventHandler(this.m_lblSlow_Click);
			m_lblSlow.MouseHover += new System.EventHandler(this.m_lblSlow_MouseHover);
			m_lblSlow.MouseLeave += new System.EventHandler(this.m_lblSlow_MouseLeave);
			m_lblNormal.Click += new System.EventHandler(this.m_lblNormal_Click);
			m_lblNormal.MouseHover += new System.EventHandler(this.m_lblNormal_MouseHover);
			m_lblNormal.MouseLeave += new System.EventHandler(this.m_lblNormal_MouseLeave);
			m_lblFast.Click += new System.EventHandler(this.m_lblFast_Click);
			m_lblFast.MouseHover += new System.EventHandler(this.m_lblFast_MouseHover);
			m_lblFast.MouseLeave += new System.EventHandler(this.m_lblFast_MouseLeave);

			// The scale labels are added last, in code. The 1X label is blue and the others are
			// gray.
			m_lblSpeed05X = new System.Windows.Forms.Label();
			m_lblSpeed05X.Location = m_point05X;
			m_lblSpeed05X.Name = "lblSpeed05X";
			m_lblSpeed05X.Size = m_size;
			m_lblSpeed05X.TabIndex = 0;
			m_lblSpeed05X.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			m_lblSpeed05X.Font = m_font;
			m_lblSpeed05X.BackColor = m_colorBackground;
			m_lblSpeed05X.ForeColor = m_colorGrayText;
			this.Controls.Add(m_lblSpeed05X);

			m_lblSpeed1X = new System.Windows.Forms.Label();
			m_lblSpeed1X.Location = m_point1X;
			m_lblSpeed1X.Name = "lblSpeed1X";
			m_lblSpeed1X.Size = m_size;
			m_lblSpeed1X.TabIndex = 0;
			m_lblSpeed1X.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			m_lblSpeed1X.Font = m_font;
			m_lblSpeed1X.BackColor = m_colorBackground;
			m_lblSpeed1X.ForeColor = m_colorBlueText;
			this.Controls.Add(m_lblSpeed1X);

			m_lblSpeed15X = new System.Windows.Forms.Label();
			m_lblSpeed15X.Location = m_point15X;
			m_lblSpeed15X.Name = "lblSpeed15X";
			m_lblSpeed15X.Size = m_size;
			m_lblSpeed15X.TabIndex = 0;
			m_lblSpeed15X.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			m_lblSpeed15X.Font = m_font;
			m_lblSpeed15X.BackColor = m_colorBackground;
			m_lblSpeed15X.ForeColor = m_colorGrayText;
			this.Controls.Add(m_lblSpeed15X);

			m_lblSpeed2X = new System.Windows.Forms.Label();
			m_lblSpeed2X.Location = m_point2X;
			m_lblSpeed2X.Name = "lblSpeed2X";
			m_lblSpeed2X.Size = m_size;
			m_lblSpeed2X.TabIndex = 0;
			m_lblSpeed2X.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			m_lblSpeed2X.Font = m_font;
			m_lblSpeed2X.BackColor = m_colorBackground;
			m_lblSpeed2X.ForeColor = m_colorGrayText;
			this.Controls.Add(m_lblSpeed2X);

			m_colorText = System.Drawing.Color.Blue;
		}

		#endregion

		#region .NET Form Events

		/// <summary>
		/// components owns the tooltip, which was constructed with it, so it is disposed here. The
		/// base call disposes the child controls.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Creates the caption, preset and speed-bar labels and the tooltip inside
		/// SuspendLayout/ResumeLayout, so layout happens once. The control is 359 by 24.
		/// </summary>
		private void m_InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.m_lblSpeedText = new System.Windows.Forms.Label();
			this.m_lblSlow = new System.Windows.Forms.Label();
			this.m_lblNormal = new System.Windows.Forms.Label();
			this.m_lblFast = new System.Windows.Forms.Label();
			this.m_lblSpeedbar = new System.Windows.Forms.Label();
			this.m_ToolTipSpeed = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// lblSpeed
			// 
			this.m_lblSpeedText.Location = new System.Drawing.Point(1, 1);
			this.m_lblSpeedText.Name = "lblSpeed";
			this.m_lblSpeedText.Size = new System.Drawing.Size(60, 22);
			this.m_lblSpeedText.TabIndex = 0;
			this.m_lblSpeedText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblSlow
			// 
			this.m_lblSlow.AutoSize = true;
			this.m_lblSlow.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.m_lblSlow.Location = new System.Drawing.Point(220, 5);
			this.m_lblSlow.Name = "lblSlow";
			this.m_lblSlow.Size = new System.Drawing.Size(0, 16);
			this.m_lblSlow.TabIndex = 1;
			this.m_lblSlow.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblNormal
			// 
			this.m_lblNormal.AutoSize = true;
			this.m_lblNormal.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.m_lblNormal.Location = new System.Drawing.Point(265, 5);
			this.m_lblNormal.Name = "lblNormal";
			this.m_lblNormal.Size = new System.Drawing.Size(0, 16);
			this.m_lblNormal.TabIndex = 2;
			this.m_lblNormal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblFast
			// 
			this.m_lblFast.AutoSize = true;
			this.m_lblFast.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.m_lblFast.Location = new System.Drawing.Point(310, 5);
			this.m_lblFast.Name = "lblFast";
			this.m_lblFast.Size = new System.Drawing.Size(0, 16);
			this.m_lblFast.TabIndex = 3;
			this.m_lblFast.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblSpeedbar
			// 
			this.m_lblSpeedbar.Location = new System.Drawing.Point(62, 2);
			this.m_lblSpeedbar.Name = "lblSpeedbar";
			this.m_lblSpeedbar.Size = new System.Drawing.Size(20, 20);
			this.m_lblSpeedbar.TabIndex = 4;
			this.m_lblSpeedbar.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.Controls.Add(this.m_lblSpeedbar);
			this.Controls.Add(this.m_lblFast);
			this.Controls.Add(this.m_lblNormal);
			this.Controls.Add(this.m_lblSlow);
			this.Controls.Add(this.m_lblSpeedText);
			this.Name = "Speed";
			this.Size = new System.Drawing.Size(359, 24);
			this.ResumeLayout(false);

		}


		private void m_lblSlow_Click(object sender, System.EventArgs e)
		{
			m_UpdateSpeedControl(SpeedPreset.Slow);
		}

		private void m_lblNormal_Click(object sender, System.EventArgs e)
		{
			m_UpdateSpeedControl(SpeedPreset.Normal);
		}

		/// <summary>
		/// Hover highlights a preset label. MouseLeave restores m_colorText, not the ActiveCaption
		/// colour set at creation.
		/// </summary>
		private void m_lblSlow_MouseHover(object sender, System.EventArgs e)
		{
			m_lblSlow.ForeColor = System.Drawing.SystemColors.HighlightText;
		}

		private void m_lblSlow_MouseLeave(object sender, System.EventArgs e)
		{
			m_lblSlow.ForeColor = m_colorText;
		}

		private void m_lblNormal_MouseHover(object sender, System.EventArgs e)
		{
			m_lblNormal.ForeColor = System.Drawing.SystemColors.HighlightText;
		}

		private void m_lblNormal_MouseLeave(object sender, System.EventArgs e)
		{
			m_lblNormal.ForeColor = m_colorText;
		}

		private void m_lblFast_Click(object sender, System.EventArgs e)
		{
			m_UpdateSpeedControl(SpeedPreset.Fast);
		}

		private void m_lblFast_MouseHover(object sender, System.EventArgs e)
		{
			m_lblFast.ForeColor = System.Drawing.SystemColors.HighlightText;
		}

		private void m_lblFast_MouseLeave(object sender, System.EventArgs e)
		{
			m_lblFast.ForeColor = m_colorText;
		}
		
		#endregion

		#region Private Helper

		/// <summary>
		/// Shows a speed in the label without raising the event. It reads either the drag position
		/// or the stored DefaultValue, and any other source counts as 0, which gives 0.5.
		/// </summary>
		private void m_UpdateSpeedLabel(SpeedRangeSource source)
		{
			long lValue;
			switch(source)
			{
				case SpeedRangeSource.DragChanged:
					lValue = m_OSliderButtonSpeed.GetPropertyLong(PropertyGetSlider.DragValue);
					break;
				case SpeedRangeSource.DefaultValueChanged:
					lValue = m_OSliderButtonSpeed.GetPropertyLong(PropertyGetSlider.DefaultValue);
					break;
				default:
					lValue = 0;
					break;
			}

			// The expression inside Convert is long arithmetic, so it truncates to tenths before
			// conversion, matching m_UpdateSpeedControl. For example, a drag value of 50000 gives
			// (50000 + 75000 + 500) / 10000 = 12, which shows as 1.2.
			double dSpeed  = System.Convert.ToDouble((50000 + 150 * lValue / 100 + 500) / 10000);
				   dSpeed /= 10;

			m_UpdateSpeedLabel(dSpeed);

		}

		private void m_UpdateSpeedControl()
		{
			long lValue = m_OSliderButtonSpeed.GetPropertyLong(PropertyGetSlider.DefaultValue);
			// Maps the position to tenths of a speed with integer division. A position of 0 gives
			// 50500 / 10000 = 5 (0.5), 33334 gives 100501 / 10000 = 10 (1.0), and 100000 gives
			// 200500 / 10000 = 20 (2.0).
			long lSpeed  = (50000 + 150 * lValue / 100 + 500) / 10000;
			double dSpeed = System.Convert.ToDouble(lSpeed);
				   dSpeed /= 10;

			m_UpdateSpeedLabel(dSpeed);
			// Subscribers receive the speed in tenths, such as 10 for 1.0, not the slider
			// position.
			OnMyEvent( new MyEventArgs(EventTypeSpeedControl.Changed, lSpeed) );
		}

		private void m_UpdateSpeedControl(SpeedPreset preset)
		{
			// Nothing changes while the control is hidden, so the Disable status and SetSpeed have
			// no effect then.
			if(this.Visible == false) return;

 			// SpeedPreset.None matches no case, so the position stays as it is, but the label is
 			// still refreshed and Changed is still raised.
 			switch(preset)
			{
				case SpeedPreset.Slow:
					m_OSliderButtonSpeed.SetProperty(PropertySetSlider.DefaultValue, 0);
					break;
				case SpeedPreset.Normal:
					m_OSliderButtonSpeed.SetProperty(PropertySetSlider.DefaultValue, 33334);
					break;
				case SpeedPreset.Fast:
					m_OSliderButtonSpeed.SetProperty(PropertySetSlider.DefaultValue, 100000);
					break;
	 		}
			m_UpdateSpeedControl();
		}
		
		private void m_UpdateSpeedLabel(double value)
		{
			m_lblSpeedbar.Text = m_FormatSpeed(value);
		}
		
		/// <summary>
		/// ToString with a format provider uses the general format, so only the "." separator takes
		/// effect and whole values come out without decimals. For example, 1.0 becomes "1".
		/// </summary>
		private static string m_FormatSpeed(double value)
		{
			string result = null;
			try
			{
				System.Globalization.NumberFormatInfo oDecis = new System.Globalization.NumberFormatInfo();
				
				oDecis.NumberDecimalDigits = 1;
				oDecis.NumberDecimalSeparator = ".";

				result = value.ToString(oDecis);
				
				// Pads a one-character whole result to one decimal: "1" becomes "1.0" and "2"
				// becomes "2.0". Values such as 0.5 already have their decimal.
				if(result.Length == 1)
				{
					result += ".";
					result += "0";
				}
						
			}
			catch
			{
				throw;
			}
			return result;
		}
		#endregion

		#region Property SpeedControl

		#region Public Set property

		/// <summary>
		/// Shows or hides the whole control. Hiding it also blocks the preset updates in
		/// m_UpdateSpeedControl(SpeedPreset).
		/// </summary>
		public void SetProperty(SpeedPropertyType property)
		{
			switch(property)
			{
				case SpeedPropertyType.Enable:
					this.Visible = true;
					break;
				case SpeedPropertyType.Disable:
					this.Visible = false;
					break;
			}
		}

		public void SetProperty(SpeedPropertyType property, Image image)
		{
			switch(property)
			{
				case SpeedPropertyType.BackgroundImage:						//Speed Background
					this.BackgroundImage = image;
					break;
			}
		}

		/// <summary>
		/// The only place the slider is initialized and enabled. It also sets the position to
		/// 33334, which maps to 1.0, but does not refresh the label or raise the event.
		/// </summary>
		public void SetProperty(SpeedPropertyType property, Image image1, Image image2, Image image3, Image image4)
		{
			switch(property)
			{
				case SpeedPropertyType.SliderImage:							//Slider in SpeedBar
					m_OSliderButtonSpeed.Initialize(TypeSlider.Normal, m_nSliderLeft, m_nSliderTop, m_nSliderWidth, m_nSliderHeight, image1, image2, image3, image4);
					m_OSliderButtonSpeed.SetProperty(PropertySetSlider.Enable);
					m_OSliderButtonSpeed.SetProperty(PropertySetSlider.DefaultValue, 33334);
					break;
			}
		}

		public void SetProperty(SpeedPropertyType property, string text)
		{
			switch(property)
			{
				case SpeedPropertyType.SpeedText:							//Speed Text
					m_lblSpeedText.Text = text;
					break;

				case SpeedPropertyType.SlowText:							//Slow Text
					m_lblSlow.Text = text;
					break;

				case SpeedPropertyType.NormalText:							//Normal Text
					// Places Normal right after the Slow label's right edge. The AutoSize labels
					// only have their text width once their text is set, so set SlowText, then
					// NormalText, then FastText.
					m_lblNormal.Location = new System.Drawing.Point(m_lblSlow.Location.X+m_lblSlow.Width, m_lblNormal.Location.Y);
					m_lblNormal.Text = text;
					break;

				case SpeedPropertyType.FastText:							//Fast Text
					m_lblFast.Location = new System.Drawing.Point(m_lblNormal.Location.X+m_lblNormal.Width, m_lblFast.Location.Y);
					m_lblFast.Text = text;
					break;

				case SpeedPropertyType.SpeedTooltipText:					//Speed Tooltips
					m_ToolTipSpeed.SetToolTip(m_lblSpeedText, text);
					m_ToolTipSpeed.SetToolTip(m_lblSpeedbar, text);
					break;
				case SpeedPropertyType.SlowTooltipText:						//Slow Tooltips
					m_ToolTipSpeed.SetToolTip(m_lblSlow, text);
					break;
				case SpeedPropertyType.NormalTooltipText:					//Normal Tooltips
					m_ToolTipSpeed.SetToolTip(m_lblNormal, text);
					break;
				case SpeedPropertyType.FastTooltipText:						//Fast Tooltips
					m_ToolTipSpeed.SetToolTip(m_lblFast, text);
					break;
				case SpeedPropertyType.SliderTooltip:						//Slider Tooltips
					m_OSliderButtonSpeed.Tooltip = text;
					break;
				case SpeedPropertyType.ZeroPointFiveText:
					m_lblSpeed05X.Text = text;
					break;
				case SpeedPropertyType.OnePointZeroText:
					m_lblSpeed1X.Text = text;
					break;
				case SpeedPropertyType.OnePointFiveText:
					m_lblSpeed15X.Text = text;
					break;
				case SpeedPropertyType.TwoPointZeroText:
					m_lblSpeed2X.Text = text;
					break;
			}
		}

		/// <summary>
		/// Disable first resets the speed to Normal, which raises Changed if the control is
		/// visible, and then locks the labels and slider. Enable leaves the current value as it is.
		/// </summary>
		public void SetProperty(SpeedControlStatus status)
		{
			switch(status)
			{
				case SpeedControlStatus.Disable:							//Disable Speed Bar
					m_UpdateSpeedControl(SpeedPreset.Normal);

					m_lblSlow.Enabled  = false;
					m_lblNormal.Enabled = false;
					m_lblFast.Enabled = false;

					m_OSliderButtonSpeed.SetProperty(PropertySetSlider.Disable);
					break;

				case SpeedControlStatus.Enable:								//Enable Speed Bar
					m_lblSlow.Enabled  = true;
					m_lblNormal.Enabled = true;
					m_lblFast.Enabled = true;

					m_OSliderButtonSpeed.SetProperty(PropertySetSlider.Enable);
					break;
			}	
		}

		/// <summary>
		/// objParameter must be a Color, or the unboxing cast throws. The colour also becomes the
		/// MouseLeave colour for the preset labels.
		/// </summary>
		public void SetProperty(SpeedPropertyType property, Object objParameter)
		{
			switch(property)
			{
				case SpeedPropertyType.TextBlueColor:
					m_colorText = (Color)objParameter;
					m_lblSlow.ForeColor = m_colorText;
					m_lblNormal.ForeColor = m_colorText;
					m_lblFast.ForeColor = m_colorText;
					break;
			}
		}


		public void SetProperty(SpeedPropertyType property, SpeedType type)
		{
			switch(property)
			{
				case SpeedPropertyType.SetSpeed:
					// Only SpeedType.Normal selects a preset. Any other value becomes None, which
					// only re-announces the current speed.
					m_UpdateSpeedControl( type == SpeedType.Normal ? SpeedPreset.Normal : SpeedPreset.None);
					
					break;
			}	

		}

		#endregion

		#endregion

		/// <summary>
		/// Has a single member, so SetSpeed can only reset the speed to Normal.
		/// </summary>
		public enum SpeedType
		{
			Normal = 0,
		}
	}
}
