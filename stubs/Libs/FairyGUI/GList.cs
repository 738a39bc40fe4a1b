// Stand-in for FairyGUI's GList: items made from defaultItem through a pool, numItems with itemRenderer.
using System.Collections.Generic;

namespace FairyGUI
{
    public delegate void ListItemRenderer(int index, GObject item);

    public class GList : GComponent
    {
        Dictionary<string, Queue<GObject>> _pool = new Dictionary<string, Queue<GObject>>();

        public string defaultItem;
        public ListItemRenderer itemRenderer;
        public bool scrollItemToViewOnClick = true;
        // items side by side (layout="row" in the description), each at the right of the one before
        internal bool row;

        public GList()
        {
            scrollPane = new ScrollPane(this);
        }

        public GObject GetFromPool(string url)
        {
            if (url == null)
            {
                url = defaultItem;
            }
            Queue<GObject> queue;
            if (url != null && _pool.TryGetValue(url, out queue) && queue.Count > 0)
            {
                GObject obj = queue.Dequeue();
                obj.visible = true;
                return obj;
            }
            return UIPackage.CreateObjectFromURL(url);
        }

        public void ReturnToPool(GObject obj)
        {
            string url = obj.resourceURL ?? string.Empty;
            Queue<GObject> queue;
            if (!_pool.TryGetValue(url, out queue))
            {
                queue = new Queue<GObject>();
                _pool[url] = queue;
            }
            queue.Enqueue(obj);
        }

        public GObject AddItemFromPool()
        {
            return AddItemFromPool(null);
        }

        public GObject AddItemFromPool(string url)
        {
            return AddChild(GetFromPool(url));
        }

        public void RemoveChildToPool(GObject child)
        {
            RemoveChild(child);
            ReturnToPool(child);
        }

        public void RemoveChildrenToPool()
        {
            RemoveChildrenToPool(0, -1);
        }

        public void RemoveChildrenToPool(int beginIndex, int endIndex)
        {
            if (endIndex < 0 || endIndex >= numChildren)
            {
                endIndex = numChildren - 1;
            }
            for (int i = beginIndex; i <= endIndex; ++i)
            {
                RemoveChildToPool(GetChildAt(beginIndex));
            }
        }

        // every item is made, virtual or not; itemRenderer fills each of them
        public int numItems
        {
            get { return numChildren; }
            set
            {
                for (int i = numChildren; i < value; i++)
                {
                    AddItemFromPool();
                }
                RemoveChildrenToPool(value, -1);
                // Only row lists are placed here, with no gaps; other lists' items keep their own
                // x and y, where FairyGUI lays out every layout.
                for (int i = 1; row && i < value; i++)
                {
                    GetChildAt(i).x = GetChildAt(i - 1).x + GetChildAt(i - 1).width;
                }
                if (itemRenderer != null)
                {
                    for (int i = 0; i < value; i++)
                    {
                        itemRenderer(i, GetChildAt(i));
                    }
                }
            }
        }

        // a virtual list here makes all its items, like a plain one
        public void SetVirtual()
        {
        }

        public void SetVirtualAndLoop()
        {
        }

        // a looping list wraps the index round
        public void ScrollToView(int index)
        {
            if (numChildren > 0)
            {
                GObject item = GetChildAt((index % numChildren + numChildren) % numChildren);
                // Moves the view's corner to the item at once; FairyGUI scrolls only as far as
                // needed to show it.
                scrollPane.posX = item.x;
                scrollPane.posY = item.y;
            }
        }
    }
}
