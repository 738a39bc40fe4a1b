/*
 * Exposes a controller and two custom sub-components of a FairyGUI component. Each sub-component
 * binds its own children while the package builds it.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace torvatra.Game
{
    public class con_game_main_qiehuan : GComponent
    {
        public Controller m_c1;
        public con_game_zt_01 m_game_zt_01;
        public con_game_zt_02 m_game_zt_02;

        public const string URL = "ui://5mltw8n2t29f3j";

        public static con_game_main_qiehuan CreateInstance()
        {
            return (con_game_main_qiehuan)UIPackage.CreateObject("Game", "game_main_qiehuan");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Controller 0 and child 0 come from separate lists, so both use index 0 without
            // clashing.
            m_c1 = GetControllerAt(0);
            m_game_zt_01 = (con_game_zt_01)GetChildAt(0);
            m_game_zt_02 = (con_game_zt_02)GetChildAt(1);
        }
    }
}
