/*
 * Exposes a controller, a text field, a loader and a transition of a FairyGUI component, all bound
 * by index once the base has built them.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace torvatra.Game
{
    public class con_game_name_ban : GComponent
    {
        public Controller m_c1;
        public GTextField m_font_newname;
        public GLoader m_preview1;
        public Transition m_t0;

        public const string URL = "ui://5mltw8n2sih04z";

        public static con_game_name_ban CreateInstance()
        {
            return (con_game_name_ban)UIPackage.CreateObject("Game", "game_name_ban");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_c1 = GetControllerAt(0);
            m_font_newname = (GTextField)GetChildAt(0);
            m_preview1 = (GLoader)GetChildAt(1);
            // Transitions have their own index list, so GetTransitionAt(0) is the first
            // transition, not a child.
            m_t0 = GetTransitionAt(0);
        }
    }
}
