/*
 * Exposes one controller and two buttons of a FairyGUI component as typed fields, bound by
 * position once the base has built them.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace torvatra.Game
{
    public class con_game_main_danmu : GComponent
    {
        public Controller m_c1;
        public GButton m_game_button_danmu_01;
        public GButton m_game_button_danmu_02;

        public const string URL = "ui://5mltw8n2t29f34";

        public static con_game_main_danmu CreateInstance()
        {
            return (con_game_main_danmu)UIPackage.CreateObject("Game", "game_main_danmu");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // The controller and the two buttons are each taken at index 0 and 1 of their own
            // lists. Controllers and children are counted separately.
            m_c1 = GetControllerAt(0);
            m_game_button_danmu_01 = (GButton)GetChildAt(0);
            m_game_button_danmu_02 = (GButton)GetChildAt(1);
        }
    }
}
