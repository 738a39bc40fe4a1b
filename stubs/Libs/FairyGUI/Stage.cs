// Stand-in for FairyGUI's GRoot (the root component), Stage (touches as the host delivers them) and the swipe gestures.
using UnityEngine;

namespace FairyGUI
{
    public class GRoot : GComponent
    {
        static GRoot _inst;

        public static GRoot inst
        {
            get
            {
                if (_inst == null)
                {
                    _inst = new GRoot();
                }
                return _inst;
            }
        }

        public GRoot()
        {
            name = "GRoot";
            SetSize(Screen.width, Screen.height);
        }
    }

    public class Stage : DisplayObject
    {
        static Stage _inst;

        /// <summary>
        /// A plain field here, so it holds whatever is assigned to it, while FairyGUI's isTouchOnUI
        /// is a read-only property worked out from what the current touch is over.
        /// </summary>
        public static bool isTouchOnUI;

        public DisplayObject touchTarget;
        public Vector2 touchPosition;

        public EventListener onTouchBegin { get; private set; }
        public EventListener onTouchEnd { get; private set; }
        public EventListener onTouchMove { get; private set; }

        public static Stage inst
        {
            get
            {
                if (_inst == null)
                {
                    _inst = new Stage();
                }
                return _inst;
            }
        }

        public Stage()
        {
            onTouchBegin = new EventListener(this, "onTouchBegin");
            onTouchEnd = new EventListener(this, "onTouchEnd");
            onTouchMove = new EventListener(this, "onTouchMove");
        }
    }

    // follows one touch that begins on host: position from the start, delta since the last move
    public class SwipeGesture : EventDispatcher
    {
        Vector2 _startPoint;
        Vector2 _lastPoint;
        int _touchId = -1;
        bool _started;

        public Vector2 position;
        public Vector2 delta;

        public GObject host { get; private set; }
        /// <summary>
        /// Only onMove and onEnd are raised here, while FairyGUI's SwipeGesture also has onBegin
        /// and onAction and keeps a velocity, none of which this stub has.
        /// </summary>
        public EventListener onMove { get; private set; }
        public EventListener onEnd { get; private set; }

        public SwipeGesture(GObject host)
        {
            this.host = host;
            onMove = new EventListener(this, "onSwipeMove");
            onEnd = new EventListener(this, "onSwipeEnd");
            Enable(true);
        }

        public void Enable(bool value)
        {
            if (value)
            {
                host.onTouchBegin.Add(__touchBegin);
            }
            else
            {
                host.onTouchBegin.Remove(__touchBegin);
                Stage.inst.onTouchMove.Remove(__touchMove);
                Stage.inst.onTouchEnd.Remove(__touchEnd);
                _touchId = -1;
            }
        }

        void __touchBegin(EventContext context)
        {
            if (_touchId != -1)
            {
                return;
            }
            InputEvent evt = context.inputEvent;
            _touchId = evt.touchId;
            _startPoint = _lastPoint = host.GlobalToLocal(evt.position);
            position = Vector2.zero;
            delta = Vector2.zero;
            _started = false;
            Stage.inst.onTouchMove.Add(__touchMove);
            Stage.inst.onTouchEnd.Add(__touchEnd);
        }

        void __touchMove(EventContext context)
        {
            InputEvent evt = context.inputEvent;
            if (evt.touchId != _touchId)
            {
                return;
            }
            Vector2 pt = host.GlobalToLocal(evt.position);
            delta = pt - _lastPoint;
            _lastPoint = pt;
            position = pt - _startPoint;
            _started = true;
            onMove.Call(evt);
        }

        void __touchEnd(EventContext context)
        {
            InputEvent evt = context.inputEvent;
            if (evt.touchId != _touchId)
            {
                return;
            }
            _touchId = -1;
            Stage.inst.onTouchMove.Remove(__touchMove);
            Stage.inst.onTouchEnd.Remove(__touchEnd);
            if (_started)
            {
                _started = false;
                onEnd.Call(evt);
            }
        }
    }

    // a swipe that keeps to its own touch while other fingers touch elsewhere
    public class MultipointSwipeGesture : SwipeGesture
    {
        public MultipointSwipeGesture(GObject host) : base(host)
        {
        }
    }
}
