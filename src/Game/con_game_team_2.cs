/*
 * Binds a loader, a text field and a transition of a FairyGUI component after the base has built
 * it. It has no controller, unlike con_game_team_1.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace torvatra.Game
{
    public class con_game_team_2 : GComponent
    {
        public GLoader m_zzq_team;
        public GTextField m_font_name_01;
        public Transition m_t0;

        public const string URL = "ui://5mltw8n2i74au76";

        public static con_game_team_2 CreateInstance()
        {
            return (con_game_team_2)UIPackage.CreateObject("Game", "game_team_2");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_zzq_team = (GLoader)GetChildAt(0);
            m_font_name_01 = (GTextField)GetChildAt(1);
            // The transition comes from its own list, separate from the children.
            m_t0 = GetTransitionAt(0);
        }
    }
}
