// Stand-in for FairyGUI's GComponent: children in display order, controllers and transitions built from the package description.
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using FairyGUI.Utils;

namespace FairyGUI
{
    public class GComponent : GObject
    {
        internal List<GObject> _children = new List<GObject>();
        internal List<Controller> _controllers = new List<Controller>();
        internal List<Transition> _transitions = new List<Transition>();

        public ScrollPane scrollPane { get; protected set; }

        public int numChildren
        {
            get { return _children.Count; }
        }

        public List<Controller> Controllers
        {
            get { return _controllers; }
        }

        /// <summary>
        /// The full width in this stub; FairyGUI takes off the margins, or uses the scroll pane's
        /// view size.
        /// </summary>
        public float viewWidth
        {
            get { return width; }
        }

        public float viewHeight
        {
            get { return height; }
        }

        // builds the children, controllers and transitions that the description lists, in its order;
        // a child's display="CONTROLLER:PAGE,PAGE" is the UI editor's display gear: it shows only on those pages
        public virtual void ConstructFromXML(XML xml)
        {
            List<KeyValuePair<GObject, string>> displays = new List<KeyValuePair<GObject, string>>();
            foreach (XElement e in xml.element.Elements())
            {
                switch (e.Name.LocalName)
                {
                    case "child":
                        GObject child = AddChild(xml.owner.CreateChild(e));
                        if (e.Attribute("display") != null)
                        {
                            displays.Add(new KeyValuePair<GObject, string>(child, (string)e.Attribute("display")));
                        }
                        break;
                    case "controller":
                        _controllers.Add(new Controller(this, (string)e.Attribute("name"), (string)e.Attribute("pages")));
                        break;
                    case "transition":
                        _transitions.Add(new Transition(this, (string)e.Attribute("name")));
                        break;
                }
            }
            foreach (KeyValuePair<GObject, string> display in displays)
            {
                string[] gear = display.Value.Split(':');
                GetController(gear[0]).AddDisplay(display.Key, gear[1].Split(','));
            }
        }

        public GObject AddChild(GObject child)
        {
            return AddChildAt(child, _children.Count);
        }

        public virtual GObject AddChildAt(GObject child, int index)
        {
            if (child == null)
            {
                throw new Exception("child is null");
            }
            if (index < 0 || index > _children.Count)
            {
                throw new Exception("Invalid child index: " + index + ">" + _children.Count);
            }
            if (child.parent == this)
            {
                SetChildIndex(child, index);
                return child;
            }
            child.RemoveFromParent();
            _children.Insert(SortedIndex(child, index), child);
            child.parent = this;
            return child;
        }

        // where a child may stand: ones with a sorting order after the others, by that order
        int SortedIndex(GObject child, int index)
        {
            int plain = 0;
            for (int i = 0; i < _children.Count; i++)
            {
                if (_children[i] != child && _children[i].sortingOrder == 0)
                {
                    plain++;
                }
            }
            if (child.sortingOrder == 0)
            {
                return Math.Min(index, plain);
            }
            int pos = 0;
            while (pos < _children.Count && (_children[pos].sortingOrder <= child.sortingOrder || _children[pos] == child))
            {
                pos++;
            }
            return pos;
        }

        internal void ChildSortingOrderChanged(GObject child)
        {
            _children.Remove(child);
            _children.Insert(SortedIndex(child, _children.Count), child);
        }

        public GObject RemoveChild(GObject child)
        {
            return RemoveChild(child, false);
        }

        public GObject RemoveChild(GObject child, bool dispose)
        {
            int index = _children.IndexOf(child);
            if (index != -1)
            {
                RemoveChildAt(index, dispose);
            }
            return child;
        }

        public virtual GObject RemoveChildAt(int index, bool dispose)
        {
            GObject child = GetChildAt(index);
            _children.RemoveAt(index);
            child.parent = null;
            if (dispose)
            {
                child.Dispose();
            }
            return child;
        }

        public void RemoveChildren()
        {
            RemoveChildren(0, -1, false);
        }

        public void RemoveChildren(int beginIndex, int endIndex, bool dispose)
        {
            if (endIndex < 0 || endIndex >= _children.Count)
            {
                endIndex = _children.Count - 1;
            }
            for (int i = beginIndex; i <= endIndex; ++i)
            {
                RemoveChildAt(beginIndex, dispose);
            }
        }

        public GObject GetChildAt(int index)
        {
            if (index >= 0 && index < _children.Count)
            {
                return _children[index];
            }
            throw new Exception("Invalid child index: " + index + ">" + _children.Count);
        }

        public GObject GetChild(string name)
        {
            foreach (GObject child in _children)
            {
                if (child.name == name)
                {
                    return child;
                }
            }
            return null;
        }

        public GObject[] GetChildren()
        {
            return _children.ToArray();
        }

        public int GetChildIndex(GObject child)
        {
            return _children.IndexOf(child);
        }

        public void SetChildIndex(GObject child, int index)
        {
            // A child not in this component is ignored here, where FairyGUI throws.
            if (_children.Remove(child))
            {
                _children.Insert(SortedIndex(child, Math.Max(0, Math.Min(index, _children.Count))), child);
            }
        }

        public Controller GetController(string name)
        {
            return _controllers.Find(c => c.name == name);
        }

        public Controller GetControllerAt(int index)
        {
            return _controllers[index];
        }

        public Transition GetTransition(string name)
        {
            return _transitions.Find(t => t.name == name);
        }

        public Transition GetTransitionAt(int index)
        {
            return _transitions[index];
        }

        public override void Dispose()
        {
            if (isDisposed)
            {
                return;
            }
            base.Dispose();
            foreach (Transition t in _transitions)
            {
                t.Stop();
            }
            foreach (GObject child in _children.ToArray())
            {
                child.Dispose();
            }
        }
    }

    public class Controller : EventDispatcher
    {
        List<string> _pageNames;
        int _selectedIndex;

        public string name;

        public GComponent parent { get; private set; }
        public EventListener onChanged { get; private set; }

        // the children shown only on some of this controller's pages (display gears)
        readonly List<KeyValuePair<GObject, string[]>> _displays = new List<KeyValuePair<GObject, string[]>>();

        public Controller(GComponent owner, string name, string pages)
        {
            parent = owner;
            this.name = name;
            _pageNames = new List<string>(string.IsNullOrEmpty(pages) ? new string[0] : pages.Split(','));
            _selectedIndex = _pageNames.Count > 0 ? 0 : -1;
            onChanged = new EventListener(this, "onChanged");
        }

        public int selectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                if (_selectedIndex != value)
                {
                    // Only display gears follow the page in this stub; FairyGUI also applies the
                    // controller's other gears and page actions.
                    SetSelectedIndex(value);
                    onChanged.Call();
                }
            }
        }

        // like selectedIndex, without onChanged
        public void SetSelectedIndex(int value)
        {
            if (value > _pageNames.Count - 1)
            {
                throw new IndexOutOfRangeException("" + value);
            }
            _selectedIndex = value;
            foreach (KeyValuePair<GObject, string[]> display in _displays)
            {
                display.Key.visible = Array.IndexOf(display.Value, selectedPage) >= 0;
            }
        }

        internal void AddDisplay(GObject obj, string[] pages)
        {
            _displays.Add(new KeyValuePair<GObject, string[]>(obj, pages));
            obj.visible = Array.IndexOf(pages, selectedPage) >= 0;
        }

        public string selectedPage
        {
            get { return _selectedIndex == -1 ? null : _pageNames[_selectedIndex]; }
            set { selectedIndex = Math.Max(0, _pageNames.IndexOf(value)); }
        }
    }

    public delegate void PlayCompleteCallback();

    // plays in no time: Play calls its completion at once; one that loops forever stays playing until Stop
    public class Transition
    {
        public string name;

        public GComponent owner { get; private set; }
        public bool playing { get; private set; }

        public Transition(GComponent owner, string name)
        {
            this.owner = owner;
            this.name = name;
        }

        public void Play()
        {
            Play(1, 0, null);
        }

        public void Play(PlayCompleteCallback onComplete)
        {
            Play(1, 0, onComplete);
        }

        public void Play(int times, float delay, PlayCompleteCallback onComplete)
        {
            playing = times < 0;
            if (!playing && onComplete != null)
            {
                onComplete();
            }
        }

        public void PlayReverse(PlayCompleteCallback onComplete)
        {
            Play(1, 0, onComplete);
        }

        public void Stop()
        {
            playing = false;
        }
    }

    public class ScrollPane : EventDispatcher
    {
        float _posX;
        float _posY;

        public GComponent owner { get; private set; }
        public EventListener onScroll { get; private set; }

        public ScrollPane(GComponent owner)
        {
            this.owner = owner;
            onScroll = new EventListener(this, "onScroll");
        }

        public float posX
        {
            get { return _posX; }
            // Not clamped in this stub; FairyGUI keeps the position within the scrollable range.
            set
            {
                _posX = value;
                onScroll.Call();
            }
        }

        public float posY
        {
            get { return _posY; }
            set
            {
                _posY = value;
                onScroll.Call();
            }
        }

        public void ScrollLeft(float ratio, bool ani)
        {
            // ani is ignored and the step is the view width here; FairyGUI moves by its scroll
            // step, or a page in page mode, animating when ani is true.
            posX -= owner.viewWidth * ratio;
        }

        public void ScrollRight(float ratio, bool ani)
        {
            posX += owner.viewWidth * ratio;
        }

        // to the bottom of the lowest child
        public void ScrollBottom()
        {
            float bottom = 0;
            foreach (GObject child in owner._children)
            {
                bottom = Math.Max(bottom, child.y + child.height);
            }
            posY = Math.Max(0, bottom - owner.viewHeight);
        }
    }
}
