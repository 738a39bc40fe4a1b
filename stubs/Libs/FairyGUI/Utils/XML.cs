// Stand-in for FairyGUI.Utils.XML: the description element that ConstructFromXML receives.
using System.Xml.Linq;

namespace FairyGUI.Utils
{
    public class XML
    {
        public XElement element { get; private set; }

        internal UIPackage owner;

        internal XML(XElement element, UIPackage owner)
        {
            this.element = element;
            this.owner = owner;
        }
    }
}
