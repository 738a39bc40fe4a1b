/*
 * Exposes the single text field of a FairyGUI component, bound as child 0 once the base has built
 * the children.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace torvatra.Game
{
    public class con_game_time : GComponent
    {
        public GTextField m_font_time_num2;

        public const string URL = "ui://5mltw8n2deky4x";

        public static con_game_time CreateInstance()
        {
            return (con_game_time)UIPackage.CreateObject("Game", "game_time");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // This cast throws InvalidCastException if child 0 is not a text field.
            m_font_time_num2 = (GTextField)GetChildAt(0);
        }
    }
}
