/*
 * Binds an image, a button and a graph to typed fields by position after the base has built them.
 * The field names match those of con_game_main_left02.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace torvatra.Game
{
    public class con_game_main_right02 : GComponent
    {
        public GImage m_game_yaogan_04;
        public GButton m_joytick_thumb;
        public GGraph m_left_zhezhao;

        public const string URL = "ui://5mltw8n2iapt1c";

        public static con_game_main_right02 CreateInstance()
        {
            return (con_game_main_right02)UIPackage.CreateObject("Game", "game_main_right02");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_game_yaogan_04 = (GImage)GetChildAt(0);
            // Child 1 must be a button, or this cast throws InvalidCastException.
            m_joytick_thumb = (GButton)GetChildAt(1);
            m_left_zhezhao = (GGraph)GetChildAt(2);
        }
    }
}
