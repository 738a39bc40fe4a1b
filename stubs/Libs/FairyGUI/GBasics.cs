// Stand-in for FairyGUI's plain objects: text fields, input, image, loader, graph, movie clip, group. They hold what is set.
using UnityEngine;

namespace FairyGUI
{
    public class GTextField : GObject
    {
        public Color color = Color.black;
        public Color strokeColor = Color.black;

        // a text field starts with an empty text, as FairyGUI's does
        public GTextField()
        {
            text = string.Empty;
        }

        // no font here: each line of the text counts as a 12-pixel font with 3 pixels between lines
        public float textHeight
        {
            get { return string.IsNullOrEmpty(text) ? 0 : text.Split('\n').Length * 15; }
        }
    }

    public class GRichTextField : GTextField
    {
    }

    public class GTextInput : GTextField
    {
        public EventListener onChanged { get; private set; }

        public GTextInput()
        {
            onChanged = new EventListener(this, "onChanged");
        }
    }

    public class GImage : GObject
    {
        public Color color = Color.white;
        public float fillAmount = 1;
    }

    public class GLoader : GObject
    {
        /// <summary>
        /// Setting url loads nothing here, unlike FairyGUI; texture stays whatever was set.
        /// </summary>
        public string url;
        public NTexture texture;
        public Color color = Color.white;

        public override string icon
        {
            get { return url; }
            set { url = value; }
        }
    }

    public class GGraph : GObject
    {
        DisplayObject _nativeObject;

        public void SetNativeObject(DisplayObject obj)
        {
            _nativeObject = obj;
            displayObject = obj;
        }

        // no drawing: the rectangle only sizes the graph
        public void DrawRect(float aWidth, float aHeight, int lineSize, Color lineColor, Color fillColor)
        {
            SetSize(aWidth, aHeight);
        }
    }

    public class GMovieClip : GObject
    {
        public int frame;

        // no frames run here: the clip stands at its start frame
        public void SetPlaySettings(int start, int end, int times = 0, int endAt = -1)
        {
            frame = start;
        }
    }

    public class GGroup : GObject
    {
    }
}
