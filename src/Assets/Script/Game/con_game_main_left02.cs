/*
 * Binds an image, a button and a graph of a FairyGUI component to fields by position, right after
 * the base builds the children from the package.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace torvatra.Game
{
    public class con_game_main_left02 : GComponent
    {
        public GImage m_game_yaogan_01;
        public GButton m_joytick_thumb;
        public GGraph m_left_zhezhao;

        public const string URL = "ui://5mltw8n2iapt18";

        public static con_game_main_left02 CreateInstance()
        {
            return (con_game_main_left02)UIPackage.CreateObject("Game", "game_main_left02");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_game_yaogan_01 = (GImage)GetChildAt(0);
            // Child 1 must be a button, or this cast throws InvalidCastException.
            m_joytick_thumb = (GButton)GetChildAt(1);
            m_left_zhezhao = (GGraph)GetChildAt(2);
        }
    }
}
