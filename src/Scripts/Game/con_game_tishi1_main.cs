/*
 * Binds a background image, a text field and a transition of a FairyGUI component after the base
 * has built it.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace torvatra.Game
{
    public class con_game_tishi1_main : GComponent
    {
        public GImage m_bg;
        public GTextField m_font_tili;
        public Transition m_t0;

        public const string URL = "ui://5mltw8n2o3fiu6u";

        public static con_game_tishi1_main CreateInstance()
        {
            return (con_game_tishi1_main)UIPackage.CreateObject("Game", "game_tishi1_main");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_bg = (GImage)GetChildAt(0);
            m_font_tili = (GTextField)GetChildAt(1);
            // Transitions are counted separately from children, so index 0 here is the first
            // transition.
            m_t0 = GetTransitionAt(0);
        }
    }
}
