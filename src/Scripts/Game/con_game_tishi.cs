/*
 * Exposes one text field of a FairyGUI component, taken by index after the base has built the
 * children.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace torvatra.Game
{
    public class con_game_tishi : GComponent
    {
        public GTextField m_font_ycz;

        public const string URL = "ui://5mltw8n2m0314s";

        public static con_game_tishi CreateInstance()
        {
            return (con_game_tishi)UIPackage.CreateObject("Game", "game_tishi");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Children 0 and 1 get no field. The text field must stay at index 2.
            m_font_ycz = (GTextField)GetChildAt(2);
        }
    }
}
