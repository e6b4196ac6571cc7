/*
 * Carries the kind of slider event (grab, bar click or release) to EventSlider handlers. The kind
 * is fixed when the object is built.
 */
using System;

namespace SliderControl
{
    public class MyEventArgs : EventArgs
    {
        private EventTypeSlider _eventType;

        public MyEventArgs(EventTypeSlider type)
        {
            _eventType = type;
        }

        public EventTypeSlider Event
        {
            get { return _eventType; }
        }

    }
}
