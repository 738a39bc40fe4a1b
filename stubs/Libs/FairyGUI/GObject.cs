// Stand-in for FairyGUI's GObject: the base of every UI object (place, size, look, touch events), no drawing.
using DG.Tweening;
using UnityEngine;

namespace FairyGUI
{
    public class GObject : EventDispatcher
    {
        static uint _instanceCounter;

        float _x;
        float _y;
        float _width;
        float _height;
        float _scaleX = 1;
        float _scaleY = 1;
        int _sortingOrder;
        string _text;
        string _icon;

        public string id;
        public string name = string.Empty;
        public object data;
        public string gameObjectName;
        public float rotation;
        public float alpha = 1;
        public bool visible = true;
        public bool grayed;
        public bool touchable = true;
        public float pivotX;
        public float pivotY;

        public GComponent parent { get; internal set; }
        public DisplayObject displayObject { get; internal set; }
        public string resourceURL { get; internal set; }
        public bool isDisposed { get; private set; }

        public EventListener onClick { get; private set; }
        public EventListener onTouchBegin { get; private set; }
        public EventListener onTouchEnd { get; private set; }
        public EventListener onTouchMove { get; private set; }

        public GObject()
        {
            id = "_n" + _instanceCounter++;
            displayObject = new DisplayObject();
            onClick = new EventListener(this, "onClick");
            onTouchBegin = new EventListener(this, "onTouchBegin");
            onTouchEnd = new EventListener(this, "onTouchEnd");
            onTouchMove = new EventListener(this, "onTouchMove");
        }

        public float x
        {
            get { return _x; }
            set { _x = value; }
        }

        public float y
        {
            get { return _y; }
            set { _y = value; }
        }

        public Vector2 xy
        {
            get { return new Vector2(_x, _y); }
            set { SetXY(value.x, value.y); }
        }

        public Vector3 position
        {
            get { return new Vector3(_x, _y, 0); }
            set { SetXY(value.x, value.y); }
        }

        public void SetXY(float xv, float yv)
        {
            _x = xv;
            _y = yv;
        }

        public float width
        {
            get { return _width; }
            set { SetSize(value, _height); }
        }

        public float height
        {
            get { return _height; }
            set { SetSize(_width, value); }
        }

        public Vector2 size
        {
            get { return new Vector2(_width, _height); }
            set { SetSize(value.x, value.y); }
        }

        public virtual void SetSize(float wv, float hv)
        {
            _width = wv;
            _height = hv;
        }

        public float scaleX
        {
            get { return _scaleX; }
            set { _scaleX = value; }
        }

        public float scaleY
        {
            get { return _scaleY; }
            set { _scaleY = value; }
        }

        public Vector2 scale
        {
            get { return new Vector2(_scaleX, _scaleY); }
            set { SetScale(value.x, value.y); }
        }

        public void SetScale(float sx, float sy)
        {
            _scaleX = sx;
            _scaleY = sy;
        }

        public void SetPivot(float xv, float yv, bool asAnchor = false)
        {
            // asAnchor is ignored: x and y stay the top-left corner, where FairyGUI with asAnchor
            // makes them the pivot's position.
            pivotX = xv;
            pivotY = yv;
        }

        public bool enabled
        {
            get { return !grayed && touchable; }
            set
            {
                grayed = !value;
                touchable = value;
            }
        }

        // children with a sorting order stand after the others, in that order
        public int sortingOrder
        {
            get { return _sortingOrder; }
            set
            {
                if (_sortingOrder != value)
                {
                    _sortingOrder = value;
                    if (parent != null)
                    {
                        parent.ChildSortingOrderChanged(this);
                    }
                }
            }
        }

        public virtual string text
        {
            get { return _text; }
            set { _text = value; }
        }

        public virtual string icon
        {
            get { return _icon; }
            set { _icon = value; }
        }

        public GComponent asCom
        {
            get { return this as GComponent; }
        }

        public GButton asButton
        {
            get { return this as GButton; }
        }

        public GTextField asTextField
        {
            get { return this as GTextField; }
        }

        public GImage asImage
        {
            get { return this as GImage; }
        }

        public GLoader asLoader
        {
            get { return this as GLoader; }
        }

        public GGraph asGraph
        {
            get { return this as GGraph; }
        }

        // stage coordinates: the offsets of this object and its parents added up
        public Vector2 LocalToGlobal(Vector2 pt)
        {
            for (GObject obj = this; obj != null; obj = obj.parent)
            {
                // Rotation and pivot are left out here, unlike FairyGUI's transform.
                pt = new Vector2(pt.x * obj._scaleX + obj._x, pt.y * obj._scaleY + obj._y);
            }
            return pt;
        }

        public Vector2 GlobalToLocal(Vector2 pt)
        {
            if (parent != null)
            {
                pt = parent.GlobalToLocal(pt);
            }
            return new Vector2((pt.x - _x) / _scaleX, (pt.y - _y) / _scaleY);
        }

        public Tweener TweenMove(Vector2 endValue, float duration)
        {
            return DOTween.To(() => xy, v => xy = v, endValue, duration);
        }

        public Tweener TweenScale(Vector2 endValue, float duration)
        {
            return DOTween.To(() => scale, v => scale = v, endValue, duration);
        }

        public void RemoveFromParent()
        {
            if (parent != null)
            {
                parent.RemoveChild(this);
            }
        }

        public virtual void Dispose()
        {
            if (isDisposed)
            {
                return;
            }
            isDisposed = true;
            RemoveFromParent();
            onClick.Clear();
            onTouchBegin.Clear();
            onTouchEnd.Clear();
            onTouchMove.Clear();
        }
    }
}
