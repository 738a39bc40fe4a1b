/*
 * A medal counter widget built from FairyGUI XML. ConstructFromXML finds font_num_01 and
 * subscribes OnMedalCallback to AccountSystem's medal listener, which writes numberOfMedal into
 * that field. Dispose unsubscribes before the base disposal.
 */
using torvatra.Common;
using FairyGUI;
using FairyGUI.Utils;

public class ViewMedal : con_common_medal
{
    GTextField _numberOfMedal;

    public ViewMedal()
    {
    }

    public override void ConstructFromXML(XML xml)
    {
        base.ConstructFromXML(xml);
        _numberOfMedal = GetChild("font_num_01").asTextField;
        AccountSystem.medalListener.AddListener(OnMedalCallback, true);
    }

    public override void Dispose()
    {
        AccountSystem.medalListener.RemoveListener(OnMedalCallback);
        base.Dispose();
    }

    void OnMedalCallback()
    {
        _numberOfMedal.text = Singleton<AccountSystem>.Instance.numberOfMedal.ToString();
    }
}
