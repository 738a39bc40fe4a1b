/*
 * Runs two FairyGUI panels: a collection screen and a box shop. The collection screen lists hidden
 * items per scene, shows the chosen item's stats in a 3D preview, and offers its unlock action.
 * ViewGoods builds one tab per scene, and ShowRoom rebuilds the WuPinItem rows for the chosen tab.
 * A row click goes back into OnSelectItemCallback, which keeps the one selected row in _item and
 * loads its model into a RenderImage. A tab's position is its index into the key list of
 * datasOfScene, and that key also picks the account's owned list. ViewLottery lists shop boxes and
 * owned boxes as BoxItem rows, and it sends buy and open requests to the server.
 */
using System.Collections.Generic;
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;
using torvatra.B_Wupin;

public class ViewGoods : BasePanelManager
{
    #region 成员
    /// <summary>
    /// Filled in ViewInit from the five star widgets; SetStar walks the whole array, so its length
    /// caps how many stars can light.
    /// </summary>
    private torvatra.B_Wupin.con_hero_star[] allStar = new con_hero_star[5];
    private RenderImage _renderImage;
    /// <summary>
    /// Index into the key list of datasOfScene, not a scene id. It starts at 0, and tab i carries i
    /// as its gameObjectName.
    /// </summary>
    private int _sceneIndex;
    /// <summary>
    /// Owned and total counts for the current scene, recomputed by RefreshNumOfHas for the progress
    /// text, bar and flag.
    /// </summary>
    private int _numOfHas_currentScene;
    private int _numOfTotal_currentScene;
    /// <summary>
    /// Target sizes used by OnSelectItemCallback to scale a preview model so its dominant axis
    /// matches one of these.
    /// </summary>
    private float _maxModelWide = 1.7f;
    private float _maxModelHeight = 1.7f;
    private float _maxModelZ = 1.8f;
    private torvatra.B_Wupin.con_wupin_main m_wupin;
    /// <summary>
    /// Currently selected row. It stays null until ShowRoom selects the first row, and the buy and
    /// get handlers read its itemId.
    /// </summary>
    private WuPinItem _item;
    #endregion
    #region BasePanelManager实现
    protected override PackageDat package
    {
        get
        {
            return new PackageDat(
                "B_Wupin",
                "wupin_main",
                new string[] {"UI/B_Wupin", "UI/Common", "UI/Main", "UI/A_Hero" });
        }
    }

    /// <summary>
    /// The order of these steps matters. allStar must be filled before SetStar, and _renderImage
    /// must exist before ShowRoom, because ShowRoom selects the first item, which loads a model.
    /// </summary>
    protected override void ViewInit()
    {
        m_wupin = m_mainView.ui as con_wupin_main;
        allStar[0] = m_wupin.m_hero_star_01;
        allStar[1] = m_wupin.m_hero_star_02;
        allStar[2] = m_wupin.m_hero_star_03;
        allStar[3] = m_wupin.m_hero_star_04;
        allStar[4] = m_wupin.m_hero_star_05;

        m_wupin.m_common_button_05.onClick.Add(OnBuyClick);
        m_wupin.m_common_back_button.onClick.Add(OnBackClick);
        m_wupin.m_common_button_17.onClick.Add(BtGoCallback);
        m_wupin.m_common_button_33.onClick.Add(BtGetCallback);

        _renderImage = new RenderImage(m_wupin.m_showModel);
        SetStar(2);

        ShowRoom(_sceneIndex);
        // Reselects the current item whenever the account gains a hidden item; Close removes this
        // listener again.
        AccountSystem.hideItemGetListener.AddListener(OnGetHideItemCallback);

        PlayOpenPanelAni(0);
        // The method is looked up by its string name after one second, so renaming
        // PlayArrowAnimation needs this string changed too.
        Invoke("PlayArrowAnimation",1.0f);

        m_wupin.m_list_01.RemoveChildrenToPool();

        for (int i = 0; i < ConfigManager.hideItemManager.numOfMap; i++)
        {
            // Tabs come from the list's pool, which RemoveChildrenToPool refilled above.
            con_wupin_button_01 wupinScene = (m_wupin.m_list_01.AddItemFromPool()) as con_wupin_button_01;
            // The tab's index is stored as its name, and BtSceneClickCallback parses it back into
            // _sceneIndex.
            wupinScene.gameObjectName = i.ToString();

            // Tab i shows the word-stock text for the i-th key, so tab order follows the key
            // enumeration order of datasOfScene.
            List<int> keys = new List<int>(ConfigManager.hideItemManager.datasOfScene.Keys);
            wupinScene.m_font_01.text = ConfigManager.wordStock.GetString(keys[i].ToString());
            wupinScene.onClick.Add(BtSceneClickCallback);

            // Preselects the first tab to match _sceneIndex's starting value of 0, which ShowRoom
            // used above.
            if (i == 0)
            {
                wupinScene.selected = true;
            }
        }
        // Scroll arrows appear only past five tabs; for example, 6 scenes show them and 5 hide
        // them.
        if (m_wupin.m_list_01.numChildren > 5)
        {
            m_wupin.m_wupin_jt_01.visible = true;
            m_wupin.m_wupin_jt_02.visible = true;
        }
        else
        {
            m_wupin.m_wupin_jt_01.visible = false;
            m_wupin.m_wupin_jt_02.visible = false;
        }
    }
    private void PlayArrowAnimation()
    {
        m_wupin.m_t1.Play();        
    }

    protected override void ExtendInit() 
    {
        // Makes UIPackage.CreateObject build wupin_ban as a WuPinItem; without this, the cast in
        // AddItem yields null.
        UIObjectFactory.SetPackageItemExtension(UIPackage.GetItemURL("B_Wupin", "wupin_ban"), typeof(WuPinItem));
    }

    protected override void Close()
    {
        // Releases the preview model and render target, then drops the account listener so it no
        // longer calls into this panel.
        _renderImage.UnloadModel();
        _renderImage.Dispose();
        AccountSystem.hideItemGetListener.RemoveListener(OnGetHideItemCallback);
    }
    #endregion

    #region 展示函数
    /// <summary>
    /// Reruns selection on the same row so its button page, name colour and model reflect the new
    /// ownership, then updates the counts.
    /// </summary>
    private void OnGetHideItemCallback()
    {
        OnSelectItemCallback(_item);
        RefreshNumOfHas();
    }
    /// <summary>
    /// For example, 3 owned of 12 gives "3/12", a bar value of 25 and flag page 1, while 12 of 12
    /// gives page 0. The float cast keeps the ratio from truncating to 0.
    /// </summary>
    private void RefreshNumOfHas()
    {
        List<int> keys = new List<int>(ConfigManager.hideItemManager.datasOfScene.Keys);
        _numOfTotal_currentScene = ConfigManager.hideItemManager.datasOfScene[keys[_sceneIndex]].Count;
        // Owned items are read from the account under the same scene key that the config total
        // uses.
        _numOfHas_currentScene = Singleton<AccountSystem>.Instance.hideItemList[keys[_sceneIndex]].Count;

        //total schedule
        m_wupin.m_font_shouji_num.text = $"{_numOfHas_currentScene}/{_numOfTotal_currentScene}";
        m_wupin.m_hero_jdt_02.value = (_numOfHas_currentScene / (float)_numOfTotal_currentScene) *100;
        m_wupin.m_hero_qizi.m_c1.selectedIndex = (_numOfHas_currentScene >= _numOfTotal_currentScene ? 0 : 1);
    }
    /// <summary>
    /// Disposes the old item rows instead of pooling them and creates one new row per config entry
    /// of the scene. It then selects the first row and refreshes the counts.
    /// </summary>
    private void ShowRoom(int p_index)
    {
        List<int> keys = new List<int>(ConfigManager.hideItemManager.datasOfScene.Keys);

        GObject[] itemCops = m_wupin.m_list_wupin.GetChildren();
        foreach (GObject item in itemCops)
        {
            item.Dispose();
        }
        for (int i = 0; i < ConfigManager.hideItemManager.datasOfScene[keys[p_index]].Count; i++)
        {
            // The display index is 1-based and is shown zero-padded, so the first row reads "001".
            WuPinItem item = AddItem(ConfigManager.hideItemManager.datasOfScene[keys[p_index]][i].hide_id, i + 1);
            if (i == 0)
            {
                OnSelectItemCallback(item);
            }
        }
        RefreshNumOfHas();
    }

    #endregion
    #region Event 与展示函数相关
    /// <summary>
    /// A click on the tab that is already active returns before the sound and the rebuild.
    /// </summary>
    private void BtSceneClickCallback(EventContext p_context)
    {
        if (_sceneIndex == int.Parse((p_context.sender as GObject).gameObjectName))
        {
            return;
        }
        _sceneIndex = int.Parse((p_context.sender as GObject).gameObjectName);

        AudioBuilder.Instance.Build("Sound_button_01");
        ShowRoom(_sceneIndex);
    }
    /// <summary>
    /// Sends the buy request for the selected item directly, without OnBuyClick's resource check or
    /// analytics.
    /// </summary>
    private void BtGetCallback()
    {
        AudioBuilder.Instance.Build("Sound_button_01");
        Singleton<ServerConnection>.Instance.BuyItem(_item.itemId);
    }
    #endregion
    #region  Event

    /// <summary>
    /// Stops when PromptManager reports too little of the item's unlock resource. Otherwise it logs
    /// a diamond purchase or a gold spend and requests the unlock; the ownership change comes back
    /// through hideItemGetListener.
    /// </summary>
    private void OnBuyClick(EventContext context)
    {
        AudioBuilder.Instance.Build("Sound_button_01");
        hide_item p_hideItem = ConfigManager.hideItemManager.GetItemById(_item.itemId);
        if (PromptManager.Instance.LackOfResourceNumber(p_hideItem.unlock_type, p_hideItem.unlock_price))
        {
            return;
        }
        if (p_hideItem.unlock_type == UnlockType.diamond)
        {
            TalkingDataManager.Instance.playerOnPurchase($"解锁物体{p_hideItem.hide_name}", 1, p_hideItem.unlock_price);
        }
        else if (p_hideItem.unlock_type == UnlockType.goldCoin)
        {
            TalkingDataManager.Instance.playerOnUse($"花费金币解锁物体{p_hideItem.hide_name}", 1);
        }
        Singleton<ServerConnection>.Instance.BuyItem(_item.itemId);
    }
    private void BtGoCallback()
    {
        AudioBuilder.Instance.Build("Sound_button_01");
        // Opens the box shop panel defined below as ViewLottery.
        BasePanelManager.CreatePanel<ViewLottery>("UILottery", true);
    }
    private void OnBackClick(EventContext context)
    {
        AudioBuilder.Instance.Build("Sound_button_02");

        // Stops the arrow transition started from ViewInit before the close animation runs.
        m_wupin.m_t1.Stop();

        PlayClosePanelAniBack(null, 0);
        
        // Tells the main view to play its own animation as this panel closes.
        BindAll.mainViewAnimation.SendEvent();    
    }
    #endregion

    #region 公共函数
    /// <summary>
    /// 设置星星  数量
    /// </summary>
    private void SetStar(int num)
    {

        // Stars below num get the lit sprite and the rest the unlit one. For example, num 3 lights
        // indices 0 to 2, and any num of 5 or more lights all five.
        int count = allStar.Length;

        for (int i = 0; i < count; i++)
        {
            if (i < num)
            {
                allStar[i].m_zzq_star.url = UIPackage.GetItemURL("B_Wupin", "hero_star_02");
            }
            else
            {
                allStar[i].m_zzq_star.url = UIPackage.GetItemURL("B_Wupin", "hero_star_01");
            }

        }

    }

    /// <summary>
    /// The price text is always written. Only gold, diamond and medal change the icon, so other
    /// unlock types keep whatever icon was shown before.
    /// </summary>
    private void SetBtnMoney(UnlockType p_type, int p_num)
    {
        m_wupin.m_font_num_02.text = p_num.ToString();
        if (p_type == UnlockType.goldCoin)
        {
            m_wupin.m_font_iocn.url = UIPackage.GetItemURL("Common", "common_cion_01");
        }
        else if (p_type == UnlockType.diamond)
        {
            m_wupin.m_font_iocn.url = UIPackage.GetItemURL("Common", "common_diamond_01");
        }
        else if(p_type == UnlockType.medal)
        {
            m_wupin.m_font_iocn.url = UIPackage.GetItemURL("Common", "common_medal_01");
        }
    }

    #endregion

    #region 变动函数
    /// <summary>
    /// Text shows the truncated integer, and each bar gets ten times the value; for example, 6.5
    /// shows "6" with a bar value of 65.
    /// </summary>
    private void SetProperty(float t_hp, float t_speed)
    {
        m_wupin.m_font_tili_num.text = ((int)t_hp).ToString();
        m_wupin.m_font_sudu_num.text = ((int)t_speed).ToString();
        //使用属性条填充
        m_wupin.m_hero_jdt_01_01.value = t_hp * 10;    
        m_wupin.m_hero_jdt_01_02.value = t_speed * 10;
    }

    /// <summary>
    /// Moves the selection highlight from the old row to this one, then fills the name, stars,
    /// stats, description, unlock button and 3D preview from the item's config entry.
    /// </summary>
    private void OnSelectItemCallback(WuPinItem p_item)
    {
        if (_item != null)
        {
            _item.SetSelect(false);
        }
        _item = p_item;
        // SetSelect(true) also reruns the row's SetItem, refreshing its grey or white colour.
        _item.SetSelect(true);


        hide_item bagItem = ConfigManager.hideItemManager.GetItemById(p_item.itemId);
        m_wupin.m_font_heroname.text = bagItem.hide_name;
        SetStar(bagItem.hide_quality);
        // hp is divided by hpLerp. Speed is first offset by speedsMin and then divided by
        // speedLerp_goods; with speedsMin 2 and speedLerp_goods 0.5, a speed of 4 gives 4.
        float t_hp = bagItem.hide_hp / ConfigManager.seek_listManager.hpLerp;
        float t_speed =( bagItem.hide_speed -ConfigManager.seek_listManager.speedsMin) / ConfigManager.seek_listManager.speedLerp_goods;
        SetProperty(t_hp,t_speed);
        // The description is the word-stock entry whose key is the hide id followed by "_s".
        m_wupin.m_font_talk.text = ConfigManager.wordStock.GetString(bagItem.hide_id+"_s");

        List<int> keys = new List<int>(ConfigManager.hideItemManager.datasOfScene.Keys);
        // The scene key comes from the current tab and is used both for the ownership check and
        // for the model path.
        int _sceneId = keys[_sceneIndex];

        //设置按钮
        if (Singleton<AccountSystem>.Instance.hideItemList[_sceneId].Contains(p_item.itemId))
        {
            // Page 2 is the owned state and skips the price setup below.
            m_wupin.m_c1.selectedIndex = 2;
        }
        else
        {
            // Unowned items pick a page by unlock type: 0 for gold, diamond and medal, 1 for
            // lottery, 3 for sign-in, 4 for tbe, and 5 or 6 for level. Other types keep the
            // previous page.
            switch (bagItem.unlock_type)
            {
                case UnlockType.goldCoin:
                    m_wupin.m_c1.selectedIndex = 0;
                    break;
                case UnlockType.diamond:
                    m_wupin.m_c1.selectedIndex =0;
                    break;
                case UnlockType.lottery:
                    m_wupin.m_c1.selectedIndex = 1;
                    break;
                case UnlockType.signIn:
                    m_wupin.m_c1.selectedIndex= 3;
                    break;
                case UnlockType.tbe:
                    m_wupin.m_c1.selectedIndex = 4;
                    break;
                case UnlockType.lv:
                    // For level unlocks, unlock_price is the required level. With level 4 and a
                    // requirement of 10, page 6 shows "10"; at level 10 or above, page 5 is shown.
                    if (Singleton<AccountSystem>.Instance.lv < bagItem.unlock_price)
                    {
                        m_wupin.m_font_tishi_5.text = bagItem.unlock_price.ToString();
                        m_wupin.m_c1.selectedIndex = 6;
                    }
                    else
                    {
                        m_wupin.m_c1.selectedIndex = 5;
                    }
                    break;
                case UnlockType.medal:
                    m_wupin.m_c1.selectedIndex = 0;
                    break;
            }
            SetBtnMoney(bagItem.unlock_type, bagItem.unlock_price);
        }

        
        // The model is loaded from "Prefabs/<scene key>/<hide_model>".
        GameObject obj = _renderImage.LoadModel("Prefabs/" + _sceneId+"/" + bagItem.hide_model,1);

        // The size comes from the first MeshRenderer found in the model's hierarchy.
        Vector3 t_size = obj.GetComponentInChildren<MeshRenderer>().bounds.size;

        // Scales by the dominant axis: if z is largest it uses 1.8/z, otherwise if the model is
        // taller than wide it uses 1.7/y, else 1.7/x. For example, a size of (0.5, 0.85, 0.3)
        // gives a scale of 2.
        float t_lerp = 1;
        if (t_size.z > t_size.x && t_size.z > t_size.y)
        {
            t_lerp = _maxModelZ / t_size.z;

        }
        else
        {
            if (t_size.x < t_size.y)
            {
                t_lerp = _maxModelHeight / t_size.y;
            }
            else
            {
                t_lerp = _maxModelWide / t_size.x;
            }
        }
        // Caps the scale at 7 so tiny models are not enlarged too far; a width of 0.1 would give
        // 17, which is cut to 7.
        if (t_lerp > 7)
        {
            t_lerp = 7;

        }
            obj.transform.localScale = new Vector3(t_lerp, t_lerp, t_lerp);


        // The model turns 30 degrees, and the root is placed below and in front of the camera with
        // a 15 degree tilt and a 180 degree turn.
        obj.transform.localEulerAngles = new Vector3(0, 30, 0);
        _renderImage.modelRoot.localPosition = new Vector3(0, -0.75f, 5);
        _renderImage.modelRoot.localRotation = Quaternion.Euler(15, 180, 0);

    }
    #endregion
    #region 子项引用函数
    private WuPinItem AddItem(int p_id,int p_showIndex)
    {
        // The cast depends on the extension registered in ExtendInit.
        WuPinItem item =  UIPackage.CreateObject("B_Wupin", "wupin_ban") as WuPinItem;
        item.SetItem(p_id,p_showIndex, OnSelectItemCallback);
        m_wupin.m_list_wupin.AddChild(item);

        return item;
    }
    #endregion
}




/// <summary>
/// One row in the hidden item list. It keeps the item id, its display index and the callback that
/// clicks report to.
/// </summary>
public class WuPinItem : GComponent
{
    #region 成员
    public int itemId { get; private set; }
    private int _showIndex;
    private GTextField m_name;
    private Controller m_selectCtrl, m_starCtrl;
    private con_wupin_star _stars;
    private System.Action<WuPinItem> _selectListener;
    #endregion
    #region FGUI实现
    public override void ConstructFromXML(XML cxml)
    {
        base.ConstructFromXML(cxml);
        m_name = GetChild("font_wupin_name") as GTextField;
        m_selectCtrl = GetController("c1");
        // The row's own c1 controller drives the selected look, and the c1 controller of the star
        // child shows the quality.
        m_starCtrl = GetChild("wupin_star").asCom.GetController("c1");
        _stars = GetChild("wupin_star") as torvatra.B_Wupin.con_wupin_star;
        onClick.Add(OnItemClick);
    }
    #endregion
    #region 成员函数
    /// <summary>
    /// Fills the row, for example "007 Name". Quality 3 selects star page 2. Name and stars turn
    /// grey when the account's list for the item's scene_id lacks this id, and white when it has
    /// it.
    /// </summary>
    public void SetItem(int p_id , int p_showIndex, System.Action<WuPinItem>p_listener)
    {
        itemId = p_id;
        _showIndex = p_showIndex;
        _selectListener = p_listener;

        hide_item item = ConfigManager.hideItemManager.GetItemById(p_id);
        m_name.text = _showIndex.ToString("000") + " " + item.hide_name;
        m_starCtrl.selectedIndex = item.hide_quality - 1;
        if (!Singleton<AccountSystem>.Instance.hideItemList[item.scene_id].Contains(itemId))
        {
            m_name.color = Color.gray;
        }
        else
        {
            m_name.color = Color.white;
        }

        _stars.m_wupin_star_01.color = m_name.color;
        _stars.m_wupin_star_02.color = m_name.color;
        _stars.m_wupin_star_03.color = m_name.color;
        _stars.m_wupin_star_04.color = m_name.color;
        _stars.m_wupin_star_05.color = m_name.color;
    }

    /// <summary>
    /// Selecting reruns SetItem so the colour follows the current ownership; deselecting only
    /// changes the controller page.
    /// </summary>
    public void SetSelect(bool select)
    {
        if (select)
        {
            m_selectCtrl.selectedIndex = 1;
            SetItem(itemId, _showIndex, _selectListener);
        }
        else
        {
            m_selectCtrl.selectedIndex = 0;
        }
    }
    #endregion
    #region Event
    private void OnItemClick(EventContext context)
    {
        AudioBuilder.Instance.Build("Sound_button_01");
        // The listener is whatever SetItem received; in ViewGoods that is OnSelectItemCallback.
        if (_selectListener != null)
        {
            _selectListener(this);
        }
    }
    #endregion
}

/// <summary>
/// One box row. A click passes its item config, not the row, to the listener given in SetItem.
/// </summary>
public class BoxItem : GComponent
{
    #region 成员
    private GLoader m_box;
    private GTextField m_name;
    private GTextField _count;
    private System.Action<item> _selectListener;
    private item _item;
    #endregion
    #region FGUI接口
    public override void ConstructFromXML(XML cxml)
    {
        base.ConstructFromXML(cxml);
        m_name = this.GetChild("font_heroname").asTextField;
        m_box = this.GetChild("zzq_box").asLoader;
        _count = this.GetChild("font_bx_01").asTextField;
        onClick.Add(OnItemClick);
    }
    #endregion
    #region Event
    private void OnItemClick(EventContext context)
    {
        if (_selectListener != null)
        {
            _selectListener(_item);
        }
    }
    #endregion
    #region 数据层接口
    /// <summary>
    /// The icon comes from the item manager's icon name in the C_kabao package. A count of 0 or
    /// less leaves the count text empty, which is how buy rows that pass 0 show no count.
    /// </summary>
    public void SetItem(item p_item, int p_count, System.Action<item> p_listener)
    {
        _item = p_item;
        _selectListener = p_listener;

        m_box.url = UIPackage.GetItemURL("C_kabao", ConfigManager.itemManager.GetItemIco(p_item.item_id, false));
        m_name.text = p_item.item_name;
        _count.text = "x" + p_count;
        if (p_count <= 0)
        {
            _count.text = string.Empty;
        }
    }
    #endregion
}



public class Kabao2PanelController : BasePanelManager
{
    #region 成员
    private torvatra.C_kabao.con_kabao_main2 m_kabao;
    #endregion
    #region BasePanelManager接口
    protected override PackageDat package
    {
        get
        {
            return new PackageDat(
                "C_kabao",
                "kabao_main2",
                new string[] { "UI/C_kabao" });
        }
    }

    /// <summary>
    /// Only binds the panel's view; no events or data are wired here.
    /// </summary>
    protected override void ViewInit()
    {
        m_kabao = m_mainView.ui as torvatra.C_kabao.con_kabao_main2;
    }
    #endregion
}

public class ViewLottery : BasePanelManager
{
    #region 成员
    /// <summary>
    /// Set to the panel instance in ViewInit.
    /// </summary>
    public static ViewLottery Instance;
    /// <summary>
    /// Four price slots in display order, written by OnSelectBoxBuyCallback from the selected box's
    /// shop entries.
    /// </summary>
    private List<BoxPriceUI> _boxsBuy = new List<BoxPriceUI>();
    private item _itemOfOpen;
    private torvatra.C_kabao.con_kabao_main m_kabao;
    #endregion
    #region BasePanelManager接口
    protected override PackageDat package
    {
        get
        {
            return new PackageDat(
                "C_kabao",
                "kabao_main",
                new string[] { "UI/C_kabao", "UI/Common", "UI/Main" });
        }
    }

    protected override void ExtendInit()
    {
        UIObjectFactory.SetPackageItemExtension(UIPackage.GetItemURL("C_kabao", "kabao_box"), typeof(BoxItem));
    }

    protected override void ViewInit()
    {
        Instance = this;
        m_kabao = m_mainView.ui as torvatra.C_kabao.con_kabao_main;
        m_kabao.m_common_back_button.onClick.Add(OnBackClick);
        m_kabao.m_common_button_10.onClick.Add(BtOpenCallback);

        // BoxPriceUI is a struct, but its fields are widget references, so copies in _boxsBuy
        // still point at the same widgets.
        BoxPriceUI boxPrice1 = new BoxPriceUI();
        BoxPriceUI boxPrice2 = new BoxPriceUI();
        BoxPriceUI boxPrice3 = new BoxPriceUI();
        BoxPriceUI boxPrice4 = new BoxPriceUI();

        boxPrice1.boxCount = m_kabao.m_font_bx_01;
        boxPrice2.boxCount = m_kabao.m_font_bx_02;
        boxPrice3.boxCount = m_kabao.m_font_bx_03;
        boxPrice4.boxCount = m_kabao.m_font_bx_04;

        boxPrice1.buy = m_kabao.m_common_button_16_1;
        boxPrice2.buy = m_kabao.m_common_button_16_2;
        boxPrice3.buy = m_kabao.m_common_button_16_3;
        boxPrice4.buy = m_kabao.m_common_button_16_4;
        boxPrice1.buy.onClick.Add(BtBuyCallback);
        boxPrice2.buy.onClick.Add(BtBuyCallback);
        boxPrice3.buy.onClick.Add(BtBuyCallback);
        boxPrice4.buy.onClick.Add(BtBuyCallback);

        // The buy buttons are cast to con_common_button_16 to reach their currency icon and price
        // text.
        boxPrice1.currencyIcoLoader = (boxPrice1.buy as torvatra.Common.con_common_button_16).m_zzq_money;
        boxPrice2.currencyIcoLoader = (boxPrice2.buy as torvatra.Common.con_common_button_16).m_zzq_money;
        boxPrice3.currencyIcoLoader = (boxPrice3.buy as torvatra.Common.con_common_button_16).m_zzq_money;
        boxPrice4.currencyIcoLoader = (boxPrice4.buy as torvatra.Common.con_common_button_16).m_zzq_money;

        boxPrice1.price = (boxPrice1.buy as torvatra.Common.con_common_button_16).m_font_xuanze;
        boxPrice2.price = (boxPrice2.buy as torvatra.Common.con_common_button_16).m_font_xuanze;
        boxPrice3.price = (boxPrice3.buy as torvatra.Common.con_common_button_16).m_font_xuanze;
        boxPrice4.price = (boxPrice4.buy as torvatra.Common.con_common_button_16).m_font_xuanze;

        _boxsBuy.Add(boxPrice1);
        _boxsBuy.Add(boxPrice2);
        _boxsBuy.Add(boxPrice3);
        _boxsBuy.Add(boxPrice4);

        RefreshBoxBuy();

        AccountSystem.boxGetListener.AddListener(OnBoxGetCallback);
        // Called once directly so the owned list is filled before any box event arrives.
        OnBoxGetCallback();

        m_kabao.m_kabao_button_bgxkq.onClick.Add(BtToggleCallback);
        m_kabao.m_kabao_button_bxgm.onClick.Add(BtToggleCallback);

        PlayOpenPanelAni(0);
    }

    protected override void Close()
    {
        AccountSystem.boxGetListener.RemoveListener(OnBoxGetCallback);
    }
    #endregion
    #region Event
    /// <summary>
    /// Both toggle buttons only play a click sound here.
    /// </summary>
    private void BtToggleCallback()
    {
        AudioBuilder.Instance.Build("Sound_button_01");
    }
    #endregion
    #region 展示
    /// <summary>
    /// Page 1 of the toggle marks that the account owns any box. The owned list is rebuilt with the
    /// first box selected, and with no boxes the count is cleared and the open button hidden.
    /// </summary>
    private void OnBoxGetCallback()
    {
        m_kabao.m_kabao_button_bgxkq.m_c1.selectedIndex = Singleton<AccountSystem>.Instance.boxList.Count > 0 ? 1 : 0;

        GObject[] itemCops = m_kabao.m_list_boxOpen.GetChildren();
        foreach (GObject item in itemCops)
        {
            item.Dispose();
        }

        List<int> keys = new List<int>(Singleton<AccountSystem>.Instance.boxList.Keys);
        for (int i = 0; i < keys.Count; i++)
        {
            AddItemOpen(ConfigManager.itemManager.GetItem(keys[i]));
            if (i == 0)
            {
                OnSelectBoxOpenCallback(ConfigManager.itemManager.GetItem(keys[i]));
            }
        }
        if (keys.Count <= 0)
        {
            m_kabao.m_font_bx_05.text = string.Empty;
            m_kabao.m_common_button_10.visible = false;
        }

    }
    /// <summary>
    /// Rebuilds the shop box rows from the item manager and selects the first one, filling the
    /// price slots.
    /// </summary>
    private void RefreshBoxBuy()
    {
        GObject[] itemCops = m_kabao.m_list_box.GetChildren();
        foreach (GObject item in itemCops)
        {
            item.Dispose();
        }


        for (int i = 0; i < ConfigManager.itemManager.GetShopBoxItems().Count; i++)
        {
            AddItemBuy(ConfigManager.itemManager.GetShopBoxItems()[i]);
            if (i == 0)
            {
                OnSelectBoxBuyCallback(ConfigManager.itemManager.GetShopBoxItems()[i]);
            }
        }
    }

    #endregion

    #region  数据 展示
    private void OnSelectBoxBuyCallback(item p_item)
    {
        AudioBuilder.Instance.Build("Sound_button_01");

        // Shop entries are keyed by the item id as a string.
        List<shop> shopOfBox = ConfigManager.shopManager.shopOfItemId[p_item.item_id.ToString()];

        m_kabao.m_kabao.m_loader.url = UIPackage.GetItemURL("C_kabao", ConfigManager.itemManager.GetItemIco(p_item.item_id, false));

        // Each shop entry needs a slot, so a box may have at most four entries. Slots beyond the
        // entry count keep their earlier values.
        for (int i = 0; i < shopOfBox.Count; i++)
        {
            _boxsBuy[i].boxCount.text = "x" + shopOfBox[i].goods_num;
            // The goods id is stored as the button name, and BtBuyCallback parses it back.
            _boxsBuy[i].buy.gameObjectName = shopOfBox[i].goods_id.ToString();
            _boxsBuy[i].currencyIcoLoader.url = UIPackage.GetItemURL("Common", ConfigManager.itemManager.GetItemIco(shopOfBox[i].resourcetype, false));
            _boxsBuy[i].price.text = shopOfBox[i].goods_price.ToString();
        }
    }

    /// <summary>
    /// Remembers the box for the open button and shows how many the account holds.
    /// </summary>
    private void OnSelectBoxOpenCallback(item p_item)
    {
        AudioBuilder.Instance.Build("Sound_button_01");
        _itemOfOpen = p_item;
        m_kabao.m_font_bx_05.text = "x" + Singleton<AccountSystem>.Instance.boxList[p_item.item_id];
        m_kabao.m_common_button_10.visible = true;
    }
    #endregion

    #region Event

    private void OnBackClick(EventContext context)
    {
        AudioBuilder.Instance.Build("Sound_button_02");
        PlayClosePanelAniBack(null, 0);
        BindAll.mainViewAnimation.SendEvent();
    }
    /// <summary>
    /// Stops when the resource check fails. Resource types 101 and 102 each get their own analytics
    /// call before the purchase request.
    /// </summary>
    private void BtBuyCallback(EventContext p_context)
    {
        AudioBuilder.Instance.Build("Sound_button_01");
        int shopId = int.Parse((p_context.sender as GObject).gameObjectName);
        if (PromptManager.Instance.LackOfResourceNumber(ConfigManager.shopManager.dic[shopId].resourcetype, ConfigManager.shopManager.dic[shopId].goods_price))
        {
            return;
        }
        if (ConfigManager.shopManager.dic[shopId].resourcetype == 101)
        {
            TalkingDataManager.Instance.playerOnPurchase($"购买宝箱{ConfigManager.shopManager.dic[shopId].goods_name}", 1, ConfigManager.shopManager.dic[shopId].goods_price);
        }
        else if (ConfigManager.shopManager.dic[shopId].resourcetype == 102)
        {
            TalkingDataManager.Instance.playerOnUse($"花费金币购买宝箱{ConfigManager.shopManager.dic[shopId].goods_name}", 1);
        }
        Singleton<ServerConnection>.Instance.BuyInStores(shopId);
    }
    /// <summary>
    /// Registers a prompt with an empty callback, then asks the server to use one unit of the
    /// selected box.
    /// </summary>
    private void BtOpenCallback(EventContext p_context)
    {
        AudioBuilder.Instance.Build("Sound_button_01");
        Debug.Log("_itemOfOpen:" + _itemOfOpen.item_id);
        GetPromptManager.Instance.Add(-999, 0, OnBoxOpenCallback);
        Singleton<ServerConnection>.Instance.UseItem(_itemOfOpen.item_id, 1);
        TalkingDataManager.Instance.playerOnUse("花费金币开启宝箱", 1);
    }
    private void OnBoxOpenCallback()
    {

    }
    #endregion
    #region 添加子项接口
    /// <summary>
    /// Shop rows pass a count of 0, so no count is shown.
    /// </summary>
    private void AddItemBuy(item p_item)
    {
        BoxItem item = UIPackage.CreateObject("C_kabao", "kabao_box") as BoxItem;
        item.SetItem(p_item, 0, OnSelectBoxBuyCallback);
        m_kabao.m_list_box.AddChild(item);
    }
    /// <summary>
    /// Owned rows show the count the account holds for that box.
    /// </summary>
    private void AddItemOpen(item p_item)
    {
        BoxItem item = UIPackage.CreateObject("C_kabao", "kabao_box") as BoxItem;
        item.SetItem(p_item, Singleton<AccountSystem>.Instance.boxList[p_item.item_id], OnSelectBoxOpenCallback);
        m_kabao.m_list_boxOpen.AddChild(item);
    }
    #endregion
    #region 结构
    private struct BoxPriceUI
    {
        public GTextField boxCount;
        public GButton buy;
        public GLoader currencyIcoLoader;
        public GTextField price;
    }
    #endregion
}
