/*
 * Gives typed access to a text field and an image inside a FairyGUI component, filled in once the
 * package has built the children.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace torvatra.Game
{
    public class con_game_kuang_dj : GComponent
    {
        public GTextField m_num;
        public GImage m_black;

        public const string URL = "ui://5mltw8n295ty2y";

        public static con_game_kuang_dj CreateInstance()
        {
            return (con_game_kuang_dj)UIPackage.CreateObject("Game", "game_kuang_dj");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Children 0 and 1 get no field.
            m_num = (GTextField)GetChildAt(2);
            m_black = (GImage)GetChildAt(3);
        }
    }
}
