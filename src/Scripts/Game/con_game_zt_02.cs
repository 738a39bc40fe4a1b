/*
 * Binds the three images of a FairyGUI component to fields by position after the base has built
 * them.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace torvatra.Game
{
    public class con_game_zt_02 : GComponent
    {
        public GImage m_game_01qiehuan;
        public GImage m_game_zt_01;
        public GImage m_game_zt_02;

        public const string URL = "ui://5mltw8n28bugu53";

        public static con_game_zt_02 CreateInstance()
        {
            return (con_game_zt_02)UIPackage.CreateObject("Game", "game_zt_02");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_game_01qiehuan = (GImage)GetChildAt(0);
            // Here child 1 is m_game_zt_01 and child 2 is m_game_zt_02, the reverse of
            // con_game_zt_01.
            m_game_zt_01 = (GImage)GetChildAt(1);
            m_game_zt_02 = (GImage)GetChildAt(2);
        }
    }
}
