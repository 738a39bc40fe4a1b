/*
 * Currency bar component. After base construction it finds the two buy buttons and two number
 * fields by name, then subscribes to the gold and diamond listeners so the numbers follow
 * AccountSystem's values. Dispose unsubscribes before base disposal. Each button opens the shop
 * panel on the matching shop type unless a shop is already open.
 */
using torvatra.Common;
using FairyGUI;

public class ViewCurrency : con_common_money
{
    private GButton   _getTheDiamond;
    private GButton   _getTheCoin;
    private GTextField _numberOfDiamonds;
    private GTextField _numberOfCoins;

    public override void ConstructFromXML(FairyGUI.Utils.XML xml)
    {
        base.ConstructFromXML(xml);
        _getTheDiamond   = GetChild("common_diamond_button").asButton;
        _getTheCoin      = GetChild("common_cion_button").asButton;
        _numberOfDiamonds = GetChild("font_num_02").asTextField;
        _numberOfCoins    = GetChild("font_num_01").asTextField;

        _getTheDiamond.onClick.Add(BtDiamondCallback);
        _getTheCoin.onClick.Add(BtCoinCallback);

        AccountSystem.goldCoinListener.AddListener(OnCoinCallback, true);
        AccountSystem.diamondListener.AddListener(OnDiamondCallback, true);
    }

    public override void Dispose()
    {
        // Unsubscribes before base.Dispose so the listeners stop reaching this disposed component.
        AccountSystem.goldCoinListener.RemoveListener(OnCoinCallback);
        AccountSystem.diamondListener.RemoveListener(OnDiamondCallback);
        base.Dispose();
    }

    private void OnCoinCallback()
    {
        _numberOfCoins.text = Singleton<AccountSystem>.Instance.numberOfGold.ToString();
    }

    private void OnDiamondCallback()
    {
        _numberOfDiamonds.text = Singleton<AccountSystem>.Instance.numberOfDiamond.ToString();
    }

    private void BtCoinCallback(EventContext p_context)
    {
        // Returns early while ViewShop.Instance exists, so a second shop is not opened.
        if (ViewShop.Instance) return;
        AudioBuilder.Instance.Build("Sound_button_01");
        BasePanelManager.CreatePanel<ViewShop>("UIshop").Init(ShopType.goldCoinShop);
    }

    private void BtDiamondCallback(EventContext p_context)
    {
        if(ViewShop.Instance)return;
        AudioBuilder.Instance.Build("Sound_button_01");
        BasePanelManager.CreatePanel<ViewShop>("UIshop").Init(ShopType.diamondShop);
    }
}
