/*
 * Runs the hero screen: a scrolling list built from the seek_list config, a rotatable 3D model,
 * stat bars, and a button area whose m_c1 state depends on how the hero is unlocked. ViewInit
 * creates one HeroItem per config row, scrolls to the role in use, shows that role, and subscribes
 * to AccountSystem's role-get and role-use listeners. SetInfo stores the shown hero in _seek, and
 * every button and listener callback reads it. Swipes over the touch area rotate the model until
 * the touch ends. Close clears the items and disposes the render image.
 */
using UnityEngine;
using FairyGUI;
using DG.Tweening;
using torvatra.A_Hero;

public class ViewHero : BasePanelManager
{
    private con_hero_main _view;
    private RenderImage _renderImage;

    /// <summary>
    /// Holds one entry per seek_list config row, in config order; Close calls Clear on each.
    /// </summary>
    private HeroItem[] _items;
    /// <summary>
    /// The five star loaders on the root component, which SetInfo fills from left to right.
    /// </summary>
    private GLoader[] _allStar;
    /// <summary>
    /// The hero currently shown; only SetInfo sets it, and it is read by every button and listener
    /// callback.
    /// </summary>
    private seek_list _seek;
    private SwipeGesture _swipeGesture;

    protected override PackageDat package
    {
        get
        {
            return new PackageDat("A_Hero", "hero_main", new string[] { "UI/A_Hero", "UI/Common", "UI/Main" });
        }
    }

    protected override void ViewInit()
    {
        _view = (con_hero_main)m_mainUI;
        _view.m_common_back_button.onClick.Add(OnBackClick);
        _view.m_hero_ban_03.m_hero_button_jt_01.onClick.Add(BtArrowLeftCallback);
        _view.m_hero_ban_03.m_hero_button_jt_02.onClick.Add(BtArrowRightCallback);
        _items = new HeroItem[ConfigManager.seek_listManager.datas.Count];
        _allStar = new GLoader[]{_view.m_zzq_star_01,_view.m_zzq_star_02,_view.m_zzq_star_03,
        _view.m_zzq_star_04,_view.m_zzq_star_05};
        // Renders the hero model into the m_showModel graph; it is disposed at the end of Close.
        _renderImage = new RenderImage(_view.m_showModel.asGraph);
        _view.m_hero_ban_03.m_list_hero.RemoveChildren(0, _view.m_hero_ban_03.m_list_hero.numChildren, true);
        for (int i = 0; i < ConfigManager.seek_listManager.datas.Count; i++)
        {
            con_hero_ban_02 ui = UIPackage.CreateObject("A_Hero", "hero_ban_02") as con_hero_ban_02;
            _items[i] = new HeroItem(this, ui);
            _items[i].Set(ConfigManager.seek_listManager.datas[i]);
            _view.m_hero_ban_03.m_list_hero.AddChild(ui);

            // Scrolls to the item whose seek_id matches the role in use, so the list opens on the
            // current hero.
            if (Singleton<AccountSystem>.Instance.useOfRole == ConfigManager.seek_listManager.datas[i].seek_id)
            {
                _view.m_hero_ban_03.m_list_hero.ScrollToView(i);
            }
        }
        // Shows the role in use when the panel opens; the dic lookup needs that id to exist in the
        // config.
        SetInfo(ConfigManager.seek_listManager.dic[Singleton<AccountSystem>.Instance.useOfRole]);
        AccountSystem.roleGetListener.AddListener(OnRoleGetCallback, false);
        AccountSystem.roleUseListener.AddListener(OnRoleUseCallback, false);


        _swipeGesture = new SwipeGesture(_view.m_touchmodel);
        _swipeGesture.onMove.Add(OnSwipeMove);
        PlayOpenPanelAni(0);
    }

    protected override void Close()
    {
        for (int i = 0; i < _items.Length; i++)
        {
            _items[i].Clear();
        }
        base.Close();
        // The render image is disposed only after base.Close has run.
        _renderImage.Dispose();
    }

    protected void OnSwipeMove(EventContext context)
    {
        SwipeGesture gesture = (SwipeGesture)context.sender;
        Vector3 screenMovement;
        screenMovement = new Vector3();
        // The horizontal drag goes into y and the vertical drag into x, and only y is tested. For
        // example, delta.x of -12.4 rounds to -12, passes the threshold of 5 and, being negative,
        // calls __clickRight, which rotates by 7.
        screenMovement.y = Mathf.Round(gesture.delta.x);
        screenMovement.x = Mathf.Round(gesture.delta.y);

        // Movement under 5 in either direction is ignored, so small jitters do not spin the model.
        if (Mathf.Abs(screenMovement.y) < 5)
        {
            return;
        }

        if (screenMovement.y < 0)
        {
            // right
            __clickRight();
        }
        else
        {
            //left
            __clickLeft();
        }
    }
    private void __clickLeft()
    {
        _renderImage.StartRotate(-7f);
        // Rotation continues until the touch ends; __touchEnd then stops it and removes itself
        // from onTouchEnd.
        Stage.inst.onTouchEnd.Add(__touchEnd);
    }

    private void __clickRight()
    {
        _renderImage.StartRotate(7f);
        Stage.inst.onTouchEnd.Add(__touchEnd);
    }

    private void __touchEnd()
    {
        _renderImage.StopRotate();
        Stage.inst.onTouchEnd.Remove(__touchEnd);
    }

    private void OnBackClick(EventContext context)
    {
        AudioBuilder.Instance.Build("Sound_button_02", false);
        // The listeners are removed here, before the closing animation plays and the main view's
        // animation event is sent.
        AccountSystem.roleGetListener.RemoveListener(OnRoleGetCallback);
        AccountSystem.roleUseListener.RemoveListener(OnRoleUseCallback);
        PlayClosePanelAniBack(null, 0);
        BindAll.mainViewAnimation.SendEvent();
    }

    private void OnRoleGetCallback()
    {
        // When a hero is obtained, the shown hero is also sent to the server as the role in use.
        Singleton<ServerConnection>.Instance.SetRoleUse(_seek.seek_id);
    }
    #region 人物向左按钮
    private void BtArrowLeftCallback()
    {
        _view.m_hero_ban_03.m_list_hero.scrollPane.ScrollLeft(10, true);
    }
    #endregion

    #region 人物向右按钮
    private void BtArrowRightCallback()
    {
        _view.m_hero_ban_03.m_list_hero.scrollPane.ScrollRight(10, true);
    }
    #endregion

    private void OnRoleUseCallback()
    {
        // Recomputes the shown hero's button state after the role in use changes.
        RefreshState(_seek);
    }

    private void RefreshState(seek_list p_seek)
    {
        // An owned hero, or one with unlock_type 0, counts as available: state 0 when it is the
        // role in use, state 2 otherwise.
        if (Singleton<AccountSystem>.Instance.roleList.Contains(p_seek.seek_id) || p_seek.unlock_type == 0)
        {
            if (Singleton<AccountSystem>.Instance.useOfRole == p_seek.seek_id)
            {
                _view.m_hero_ban_01.m_c1.selectedIndex = 0;
            }
            else
            {
                _view.m_hero_ban_01.m_c1.selectedIndex = 2;
            }
        }
        else
        {
            // A locked hero picks its state by unlock_type. Types 2, 3 and 7 all use state 1 and
            // differ only in the price icon. An unlock_type outside 1 to 7 leaves m_c1 unchanged.
            switch (p_seek.unlock_type)
            {
                case 1:
                    _view.m_hero_ban_01.m_c1.selectedIndex = 4;
                    break;
                case 2:
                    _view.m_hero_ban_01.m_c1.selectedIndex = 1;
                    _view.m_hero_ban_01.m_font_iocn.url = UIPackage.GetItemURL("Common", "common_cion_01");
                    _view.m_hero_ban_01.m_font_num_02.text = p_seek.unlock_price.ToString();
                    break;
                case 3:
                    _view.m_hero_ban_01.m_c1.selectedIndex = 1;
                    _view.m_hero_ban_01.m_font_iocn.url = UIPackage.GetItemURL("Common", "common_diamond_01");
                    _view.m_hero_ban_01.m_font_num_02.text = p_seek.unlock_price.ToString();
                    break;
                case 4:
                    _view.m_hero_ban_01.m_c1.selectedIndex = 5;
                    break;
                case 5:
                    _view.m_hero_ban_01.m_c1.selectedIndex = 6;
                    break;
                case 6:
                    // For type 6, unlock_price is compared with the account level. At lv 4 with
                    // unlock_price 10, the panel shows state 8 and the text 10; at lv 10 or above
                    // it shows state 7.
                    if (Singleton<AccountSystem>.Instance.lv < p_seek.unlock_price)
                    {
                        _view.m_hero_ban_01.m_c1.selectedIndex = 8;
                        _view.m_hero_ban_01.m_font_tishi_5.text = p_seek.unlock_price.ToString();
                    }
                    else
                    {
                        _view.m_hero_ban_01.m_c1.selectedIndex = 7;
                    }
                    break;
                case 7:
                    _view.m_hero_ban_01.m_c1.selectedIndex = 1;
                    _view.m_hero_ban_01.m_font_iocn.url = UIPackage.GetItemURL("Common", "common_medal_01");
                    _view.m_hero_ban_01.m_font_num_02.text = p_seek.unlock_price.ToString();
                    break;
            }
        }
    }

    public void SetInfo(seek_list p_seek)
    {
        AudioBuilder.Instance.Build("Sound_button_01", false);
        _seek = p_seek;

        // Loads the model from "Person/" plus seek_model and attaches a CharaterPlayAnimator
        // initialised with this hero.
        _renderImage.LoadModel("Person/" + p_seek.seek_model, 1).AddComponent<CharaterPlayAnimator>().Init(_seek);
        // The same position, a scale of 1.8 and a 180-degree turn on y are applied to every hero
        // shown.
        _renderImage.modelRoot.localPosition = new Vector3(0, -1, 5);
        _renderImage.modelRoot.localScale = new Vector3(1.8f, 1.8f, 1.8f);
        _renderImage.modelRoot.localRotation = Quaternion.Euler(0,180,0);

        _view.m_font_heroname.text = p_seek.seek_name;

        for (int i = 0; i < _allStar.Length; i++)
        {
            // Stars with an index below seek_quality use hero_tb_star and the rest use
            // hero_tb_star_1; quality 3 gives three of the first and two of the second.
            _allStar[i].url = UIPackage.GetItemURL("A_Hero", i < p_seek.seek_quality ? "hero_tb_star" : "hero_tb_star_1");
        }

        // Each stat is divided by a config scale, and speed first has 1.79 subtracted. The bars
        // show the ratio times 10 (times 20 for attack) and the labels its whole part, so a ratio
        // of 4.7 gives a bar of 47 and the label 4.
        float hpLerp = p_seek.seek_hp / ConfigManager.seek_listManager.hpLerp;
        float speedLerp = (p_seek.seek_speed - 1.79f) / ConfigManager.seek_listManager.speedLerp_seek;
        float atkLerp = p_seek.seek_damage / ConfigManager.seek_listManager.atkLerp;
        _view.m_hero_ban_01.m_hero_jdt_01.value = hpLerp * 10;
        _view.m_hero_ban_01.m_hero_jdt_02.value = speedLerp * 10;
        _view.m_hero_ban_01.m_hero_jdt_03.value = atkLerp * 20;
        _view.m_hero_ban_01.m_font_tili_num.text = ((int)hpLerp).ToString();
        _view.m_hero_ban_01.m_font_sudu_num.text = ((int)speedLerp).ToString();
        _view.m_hero_ban_01.m_font_tiaoyue_num.text =((int)atkLerp).ToString();
        // The description is looked up in wordStock under the hero id followed by "_s".
        _view.m_hero_ban_01.m_font_miaoshu.text = ConfigManager.wordStock.GetString(_seek.seek_id + "_s");
        RefreshState(p_seek);

        _view.m_hero_ban_01.m_common_button_18.onClick.Add(BtChooseClick);
        _view.m_hero_ban_01.m_common_button_05.onClick.Add(BtBuyClick);
        _view.m_hero_ban_01.m_common_button_33.onClick.Add(BtGetCallback);
        _view.m_hero_ban_01.m_common_button_17.onClick.Add(BtGoCallback);
    }

    #region 选择按钮
    private void BtChooseClick(EventContext context)
    {
        AudioBuilder.Instance.Build("Sound_button_01", false);
        Singleton<ServerConnection>.Instance.SetRoleUse(_seek.seek_id);
    }
    #endregion

    #region 获取按钮
    private void BtGetCallback()
    {
        AudioBuilder.Instance.Build("Sound_button_01", false);
        // Sends the request straight to the server, without the resource check that BtBuyClick
        // makes first.
        Singleton<ServerConnection>.Instance.BuyItem(_seek.seek_id);
    }
    #endregion

    #region 购买按钮
    private void BtBuyClick(EventContext context)
    {
        AudioBuilder.Instance.Build("Sound_button_01", false);
        // Passes unlock_type as a string together with the price. When this call reports a
        // shortfall, the purchase stops before anything is reported or sent.
        if (PromptManager.Instance.LackOfResourceNumber(_seek.unlock_type.ToString(), _seek.unlock_price))
        {
            return;
        }
        // Type 3 purchases are reported through playerOnPurchase with the price, and type 2
        // through playerOnUse; other types are sent without reporting.
        if (_seek.unlock_type == 3)
        {
            TalkingDataManager.Instance.playerOnPurchase("解锁角色" + _seek.seek_name, 1, _seek.unlock_price);
        }
        else if (_seek.unlock_type == 2)
        {
            TalkingDataManager.Instance.playerOnUse("花费金币解锁角色" + _seek.seek_name, 1);
        }
        Singleton<ServerConnection>.Instance.BuyItem(_seek.seek_id);
    }
    #endregion

    #region 前往按钮
    private void BtGoCallback(EventContext p_context)
    {
        AudioBuilder.Instance.Build("Sound_button_01", false);
        // Opens the lottery panel through CreatePanel.
        CreatePanel<ViewLottery>("UILottery", true);
    }
    #endregion

}
