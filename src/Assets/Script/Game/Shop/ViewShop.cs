/*
 * Runs the shop window, which has a gold-coin tab and a diamond tab. ViewInit stores the panel in
 * the static Instance, which ViewWindowPrompt reuses when it opens the shop. Init then selects the
 * tab for the given ShopType and rebuilds both lists from ConfigManager.shopManager.shopDic. Rows
 * are created as CoinItem and DiamondItem through the extensions registered in ExtendInit, and any
 * callbacks added through SetCloseCallBack run when the back button closes the window.
 */
using torvatra.D_shop;
using FairyGUI;
using GUIAnimatorNS;
using System;
using System.Collections.Generic;

/// <summary>
/// 商店窗口
/// </summary>
public class ViewShop : BasePanelManager
{
    /// <summary> 静态 </summary>
    public static ViewShop Instance;

    /// <summary> 面板UI包 </summary>
    protected override PackageDat package
    {
        get { return new PackageDat("D_shop", "shop_main", "UI/D_shop", "UI/Common", "UI/Main"); }
    }

    protected override void ExtendInit()
    {
        UIObjectFactory.SetPackageItemExtension(UIPackage.GetItemURL("D_shop", "shop_cion"), typeof(CoinItem));
        UIObjectFactory.SetPackageItemExtension(UIPackage.GetItemURL("D_shop", "shop_diamond"), typeof(DiamondItem));
    }

	private con_shop_main m_shop;

    private List<CoinItem> allCoinItem = new List<CoinItem>();
    private List<DiamondItem> allDiamondItem = new List<DiamondItem>();

    /// <summary> 初始化 </summary>
    protected override void ViewInit()
    {
        Instance = this;

        m_shop = (con_shop_main)m_mainView.ui;

		m_shop.m_common_back_button.onClick.Add(BtBackCallback);
        m_shop.m_shop_button_01.onClick.Add(BtToggleCallback);
        m_shop.m_shop_button_02.onClick.Add(BtToggleCallback);

        PlayOpenPanelAni();
    }
    
    public void Init(ShopType p_type)
    {
        // Only goldCoinShop selects page 0; every other type opens the diamond page.
        if(p_type == ShopType.goldCoinShop)
        {
            m_shop.m_c1.selectedIndex = 0;
        }else
        {
            m_shop.m_c1.selectedIndex = 1;
        }

        // Both lists are emptied with dispose set to true before refilling, so calling Init again
        // does not stack duplicate rows in the UI.
        m_shop.m_list_diamond.RemoveChildren(0, m_shop.m_list_diamond.numChildren, true);
        m_shop.m_list_cion.RemoveChildren(0, m_shop.m_list_cion.numChildren, true);

		for (int i = 0; i < ConfigManager.shopManager.shopDic[ShopType.goldCoinShop].Count; i++)
		{
			AddCoinItem(ConfigManager.shopManager.shopDic[ShopType.goldCoinShop][i]);
		}

		for (int i = 0; i < ConfigManager.shopManager.shopDic[ShopType.diamondShop].Count; i++)
		{
			AddDiamondItem(ConfigManager.shopManager.shopDic[ShopType.diamondShop][i]);
		}
    }

    /// <summary> 标签按钮回调 </summary>
    private void BtToggleCallback(EventContext p_context)
    {
        AudioBuilder.Instance.Build("Sound_button_01", false);
    }

    /// <summary> 返回回调 </summary>
    private void BtBackCallback(EventContext context)
    {
        AudioBuilder.Instance.Build("Sound_button_02", false);

		PlayClosePanelAniBack();

		// Show main ani
		BindAll.mainViewAnimation.SendEvent();

		// Delegate close callback
		if (m_closeCallBack != null)
		{
			m_closeCallBack();
		}
    }

    /// <summary>
    /// 注入物品
    /// </summary>
    private void AddCoinItem(shop p_infomation)
    {
        // The as CoinItem cast depends on the extension set in ExtendInit; without it the result
        // is null.
        CoinItem coinItem = UIPackage.CreateObject("D_shop", "shop_cion") as CoinItem;
        coinItem.SetItem(p_infomation);
        allCoinItem.Add(coinItem);
        m_shop.m_list_cion.AddChild(coinItem);
    }

    /// <summary>
    /// 注入物品
    /// </summary>
    private void AddDiamondItem(shop p_infomation)
    {
        DiamondItem diamondItem = UIPackage.CreateObject("D_shop", "shop_diamond") as DiamondItem;
        diamondItem.SetItem(p_infomation);
        allDiamondItem.Add(diamondItem);
        m_shop.m_list_diamond.AddChild(diamondItem);
    }

    private GameDelegate.VoidCallBack m_closeCallBack;

    public void SetCloseCallBack(GameDelegate.VoidCallBack call)
    {
        // Callbacks are combined with +=, so each call adds another one, and all of them run when
        // the back button is pressed.
        m_closeCallBack += call;
    }
}
