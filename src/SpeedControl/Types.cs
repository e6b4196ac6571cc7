namespace SpeedControl
{
	public enum EventTypeSpeedControl
	{
		None,				//None Event
		Changed,			//SpeedControl Value has been changed 
		/// <summary>
		/// This is an end marker only and is never raised.
		/// </summary>
		Last,				//Don't Use it : Just for end of Event
	}
	
	public enum SpeedControlStatus
	{
		None,				//None Property
		Disable,			//Disable SpeedControl
		Enable,				//Enable SpeedControl
	}

	public enum SpeedPropertyType
	{
		None,				//None Property
		
		//SpeedControl Style
		Enable,				//Speed Vissible Enable
		Disable,			//Speed Vissible Disable
		
		//Speed Property
		BackgroundImage,	//Speed Background
		SliderImage,		//Slider in SpeedBar
		SpeedText,			//SpeedText Specification [Text]
		SlowText,			//SlowText Specification [Text]
		NormalText,			//NormalText Specification [Text]
		FastText,			//FastText Specification [Text]
		ZeroPointFiveText,	//ZeroPointFiveText Specification [Text]
		OnePointZeroText,	//OnePointZeroText Specification [Text]
		OnePointFiveText,	//OnePointFiveText Specification [Text]
		TwoPointZeroText,	//TwoPointZeroText Specification [Text]
		TextBlueColor,		//TextBlueColor Specification

		SpeedTooltipText,	//SpeedTooltipText Specification [Text]
		SlowTooltipText,	//SlowTooltipText Specification [Text]
		NormalTooltipText,	//NormalTooltipText Specification [Text]
		/// <summary>
		/// The explicit 17 equals the implicit position. A member inserted above it would give two
		/// names the value 17. SliderTooltip and SetSpeed follow as 18 and 19.
		/// </summary>
		FastTooltipText = 17,	//FastTooltipText Specification [Text]
		SliderTooltip,		//[Text]

		SetSpeed,			//Setup Speed

	}

	/// <summary>
	/// Selects which slider value the label shows: DragValue during a drag, or the committed
	/// DefaultValue.
	/// </summary>
	public enum SpeedRangeSource
	{
		DragChanged,			//Slider Thumb is dragged [DragValue]
		DefaultValueChanged,	//Slider Thumb is set [DefaultValue]
	}

	/// <summary>
	/// Slow, Normal and Fast set the slider DefaultValue to 0, 33334 and 100000. None sets nothing.
	/// </summary>
	public enum SpeedPreset
	{
		None,				//None Preset
		Slow,				//0.5X
		Normal,				//1.0X
		Fast,				//2.0X
	}

}
