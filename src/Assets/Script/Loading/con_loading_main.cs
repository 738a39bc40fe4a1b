/*
 * Binds an image, a text field, a movie clip and a progress bar of a FairyGUI component to fields
 * by index. LoadingBinder.BindAll must have run before CreateInstance.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace torvatra.Loading
{
    public class con_loading_main : GComponent
    {
        public GImage m_loading_main;
        public GTextField m_font_num;
        public GMovieClip m_loading_dh;
        public GProgressBar m_loading_jdt;

        public const string URL = "ui://7ppqfj7cy8j12";

        public static con_loading_main CreateInstance()
        {
            return (con_loading_main)UIPackage.CreateObject("Loading", "loading_main");
        }

        public override void ConstructFromXML(XML xml)
        {
            // The base creates the children first. Only then can GetChildAt find them.
            base.ConstructFromXML(xml);

            m_loading_main = (GImage)GetChildAt(0);
            m_font_num = (GTextField)GetChildAt(1);
            m_loading_dh = (GMovieClip)GetChildAt(2);
            // Child 3 must be a progress bar, or the cast throws InvalidCastException.
            m_loading_jdt = (GProgressBar)GetChildAt(3);
        }
    }
}
