/*
 * Draws a horizontal slider from four images and turns left-button mouse input into a position on
 * a 0..100000 scale. It keeps three positions: the resting thumb position (the default value), the
 * position while dragging, and the value committed on release. A press on the thumb starts a drag,
 * which MouseMove follows and MouseUp commits; a press elsewhere on the bar moves the resting
 * position there. Each step raises EventSlider with its kind, and handlers read the matching value
 * back through GetPropertyLong. Nothing is drawn until Initialize supplies the images, and the
 * slider ignores the mouse until SetProperty(Enable).
 */
namespace SliderControl
{
	#region Using Directives

	using System;
	using System.Drawing;
	using System.Windows.Forms;
	#endregion

	public class SliderButton : System.Windows.Forms.UserControl
	{
		#region Public Event

		//Call when Thumb is dragged, Bar is clicked or Thumb is released
		public event MyEventHandler EventSlider;
		/// <summary>
		/// Handlers run synchronously, after the fields for that event are already updated, so they
		/// can read the new value at once.
		/// </summary>
		protected virtual void OnMyEvent(MyEventArgs e)
		{
			if (EventSlider != null)
			{
				EventSlider(this, e);
			}
		}

		#endregion

		#region Private Data Member

		/// <summary>
		/// Full scale of every value: value 0 puts the thumb's left edge at 0, and this value puts
		/// it at Width minus the thumb width.
		/// </summary>
		private const long						m_lMaxValue			= 100000;
		private long							m_lValue;
		private long							m_lDragValue;
		private long							m_lDefaultValue;
		/// <summary>
		/// Starts false, so a new slider paints the disabled thumb and ignores presses.
		/// </summary>
		private bool							m_bEnable;
		/// <summary>
		/// True from a press on the thumb until the next MouseUp. While it is true, painting uses
		/// the grab image and the drag value.
		/// </summary>
		private bool							m_bGrab;
		private System.Drawing.Image			m_imageBar;
		private System.Drawing.Image			m_imageThumb;
		private System.Drawing.Image			m_imageThumbGrab;
		private System.Drawing.Image			m_imageThumbDisable;
		private System.Windows.Forms.ToolTip	m_ToolTipSlider;
		private System.ComponentModel.IContainer components;

		#endregion

		#region Class Constructor / Destructor

		public SliderButton()
		{
			this.components = new System.ComponentModel.Container();
			this.m_ToolTipSlider = new System.Windows.Forms.ToolTip(this.components);

			this.Paint += new System.Windows.Forms.PaintEventHandler(this.m_SliderButton_Paint);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_SliderButton_MouseDown);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.m_SliderButton_MouseMove);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.m_SliderButton_MouseUp);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion

		#region .NET Form Events

		private void m_SliderButton_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if(m_imageBar == null) return;

			Image imageThumb = m_bEnable ? (m_bGrab ? m_imageThumbGrab : m_imageThumb) : m_imageThumbDisable;
			// When the thumb is not grabbed it is drawn at the default value, which MouseUp leaves
			// unchanged.
			long lValue = m_bGrab ? m_lDragValue : m_lDefaultValue;

			e.Graphics.DrawImage(m_imageBar, 0, 0, this.Width, this.Height);
			e.Graphics.DrawImage(imageThumb, m_GetThumbLeft(lValue), 0, imageThumb.Width, this.Height);
		}

		private void m_SliderButton_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(m_bEnable == false || e.Button != MouseButtons.Left) return;

			int nThumbLeft = m_GetThumbLeft(m_lDefaultValue);
			// Only x is tested. A press inside the thumb's horizontal span starts a drag from its
			// current spot, so the value does not jump.
			if(e.X >= nThumbLeft && e.X < nThumbLeft + m_imageThumb.Width)
			{
				m_bGrab = true;
				m_lDragValue = m_lDefaultValue;
			}
			else
			{
				// A bar click changes only the default value, not m_lValue, and it raises
				// MouseDown rather than ValueChanged.
				m_lDefaultValue = m_GetValue(e.X);
				OnMyEvent( new MyEventArgs(EventTypeSlider.MouseDown) );
			}
			this.Invalidate();
		}

		private void m_SliderButton_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(m_bGrab == false) return;

			m_lDragValue = m_GetValue(e.X);
			this.Invalidate();
			// Raised on every move while grabbed, after each move has been clamped by m_GetValue.
			OnMyEvent( new MyEventArgs(EventTypeSlider.Grab) );
		}

		private void m_SliderButton_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(m_bGrab == false) return;

			m_bGrab = false;
			// Commits the drag value without touching the default value.
			m_lValue = m_lDragValue;
			this.Invalidate();
			OnMyEvent( new MyEventArgs(EventTypeSlider.ValueChanged) );
		}

		#endregion

		#region Private Helper

		//Thumb Left for a Value : 0 at the left end, m_lMaxValue at the right end
		private int m_GetThumbLeft(long value)
		{
			// With Width 120 and an 8-wide thumb, value 33333 gives 33333 * 112 / 100000 = 37,
			// after truncation.
			return (int)(value * (this.Width - m_imageThumb.Width) / m_lMaxValue);
		}

		//Value for a Pointer at the Thumb Center, held within 0..m_lMaxValue
		private long m_GetValue(int x)
		{
			// The multiplication is done in long because the scale is long. With a thumb 8 wide, x
			// = 60 gives (60 - 4) * 100000 / 112 = 50000, and x = 500 gives 442857, which is
			// clamped to 100000.
			long lValue = (x - m_imageThumb.Width / 2) * m_lMaxValue / (this.Width - m_imageThumb.Width);
			return Math.Min(m_lMaxValue, Math.Max(0, lValue));
		}

		#endregion

		#region Property Slider

		/// <summary>
		/// The type argument is not read. The bounds are applied first, and the images are kept by
		/// reference.
		/// </summary>
		public void Initialize(TypeSlider type, int left, int top, int width, int height, Image image1, Image image2, Image image3, Image image4)
		{
			//TypeSlider.Normal : Bar [image1], Thumb [image2], Thumb grabbed [image3], Thumb disabled [image4]
			this.SetBounds(left, top, width, height);
			m_imageBar = image1;
			m_imageThumb = image2;
			m_imageThumbGrab = image3;
			m_imageThumbDisable = image4;
			this.Invalidate();
		}

		public string Tooltip
		{
			// Write-only; the text goes to this slider's own ToolTip.
			set { m_ToolTipSlider.SetToolTip(this, value); }
		}

		public void SetProperty(PropertySetSlider property)
		{
			switch(property)
			{
				case PropertySetSlider.Enable:
					m_bEnable = true;
					break;
				case PropertySetSlider.Disable:
					m_bEnable = false;
					break;
			}
			this.Invalidate();
		}

		/// <summary>
		/// Only DefaultValue is stored here; other values just repaint. No event is raised, so a
		/// host can move the thumb silently.
		/// </summary>
		public void SetProperty(PropertySetSlider property, long value)
		{
			switch(property)
			{
				case PropertySetSlider.DefaultValue:
					m_lDefaultValue = value;
					break;
			}
			this.Invalidate();
		}

		public long GetPropertyLong(PropertyGetSlider property)
		{
			switch(property)
			{
				case PropertyGetSlider.Value:
					return m_lValue;
				case PropertyGetSlider.DragValue:
					return m_lDragValue;
				case PropertyGetSlider.DefaultValue:
					return m_lDefaultValue;
			}
			// Any kind not listed reads as 0.
			return 0;
		}

		#endregion
	}
}
