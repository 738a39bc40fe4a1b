/*
 * Binds five loader children of a FairyGUI component to typed fields as soon as the package has
 * built it, so callers can set each loader's content without looking children up by index.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace torvatra.Game
{
    public class con_game_kuang_biaoqing : GComponent
    {
        public GLoader m_preview_1;
        public GLoader m_preview_2;
        public GLoader m_preview_3;
        public GLoader m_preview_4;
        public GLoader m_preview_5;

        public const string URL = "ui://5mltw8n2kf0uu55";

        public static con_game_kuang_biaoqing CreateInstance()
        {
            return (con_game_kuang_biaoqing)UIPackage.CreateObject("Game", "game_kuang_biaoqing");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Child 0 gets no field, so the five loaders are children 1 to 5.
            m_preview_1 = (GLoader)GetChildAt(1);
            m_preview_2 = (GLoader)GetChildAt(2);
            m_preview_3 = (GLoader)GetChildAt(3);
            m_preview_4 = (GLoader)GetChildAt(4);
            m_preview_5 = (GLoader)GetChildAt(5);
        }
    }
}
