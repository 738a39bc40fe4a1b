// Stand-in for FairyGUI's FontManager, BaseFont and DynamicFont: fonts registered under their names.
using System.Collections.Generic;

namespace FairyGUI
{
    public class BaseFont
    {
        public string name;
    }

    public class DynamicFont : BaseFont
    {
        public DynamicFont(string name)
        {
            this.name = name;
        }
    }

    public class FontManager
    {
        static Dictionary<string, BaseFont> _fonts = new Dictionary<string, BaseFont>();

        public static void RegisterFont(BaseFont font, string alias)
        {
            _fonts[font.name] = font;
            if (alias != null)
            {
                _fonts[alias] = font;
            }
        }

        public static BaseFont GetFont(string name)
        {
            BaseFont font;
            if (!_fonts.TryGetValue(name, out font))
            {
                font = new DynamicFont(name);
                RegisterFont(font, null);
            }
            return font;
        }
    }
}
