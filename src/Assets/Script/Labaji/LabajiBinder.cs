/*
 * Maps the con_labaji_main package item to its class. Call BindAll before that item is created.
 */
using FairyGUI;

namespace torvatra.Labaji
{
    public class LabajiBinder
    {
        public LabajiBinder()
        {
        }

        public static void BindAll()
        {
            // After this registration, the package builds the item as con_labaji_main, which lets
            // the cast in its CreateInstance succeed.
            UIObjectFactory.SetPackageItemExtension(con_labaji_main.URL, typeof(con_labaji_main));
        }
    }
}
