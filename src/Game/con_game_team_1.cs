/*
 * Exposes a controller, a loader and a text field of a FairyGUI component, bound by index after
 * the base has built them.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace torvatra.Game
{
    public class con_game_team_1 : GComponent
    {
        public Controller m_c1;
        public GLoader m_zzq_team;
        public GTextField m_font_num_01;

        public const string URL = "ui://5mltw8n2i74au75";

        public static con_game_team_1 CreateInstance()
        {
            return (con_game_team_1)UIPackage.CreateObject("Game", "game_team_1");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_c1 = GetControllerAt(0);
            // Child 0 gets no field, so the loader and the text field are children 1 and 2.
            m_zzq_team = (GLoader)GetChildAt(1);
            m_font_num_01 = (GTextField)GetChildAt(2);
        }
    }
}
