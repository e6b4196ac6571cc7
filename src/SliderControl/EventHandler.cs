namespace SliderControl
{

	#region Using Directives

	using System;
	#endregion

	#region Event class

	//Event Delegate
	public delegate void MyEventHandler(object sender, MyEventArgs e);

	#endregion
	
}
