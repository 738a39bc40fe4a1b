// Stand-in for FairyGUI's GProgressBar and GSlider: a value (a progress bar's shown in its "title" child as a percentage of max).
using System;
using FairyGUI.Utils;

namespace FairyGUI
{
    /// <summary>
    /// Setting max or value only rewrites the title as a rounded percent; unlike FairyGUI, no bar
    /// is drawn or resized.
    /// </summary>
    public class GProgressBar : GComponent
    {
        double _max = 100;
        double _value = 50;
        GObject _titleObject;

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            _titleObject = GetChild("title");
            Update();
        }

        public double max
        {
            get { return _max; }
            set
            {
                _max = value;
                Update();
            }
        }

        public double value
        {
            get { return _value; }
            set
            {
                _value = value;
                Update();
            }
        }

        void Update()
        {
            if (_titleObject != null)
            {
                double percent = _max == 0 ? 0 : Math.Min(_value / _max, 1);
                _titleObject.text = Math.Round(percent * 100) + "%";
            }
        }
    }

    public class GSlider : GComponent
    {
        public double value = 50;

        public EventListener onChanged { get; private set; }

        public GSlider()
        {
            onChanged = new EventListener(this, "onChanged");
        }
    }
}
