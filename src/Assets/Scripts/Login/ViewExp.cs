/*
 * Experience bar that looks up its text field, keeps itself as the progress bar, subscribes
 * OnLvCallback to the level listener on construction and unsubscribes in Dispose.
 */
using torvatra.Common;
using FairyGUI;

public class ViewExp : con_common_jingyan
{
    private GTextField _exp;
    private GProgressBar _expBar;

    public override void ConstructFromXML(FairyGUI.Utils.XML xml)
    {
        base.ConstructFromXML(xml);
        
        _exp = GetChild("font_jy") as GTextField;
        _expBar = this;

        AccountSystem.lvListener.AddListener(OnLvCallback, true);
    }

    public override void Dispose()
    {
        AccountSystem.lvListener.RemoveListener(OnLvCallback);
        base.Dispose();
    }

    private void OnLvCallback()
    {
    }
}
