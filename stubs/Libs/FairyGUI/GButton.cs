// Stand-in for FairyGUI's GLabel and GButton: components whose title and icon are their "title" and "icon" children.
using FairyGUI.Utils;

namespace FairyGUI
{
    public class GButton : GLabel
    {
        public bool changeStateOnClick = true;
        /// <summary>
        /// A plain field here; in FairyGUI, setting selected on a check or radio button also
        /// changes its shown state.
        /// </summary>
        public bool selected;
    }

    public class GLabel : GComponent
    {
        GObject _titleObject;
        GObject _iconObject;

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            _titleObject = GetChild("title");
            _iconObject = GetChild("icon");
        }

        public string title
        {
            get { return text; }
            set { text = value; }
        }

        public override string text
        {
            get { return _titleObject != null ? _titleObject.text : base.text; }
            set
            {
                if (_titleObject != null)
                {
                    _titleObject.text = value;
                }
                else
                {
                    base.text = value;
                }
            }
        }

        public override string icon
        {
            get { return _iconObject != null ? _iconObject.icon : base.icon; }
            set
            {
                if (_iconObject != null)
                {
                    _iconObject.icon = value;
                }
                else
                {
                    base.icon = value;
                }
            }
        }
    }
}
