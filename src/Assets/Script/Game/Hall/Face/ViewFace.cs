/*
 * Builds the face window: it lists every configured face with owned ones first, previews one at a
 * time and sends buy requests for the previewed face. ViewInit creates a FaceItem per face, and
 * each entry calls Preview when clicked. Preview tracks the last entry in _lastItemV, moves the
 * selection flag from it to the new one, and sets the side panel's price or unlock hint. The buy
 * and get buttons read _lastItemV and store its id in buyItemId before calling the server;
 * FaceItem compares against that id when the face-gained notice arrives.
 */
using torvatra.E_Biaoqing;
using FairyGUI;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// 头像窗口
/// </summary>
public class ViewFace : BasePanelManager
{
    /// <summary> 头像UI包 </summary>
    protected override PackageDat package
    {
        get { return new PackageDat("E_Biaoqing", "biaoqing_main", "UI/E_Biaoqing"); }
    }

    /// <summary> 正在购买的表情ID </summary>
    public int buyItemId { get; private set; }

	/// <summary> 头像UI </summary>
	public con_biaoqing_main _view { get; private set; }

    /// <summary>
    /// 初始化
    /// </summary>
    protected override void ViewInit()
    {
        _view = (con_biaoqing_main)m_mainView.ui;

        _view.m_common_back_button.onClick.Add(BtBackCallback);
        _view.m_common_button_17.onClick.Add(BtGoCallback);

        // Two passes over the same config list put owned faces before unowned ones, while each
        // group keeps config order.
        for (int i = 0; i < ConfigManager.itemManager.GetFace().Count; i++)
        {
            item p_item = ConfigManager.itemManager.GetFace()[i];

            // 判断是否已解锁表情
            if (Singleton<AccountSystem>.Instance.itemList.ContainsKey(p_item.item_id))
            {
                FaceItem faceItem = UIPackage.CreateObject("E_Biaoqing", "biaoqing_kuang") as FaceItem;
                faceItem.Set(p_item, this);
                _view.m_list_tx.AddChild(faceItem);

                // 按钮初始时候刷新一次预览窗 ------------

                if(_view.m_list_tx.numChildren == 1)
                {
                    Preview(faceItem, p_item);
                }
            }
        }

        for (int i = 0; i < ConfigManager.itemManager.GetFace().Count; i++)
        {
            item p_item = ConfigManager.itemManager.GetFace()[i];

            // 判断是否已解锁表情
            if (!Singleton<AccountSystem>.Instance.itemList.ContainsKey(p_item.item_id))
            {
                FaceItem faceItem = UIPackage.CreateObject("E_Biaoqing", "biaoqing_kuang") as FaceItem;
                faceItem.Set(p_item, this);
                _view.m_list_tx.AddChild(faceItem);
            }
        }

        _view.m_common_button_05.onClick.Add(BtBuyCallback);
		_view.m_common_button_33.onClick.Add(BtGetCallback);

        AccountSystem.faceEquipListener.AddListener(OnFaceEquipCallback);
        PlayOpenPanelAni();
    }
    
    protected override void Close()
    {
        AccountSystem.faceEquipListener.RemoveListener(OnFaceEquipCallback);
    }

    protected override void ExtendInit()
    {
        // Maps the biaoqing_kuang package item to FaceItem so that UIPackage.CreateObject builds a
        // FaceItem; without this mapping the as FaceItem casts in ViewInit would give null.
        UIObjectFactory.SetPackageItemExtension(UIPackage.GetItemURL("E_Biaoqing", "biaoqing_kuang"), typeof(FaceItem));
    }

    private void OnFaceEquipCallback()
    {
    }

    /// <summary>
    /// 返回回调
    /// </summary>
    /// <param name="p_context"></param>
    private void BtBackCallback(EventContext p_context)
    {
        AudioBuilder.Instance.Build("Sound_button_02", false);

        PlayClosePanelAniBack();

        // 显示主界面ani
        BindAll.mainViewAnimation.SendEvent();
    }

	private void BtGetCallback()
	{
		AudioBuilder.Instance.Build("Sound_button_01", false);

		// Sends the request without the resource check or purchase logging that BtBuyCallback
		// does.
		buyItemId = _lastItemV.mItem.item_id;
		Singleton<ServerConnection>.Instance.BuyItem(_lastItemV.mItem.item_id);
	}

    /// <summary>
    /// 购买表情
    /// </summary>
    /// <param name="p_context"></param>
    private void BtBuyCallback(EventContext p_context)
    {
        AudioBuilder.Instance.Build("Sound_button_01", false);

        // Stored before the request so that FaceItem can match the face-gained notice to this
        // face.
        buyItemId = _lastItemV.mItem.item_id;

        // item_parameter names the currency and item_num the price; a true result ends the
        // purchase before anything is logged or sent.
        if (PromptManager.Instance.LackOfResourceNumber(ConfigManager.itemManager.dic[buyItemId].item_parameter, int.Parse(ConfigManager.itemManager.dic[buyItemId].item_num))) return;

        // Only parameters "3" and "2" are logged: "3" as a purchase carrying the price, "2" as a
        // use without it.
        if (ConfigManager.itemManager.dic[buyItemId].item_parameter == "3")
        {
            TalkingDataManager.Instance.playerOnPurchase("解锁表情" + ConfigManager.itemManager.dic[buyItemId].item_name, 1, int.Parse(ConfigManager.itemManager.dic[buyItemId].item_num));
        }
        else if (ConfigManager.itemManager.dic[buyItemId].item_parameter == "2")
        {
            TalkingDataManager.Instance.playerOnUse("花费金币解锁表情" + ConfigManager.itemManager.dic[buyItemId].item_name, 1);
        }

        Singleton<ServerConnection>.Instance.BuyItem(_lastItemV.mItem.item_id);
    }

    /// <summary>
    /// 跳转到幸运转盘
    /// </summary>
    private void BtGoCallback()
    {
        AudioBuilder.Instance.Build("Sound_button_01", false);

        CreatePanel<ViewLottery>("UILottery");
    }

    public void EquipFace(Vector3 p_pos, item p_item)
    {
    }
        
    // 预览 返回最上层
    private FaceItem _lastItemV;

    /// <summary>
    /// 在预览窗展示当前表情
    /// </summary>
    /// <param name="p_item"></param>
    public void Preview(FaceItem p_itemV, item p_item)
    {
        // Clearing flag 2 on the previous entry and setting it on the new one keeps the selection
        // on one entry at a time.
        if(_lastItemV != null)
        {
            _lastItemV.SetCtrlState(-2);
        }
        p_itemV.SetCtrlState(2);
        _lastItemV = p_itemV;

        _view.m_preview.url = UIPackage.GetItemURL("E_Biaoqing", p_item.item_icon);


        // Owned faces show no price and no buy button; otherwise item_parameter picks the
        // controller page and, for priced kinds, the currency icon and amount.
        if (Singleton<AccountSystem>.Instance.itemList.ContainsKey(p_item.item_id))
        {
            _view.m_c1.selectedIndex = 0;

            _view.m_zzq_money.url = string.Empty;
            _view.m_font_num.text = string.Empty;

            _view.m_common_button_05.visible = false;
        }
        else
        {
            _view.m_common_button_05.visible = true;

            switch (p_item.item_parameter)
            {
                // 深渊晶钻
                case "2":
					_view.m_zzq_money.url = UIPackage.GetItemURL("Common", "common_cion_01");
					_view.m_font_num.text = p_item.item_num;
					_view.m_c1.selectedIndex = 0;
					break;

                // 深渊礼币
                case "3":
					_view.m_zzq_money.url = UIPackage.GetItemURL("Common", "common_diamond_01");
					_view.m_font_num.text = p_item.item_num;
					_view.m_c1.selectedIndex = 0;
					break;

                // 抽奖获得
                case "4":
					_view.m_c1.selectedIndex = 2;
					break;

                // 成就获得
                case "5":
					_view.m_c1.selectedIndex = 3;
					break;

                // 升级获得
                case "6":
					// Here item_num is read as the required level. With item_num "10" and account
					// level 7, page 5 shows 10; at level 10 or above the page is 4.
					if (Singleton<AccountSystem>.Instance.lv < int.Parse(p_item.item_num))
                    {
                        _view.m_c1.selectedIndex = 5;
                        _view.m_font_tishi_5.text = p_item.item_num;
                    }
                    else
                    {
                        _view.m_c1.selectedIndex = 4;
                    }
                    break;

                // 满足条数
                case "7":
                    _view.m_zzq_money.url = UIPackage.GetItemURL("Common", "common_medal_01");
					_view.m_font_num.text = p_item.item_num;
					_view.m_c1.selectedIndex = 0;
					break;

                // Unrecognised kinds get page 1, with the price cleared and no buy button.
                default:
                    _view.m_c1.selectedIndex = 1;

                    _view.m_zzq_money.url = string.Empty;
                    _view.m_font_num.text = string.Empty;

                    _view.m_common_button_05.visible = false;

                    break;
            }
        }
    }
}
