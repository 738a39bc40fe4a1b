/*
 * A three-tab editor for nickname, nickname colour and head icon. ViewInit fills both lists from
 * itemManager and shows the rename price from the shop. It also copies the account's current
 * colour and head icon ids into _curColorId and _curHeadIconId. List clicks change only those
 * fields and the preview; the confirm buttons send ChangeNickname, SetNickNameColor, BuyItem or
 * SetHeadIcon to ServerConnection. Renaming closes the panel only when AccountSystem's nickname
 * listener fires, whereas the head icon path closes right after sending. _instance is set on each
 * ViewInit, so Instance returns the most recently initialised panel.
 */
using UnityEngine;
using FairyGUI;
using torvatra.Common;

public class ViewNickNameSet : BasePanelManager
{

    public static ViewNickNameSet _instance;

    public static ViewNickNameSet Instance
    {
        get
        {
            return ViewNickNameSet._instance;
        }
    }

    GTextInput _inputName;
    /// <summary>
    /// 昵称颜色
    /// </summary>
    GList _colorList;
    /// <summary>
    /// 昵称颜色
    /// </summary>
    GTextField _nickname_color;
    /// <summary>
    /// 当前昵称颜色
    /// </summary>
    int _curColorId;

    /// <summary>
    /// 头像
    /// </summary>
    GList _headIconList;
    /// <summary>
    /// 当前头像
    /// </summary>
    int _curHeadIconId;

    torvatra.Common.con_common_revise_main _view;

    protected override PackageDat package { get { return new PackageDat("Common", "common_revise_main", new string[] { "UI/Common", "UI/Name" }); } }
    protected override void ViewInit()
    {
        _instance=this;

        _view=m_mainView.ui as torvatra.Common.con_common_revise_main;

        IsAddGaryBackground();
        // 选项卡
        _view.m_c1.selectedIndex=0;
        // 修改昵称
        _inputName = _view.m_common_revisename.m_common_shaizi_button_2;
        _view.m_common_revisename.m_common_button_01.onClick.Add(BtAffirmCallback);
        _view.m_common_revisename.m_common_shaizi_button.onClick.Add(BtRandNameCallback);
        _view.m_common_revisename.m_common_close_button.onClick.Add(BtCloseCallback);
        _view.m_common_revisecolour.m_common_close_button.onClick.Add(BtCloseCallback);
        _view.m_common_revisetouxiang.m_common_close_button.onClick.Add(BtCloseCallback);

        // Two buttons on the colour tab share the confirm handler, and m_common_button_01_1 goes
        // to BtGetCallback instead.
        _view.m_common_revisecolour.m_common_button_22.onClick.Add(BtAffirmColorCallback);
        _view.m_common_revisecolour.m_common_button_01.onClick.Add(BtAffirmColorCallback);
        _view.m_common_revisecolour.m_common_button_15.onClick.Add(BtGoCallback);
        _view.m_common_revisetouxiang.m_common_button_23.onClick.Add(BtChangeHeadIconCallback);
        _view.m_common_revisecolour.m_common_button_01_1.onClick.Add(BtGetCallback);



        // The rename price comes from one shop row, whose resourcetype picks the currency icon and
        // goods_price the amount. BtAffirmCallback reads the same row again.
        shop temp = ConfigManager.shopManager.GetSetNicknameInfomation();
        _view.m_common_revisename.m_icon.url=FairyGUI.UIPackage.GetItemURL("Common",ConfigManager.itemManager.GetItemIco(temp.resourcetype,false));
        _view.m_common_revisename.m_font_newname_2.text=temp.goods_price.ToString();

        // 昵称颜色
        
        _nickname_color =_view.m_common_revisecolour.m_common_shaizi_button;
        // The colour preview shows the current nickname; SetColor tints it for whichever colour is
        // selected.
        _nickname_color.text=Singleton<AccountSystem>.Instance.nickName;

        // 输入监听
        _inputName.onChanged.Add(OnInputCallback);

        // headicon列表
        _headIconList=_view.m_common_revisetouxiang.m_list_tx;
        _headIconList.itemRenderer = RenderListHeadIconItem;
        // numItems is set after itemRenderer, so every row is drawn through the renderer with its
        // index into GetHeadIcon(); the colour list below follows the same order.
        _headIconList.numItems=ConfigManager.itemManager.GetHeadIcon().Count;

        _view.m_common_button_02.onClick.Add(BtToggleCallback);
        _view.m_common_button_03.onClick.Add(BtToggleCallback);
        _view.m_common_button_03_1.onClick.Add(BtToggleCallback);

        // 昵称颜色
        _colorList=_view.m_common_revisecolour.m_list_colour;
        _colorList.itemRenderer = RenderListColorItem;
        _colorList.numItems=ConfigManager.itemManager.GetNameColorItems().Count;

        // The selections start at the account's current values, so confirming the colour tab
        // without clicking a colour acts on the colour already set.
        _curColorId=Singleton<AccountSystem>.Instance.nameColor;
        _curHeadIconId=Singleton<AccountSystem>.Instance.headIcon;

        SetColor();
        // The price fields start empty and the colour tab stays in state 2 until a click makes
        // SetColorPrice choose a state.
        _view.m_common_revisecolour.m_zzq_gold.url =string.Empty;
        _view.m_common_revisecolour.m_font_newname.text=string.Empty;
        _view.m_common_revisecolour.m_c1.selectedIndex=2;

        _view.m_font_num.text=Singleton<AccountSystem>.Instance.uid.ToString();
        // The head icon confirm button and tip stay hidden until BtHeadIconCallback has a
        // selection to judge.
        _view.m_common_revisetouxiang.m_common_button_23.visible=false;
        _view.m_common_revisetouxiang.m_font_tishi.visible=false;

        PlayOpenPanelAni();

        // Only a nickname change closes the panel through this listener; colour purchases do not.
        AccountSystem.nickNameListener.AddListener(OnNicknameListenerCallback,false);
    }

    protected override void Close()
    {
        base.Close();
        // Every close, from any tab or button, raises mainViewAnimation.
        BindAll.mainViewAnimation.SendEvent();
        AccountSystem.nickNameListener.RemoveListener(OnNicknameListenerCallback);
    }

    void OnInputCallback()
    {

    }

    #region 头像

    void BtToggleCallback()
    {
        AudioBuilder.Instance.Build("Sound_button_01",false);
    }
    void RenderListHeadIconItem(int index, GObject item)
    {
        (item as torvatra.Common.con_common_tx).m_zzq_tx.url=FairyGUI.UIPackage.GetItemURL( "Common",ConfigManager.itemManager.GetHeadIcon()[index].item_icon.ToString());

        // Head icon rows store the item_id in gameObjectName, so the click handler can look the
        // item up directly.
        item.gameObjectName=ConfigManager.itemManager.GetHeadIcon()[index].item_id.ToString();
        item.onClick.Add(BtHeadIconCallback);

        // An icon counts as unlocked when item_parameter is "-1", or when roleList holds the
        // number made by prefixing "200" to item_icon from its tenth character on. For example, a
        // tail of "12" checks 20012. Unlocked rows get state 0 and locked ones 1; item_icon must
        // be at least nine characters long and its tail must be numeric.
        if (ConfigManager.itemManager.GetHeadIcon()[index].item_parameter=="-1" || Singleton<AccountSystem>.Instance.roleList.Contains(int.Parse("200"+ConfigManager.itemManager.GetHeadIcon()[index].item_icon.Substring(9))))
        {
           (item as torvatra.Common.con_common_tx).m_c1.selectedIndex=0;
        }
        else
        {
            (item as torvatra.Common.con_common_tx).m_c1.selectedIndex=1;
        }
    }

    void BtHeadIconCallback(EventContext p_context)
    {
        AudioBuilder.Instance.Build("Sound_button_01",false);
        // Clears m_c2 on every row and then sets it on the clicked row, so only one row is marked.
        for (int i = 0; i < _headIconList.numChildren; i++) {
            (_headIconList.GetChildAt(i) as torvatra.Common.con_common_tx).m_c2.selectedIndex=0;
        }
        (p_context.sender as torvatra.Common.con_common_tx).m_c2.selectedIndex=1;
        _curHeadIconId=int.Parse((p_context.sender as GObject).gameObjectName);

        // This uses the same unlock rule as rendering: usable icons show the confirm button,
        // others show the tip.
        if (ConfigManager.itemManager.GetItem(_curHeadIconId).item_parameter=="-1"||Singleton<AccountSystem>.Instance.roleList.Contains(int.Parse("200"+ ConfigManager.itemManager.GetItem(_curHeadIconId).item_icon.Substring(9))))
        {
            _view.m_common_revisetouxiang.m_common_button_23.visible=true;
            _view.m_common_revisetouxiang.m_font_tishi.visible=false;
        }
        else
        {
            _view.m_common_revisetouxiang.m_common_button_23.visible=false;
            _view.m_common_revisetouxiang.m_font_tishi.visible=true;
        }
    }

    void BtChangeHeadIconCallback()
    {
        Debug.Log("_curHeadIconId"+_curHeadIconId);
        AudioBuilder.Instance.Build("Sound_button_01",false);
        Singleton<ServerConnection>.Instance.SetHeadIcon(_curHeadIconId);
        // The panel closes right after the request is sent, without waiting for a reply.
        OnClosePanel();
    }
    #endregion

    #region 颜色

    void RenderListColorItem(int index, GObject item)
    {
        (item as torvatra.Name.con_Name_colour).m_zzq_colour.url=FairyGUI.UIPackage.GetItemURL( "Name",ConfigManager.itemManager.GetNameColorItems()[index].item_icon);


        // Colour rows store their list index, unlike head icon rows; BtColorCallback maps it back
        // through GetNameColorItems().
        item.gameObjectName=index.ToString();
        item.onClick.Add(BtColorCallback);

        // Ownership means the item_id is a key in itemList: owned rows get state 0, others 1.
        if (Singleton<AccountSystem>.Instance.itemList.ContainsKey(ConfigManager.itemManager.GetNameColorItems()[index].item_id))
        {
           (item as torvatra.Name.con_Name_colour).m_c1.selectedIndex= 0;
        }
        else
        {
            (item as torvatra.Name.con_Name_colour).m_c1.selectedIndex= 1;
        }
    }

    void SetColorPrice()
    {
        if (Singleton<AccountSystem>.Instance.itemList.ContainsKey(_curColorId))
        {
            _view.m_common_revisecolour.m_c1.selectedIndex=3;
            _view.m_common_revisecolour.m_zzq_gold.url=string.Empty;
            _view.m_common_revisecolour.m_font_newname.text=string.Empty;

        }
        else
        {

            // For an unowned colour, item_parameter decides the display. "-1" gives state 3 and
            // "1" gives state 1. "2", "3" and "7" give state 0 with the common_cion_01,
            // common_diamond_01 or common_medal_01 icon and item_num as the amount. "6" is a level
            // gate, and any other value leaves the previous state.
            switch (ConfigManager.itemManager.GetItem(_curColorId).item_parameter)
            {
                case "-1":
                    _view.m_common_revisecolour.m_c1.selectedIndex=3;
                    break;
                case "1":
                    _view.m_common_revisecolour.m_c1.selectedIndex=1;
                    break;
                case "2":
                    _view.m_common_revisecolour.m_c1.selectedIndex=0;
                    _view.m_common_revisecolour.m_zzq_gold.url=FairyGUI.UIPackage.GetItemURL( "Common","common_cion_01" );
                    _view.m_common_revisecolour.m_font_newname.text=ConfigManager.itemManager.GetItem(_curColorId).item_num;
                    break;
                case "3":
                    _view.m_common_revisecolour.m_c1.selectedIndex=0;
                    _view.m_common_revisecolour.m_zzq_gold.url=FairyGUI.UIPackage.GetItemURL( "Common","common_diamond_01" );
                    _view.m_common_revisecolour.m_font_newname.text=ConfigManager.itemManager.GetItem(_curColorId).item_num;
                    break;
                case "6":
                    // Here item_num is a required level: with item_num "20" and lv 15 the state is
                    // 5 and "20" is shown; at lv 20 or above it is 4.
                    if (Singleton<AccountSystem>.Instance.lv<int.Parse(ConfigManager.itemManager.GetItem(_curColorId).item_num))
                    {
                       _view.m_common_revisecolour.m_c1.selectedIndex=5;
                       _view.m_common_revisecolour.m_font_tishi_5.text=ConfigManager.itemManager.GetItem(_curColorId).item_num;
                    }
                    else
                    {
                        _view.m_common_revisecolour.m_c1.selectedIndex=4;
                    }
                    break;
                case "7":
                    _view.m_common_revisecolour.m_c1.selectedIndex=0;
                    _view.m_common_revisecolour.m_zzq_gold.url=FairyGUI.UIPackage.GetItemURL( "Common","common_medal_01" );
                    _view.m_common_revisecolour.m_font_newname.text=ConfigManager.itemManager.GetItem(_curColorId).item_num;
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// 设置当前颜色
    /// </summary>
    void SetColor()
    {

        // An id missing from nameColor leaves the preview with its previous colours.
        if (ConfigManager.nameColor.hasColor(_curColorId))
        {
            _nickname_color.color = ConfigManager.nameColor.GetColor(_curColorId);
            _nickname_color.strokeColor=ConfigManager.nameColor.GetOutineColor(_curColorId);

        }
    }

    void BtColorCallback(EventContext p_context)
    {
        AudioBuilder.Instance.Build("Sound_button_01",false);
       // gameObjectName holds the row index set in RenderListColorItem. It is turned into the
       // colour's item_id before SetColor and SetColorPrice read _curColorId.
       _curColorId = ConfigManager.itemManager.GetNameColorItems()[int.Parse((p_context.sender as GObject).gameObjectName)].item_id;


        for (int i = 0; i < _colorList.numChildren; i++) {

           (_colorList.GetChildAt(i) as torvatra.Name.con_Name_colour).m_c2.selectedIndex= 0;
        }

       (p_context.sender as torvatra.Name.con_Name_colour).m_c2.selectedIndex=1;

        // 设置选中颜色
        SetColor();

        // 设置选中颜色的价格
        SetColorPrice();
    }


    void BtGetCallback()
    {
        AudioBuilder.Instance.Build("Sound_button_01",false);
        // This buys directly, skipping the resource check and analytics that BtAffirmColorCallback
        // performs.
        Singleton<ServerConnection>.Instance.BuyItem(_curColorId);
    }

    

    /// <summary>
    /// 点击
    /// </summary>
    /// <param name="p_context"></param>
    void BtAffirmColorCallback(EventContext p_context)
    {
        AudioBuilder.Instance.Build("Sound_button_01",false);
        // Owned colours are applied; unowned ones are bought instead, and this handler does not
        // apply them afterwards.
        if (Singleton<AccountSystem>.Instance.itemList.ContainsKey(_curColorId))
        {
            Singleton<ServerConnection>.Instance.SetNickNameColor(_curColorId);

        }
        else
        {
            // item_parameter serves as the currency type and item_num as the amount; when
            // LackOfResourceNumber returns true, nothing is sent.
            if(PromptManager.Instance.LackOfResourceNumber(ConfigManager.itemManager.GetItem(_curColorId).item_parameter,int.Parse(ConfigManager.itemManager.GetItem(_curColorId).item_num)))
            {
                return;
            }

            // Analytics cover only parameter "3", logged as a purchase with the price, and "2",
            // logged as a use; other types are bought without a report.
            if(ConfigManager.itemManager.GetItem(_curColorId).item_parameter=="3")
            {
                TalkingDataManager.Instance.playerOnPurchase("解锁昵称颜色"+ConfigManager.itemManager.GetItem(_curColorId).item_name,1,int.Parse(ConfigManager.itemManager.GetItem(_curColorId).item_num));

            }
            else if(ConfigManager.itemManager.GetItem(_curColorId).item_parameter=="2")
            {
                TalkingDataManager.Instance.playerOnUse("花费金币解锁昵称颜色"+ConfigManager.itemManager.GetItem(_curColorId).item_name,1);
            }

            Singleton<ServerConnection>.Instance.BuyItem(_curColorId);

        }


    }

    #endregion

    #region 昵称

    void BtRandNameCallback(EventContext p_context)
    {
        AudioBuilder.Instance.Build("Sound_button_01",false);
        _inputName.text = ConfigManager.nameTable.GetRandName();
    }

    /// <summary>
    /// 确定
    /// </summary>
    /// <param name="p_context"></param>
    void BtAffirmCallback(EventContext p_context)
    {
        AudioBuilder.Instance.Build("Sound_button_01",false);
        // The ban list is checked before the price, so a banned name never reaches the resource
        // check.
        if (ConfigManager.wordStock.ExistBanMaskWork(_inputName.text))
        {
            PromptManager.Instance.AddPromptWordID_Flash("tip_70");
            return;
        }

        if(PromptManager.Instance.LackOfResourceNumber(ConfigManager.shopManager.GetSetNicknameInfomation().resourcetype,ConfigManager.shopManager.GetSetNicknameInfomation().goods_price))
        {
            return;
        }

        // Item_101 is logged as a purchase with the price and Item_102 as a use; any other
        // currency goes unlogged.
        if(ConfigManager.shopManager.GetSetNicknameInfomation().resourcetype==((int)Item.TYPE.Item_101))
        {
            TalkingDataManager.Instance.playerOnPurchase("修改昵称",1,ConfigManager.shopManager.GetSetNicknameInfomation().goods_price);
        }
        else if(ConfigManager.shopManager.GetSetNicknameInfomation().resourcetype==((int)Item.TYPE.Item_102))
        {
            TalkingDataManager.Instance.playerOnUse("花费金币修改昵称",1);
        }

        

        // Nothing closes here; OnNicknameListenerCallback closes the panel once AccountSystem
        // reports the new name.
        Singleton<ServerConnection>.Instance.ChangeNickname(_inputName.text);
    }

    #endregion

    #region 回调

    void OnNicknameListenerCallback()
    {
        OnClosePanel();
    }

    #endregion


    void BtGoCallback()
    {
        AudioBuilder.Instance.Build("Sound_button_01",false);
        // Opens the lottery panel without closing this one.
        BasePanelManager.CreatePanel<ViewLottery>("UILottery",true);
    }

    void BtCloseCallback(EventContext p_context)
    {
        AudioBuilder.Instance.Build("Sound_button_02",false);
        OnClosePanel();
    }
}
