namespace SliderControl
{
	/// <summary>
	/// The bracket after each event names the value to read back.
	/// </summary>
	public enum EventTypeSlider
	{
		Grab,				//Thumb is dragged [DragValue]
		MouseDown,			//Bar is clicked beside the Thumb [DefaultValue]
		ValueChanged,		//Thumb is released [Value]
	}

	public enum TypeSlider
	{
		Normal,				//Horizontal Slider
	}

	public enum PropertySetSlider
	{
		Enable,				//Slider Enable
		Disable,			//Slider Disable
		/// <summary>
		/// Same 0..100000 scale as the slider's m_lMaxValue.
		/// </summary>
		DefaultValue,		//Thumb Position [0..100000]
	}

	public enum PropertyGetSlider
	{
		Value,				//Value at last Release
		DragValue,			//Value while Dragging
		DefaultValue,		//Thumb Position
	}

}
