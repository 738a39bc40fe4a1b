// Stand-in for FairyGUI's events: EventDispatcher, EventListener, EventContext, InputEvent and the callback delegates.
using UnityEngine;

namespace FairyGUI
{
    public delegate void EventCallback0();
    public delegate void EventCallback1(EventContext context);

    /// <summary>
    /// Only RemoveEventListeners is kept here, while FairyGUI's EventDispatcher also adds, removes
    /// and dispatches listeners by event type, so here listeners are reached only through the
    /// EventListener objects that register themselves in listeners.
    /// </summary>
    public class EventDispatcher
    {
        internal System.Collections.Generic.List<EventListener> listeners = new System.Collections.Generic.List<EventListener>();

        public void RemoveEventListeners()
        {
            foreach (EventListener listener in listeners)
            {
                listener.Clear();
            }
        }
    }

    public class EventContext
    {
        public EventDispatcher sender;
        public string type;
        public object data;
        public InputEvent inputEvent;
    }

    public class InputEvent
    {
        public float x;
        public float y;
        public int touchId;

        public Vector2 position
        {
            get { return new Vector2(x, y); }
        }
    }

    public class EventListener
    {
        EventCallback0 _callback0;
        EventCallback1 _callback1;

        public EventDispatcher owner { get; private set; }
        public string type { get; private set; }

        public EventListener(EventDispatcher owner, string type)
        {
            this.owner = owner;
            this.type = type;
            if (owner != null)
            {
                owner.listeners.Add(this);
            }
        }

        public void Add(EventCallback0 callback)
        {
            _callback0 -= callback;
            _callback0 += callback;
        }

        public void Add(EventCallback1 callback)
        {
            _callback1 -= callback;
            _callback1 += callback;
        }

        public void Remove(EventCallback0 callback)
        {
            _callback0 -= callback;
        }

        public void Remove(EventCallback1 callback)
        {
            _callback1 -= callback;
        }

        public void Set(EventCallback0 callback)
        {
            Clear();
            Add(callback);
        }

        public void Set(EventCallback1 callback)
        {
            Clear();
            Add(callback);
        }

        public void Clear()
        {
            _callback0 = null;
            _callback1 = null;
        }

        public void Call()
        {
            Call(null);
        }

        public void Call(object data)
        {
            EventContext context = new EventContext();
            context.sender = owner;
            context.type = type;
            context.data = data;
            context.inputEvent = data as InputEvent;
            if (_callback1 != null)
            {
                _callback1(context);
            }
            if (_callback0 != null)
            {
                _callback0();
            }
        }
    }
}
