/*
 * Packages an EventTypeSpeedControl value and a long number into an EventArgs object, set by the
 * constructor and left writable afterwards through the Event and EventValue properties.
 */
using System;

namespace SpeedControl
{
    public class MyEventArgs : EventArgs
    {
        private EventTypeSpeedControl _eventType;
        private long _eventValue;

        public MyEventArgs(EventTypeSpeedControl type, long eventValue)
        {
            _eventType = type;
            _eventValue = eventValue;
        }

        public EventTypeSpeedControl Event
        {
            get { return _eventType; }
            set { _eventType = value; }
        }

        /// <summary>
        /// Any long is accepted here or in the constructor, since neither checks the range.
        /// </summary>
        public long EventValue
        {
            get { return _eventValue; }
            set { _eventValue = value; }
        }

    }
}
