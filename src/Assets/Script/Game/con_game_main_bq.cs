/*
 * Binds the nine children of a FairyGUI component to typed fields after the base has built them,
 * including a list and four plain sub-components. Lookups go by position, so the child order in
 * the package design must match these indices.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace torvatra.Game
{
    public class con_game_main_bq : GComponent
    {
        public GImage m_game_kuang_bq_01;
        public GImage m_game_kuang_bq_02;
        public GComponent m_biaoqing_kuang_01;
        public GList m_list_tx;
        public GComponent m_biaoqing_kuang_05;
        public GComponent m_biaoqing_kuang_04;
        public GComponent m_biaoqing_kuang_03;
        public GComponent m_biaoqing_kuang_02;
        public GTextField m_font_tili;

        public const string URL = "ui://5mltw8n2m2txu5g";

        public static con_game_main_bq CreateInstance()
        {
            return (con_game_main_bq)UIPackage.CreateObject("Game", "game_main_bq");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_game_kuang_bq_01 = (GImage)GetChildAt(0);
            m_game_kuang_bq_02 = (GImage)GetChildAt(1);
            // These four panels are cast only to GComponent, so callers get the base API and must
            // look up the panels' children themselves.
            m_biaoqing_kuang_01 = (GComponent)GetChildAt(2);
            m_list_tx = (GList)GetChildAt(3);
            // The name numbering runs against the index order: _05 is child 4 and _02 is child 7.
            m_biaoqing_kuang_05 = (GComponent)GetChildAt(4);
            m_biaoqing_kuang_04 = (GComponent)GetChildAt(5);
            m_biaoqing_kuang_03 = (GComponent)GetChildAt(6);
            m_biaoqing_kuang_02 = (GComponent)GetChildAt(7);
            m_font_tili = (GTextField)GetChildAt(8);
        }
    }
}
