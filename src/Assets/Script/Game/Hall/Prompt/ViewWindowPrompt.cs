using torvatra.Common;
using FairyGUI;
using GUIAnimatorNS;
using UnityEngine;

/// <summary>
/// Prompt window
/// </summary>
public class ViewWindowPrompt : BasePanelManager
{
    /// <summary> Singleton </summary>
    private static ViewWindowPrompt _instance;

    public static ViewWindowPrompt Instance
    {
        get { return _instance; }
    }

    private PromptInformation _promptDat;

    /// <summary>Whether network connection error</summary>
    public bool IsNetConnectFail
    {
        get { return _promptDat.netFail; }
    }

    /// <summary> Prompt window UI package </summary>
    protected override PackageDat package
    {
        get { return new PackageDat("Common", "common_buzu_main" , "UI/Common" ); }
    }

	private con_common_buzu_main m_buzu;

    /// <summary>
    /// Initialization
    /// </summary>
    protected override void ViewInit()
    {
        _instance = this;

		m_buzu = (con_common_buzu_main)m_mainView.ui;

        m_buzu.m_common_buzu_main1.m_common_button_09.onClick.Add(OnToShopClick);
        m_buzu.m_common_buzu_main1.m_common_button_04.onClick.Add(OnCancelClick);
        m_buzu.m_common_buzu_main1.m_common_button_01.onClick.Add(BtAffirmCallback);

        IsAddGaryBackground();
        PlayOpenPanelAni();
        m_mainView.SetSortingOrder(150, true);
    }

    /// <summary>
    /// When the panel is destroyed
    /// </summary>
    private void OnDestroy()
    {
        PromptManager.Instance.CurrentPromptClear();
    }

    /// <summary>
    /// initialization
    /// </summary>
    public void Init(PromptInformation p_prompt)
    {
        _promptDat = p_prompt;

		switch (p_prompt.type)
		{
			//Insufficient gold coins

			case PromptType.lackOfGold:
				m_buzu.m_common_buzu_main1.m_c1.selectedIndex = 1;
				break;

			//Insufficient diamond

			case PromptType.lackOfDiamond:
				m_buzu.m_common_buzu_main1.m_c1.selectedIndex = 0;
				break;

			//Text prompt
			default:
				m_buzu.m_common_buzu_main1.m_c1.selectedIndex = 2;
				m_buzu.m_common_buzu_main1.m_font_newname_03.text = p_prompt.text;
				break;
		}
    }

    /// <summary>
    /// Towards the shop button callback
    /// </summary>
    private void OnToShopClick(EventContext context)
    {
        AudioBuilder.Instance.Build("Sound_button_01", false);

        PlayClosePanelAni();

        //Based on the type of the current prompt, open the quick purchase window of the corresponding resource

        ShopType shopType = m_buzu.m_common_buzu_main1.m_c1.selectedIndex == 1 ? ShopType.goldCoinShop : ShopType.diamondShop;
        if (!ViewShop.Instance)
        {
            CreatePanel<ViewShop>("UIshop");
        }
        ViewShop.Instance.Init(shopType);

        //Jump to the shop panel, with the corresponding resource position as the default focus 
    }

    /// <summary>
    /// Cancel button callback
    /// </summary>
    private void OnCancelClick(EventContext context)
    {
        AudioBuilder.Instance.Build("Sound_button_02", false);

        PlayClosePanelAni();
    }

    /// <summary>
    ///OK button callback
    /// </summary>
    private void BtAffirmCallback(EventContext p_context)
    {
        AudioBuilder.Instance.Build("Sound_button_02", false);

        PlayClosePanelAni();

        //Invoke callback function

        if (_promptDat.callback != null) _promptDat.callback();
    }

    /// <summary>
    /// 设置提示面板的显示类型
    /// </summary>
    /// <param name="index"></param>
    public void SetMoney(int index)
	{
		m_buzu.m_common_buzu_main1.m_c1.selectedIndex = index;
	}

    /// <summary>
    /// static creation
    /// </summary>
    /// <param name="p_prompt">Prompt information</param>
    public static void Create(PromptInformation p_prompt)
    {
        CreatePanel<ViewWindowPrompt>("Prompt").Init(p_prompt);
    }
}
