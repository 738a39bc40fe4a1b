/*
 * Lets the player pick a disguise model from three slot-machine reels. ViewInit resets the player
 * pose, closes at once in None or Chase mode, and subscribes to account and refresh listeners. It
 * then fills three looping virtual lists from the current scene's hide items. Lottery draws models
 * and spins the reels; Update scrolls them, and End reveals results after 1.5 seconds. Until End
 * runs, _started makes every click handler return. Choosing a slot sends the model and closes,
 * while locked slots two and three buy an unlock with gold or diamonds.
 */
using System.Collections.Generic;
using torvatra.Labaji;
using UnityEngine;
using FairyGUI;
using Game;
using DG.Tweening;
using torvatra.Game;
using Game.Animators;
using DarkTonic.MasterAudio;

public class ViewSlotsMachine : BasePanelManager
{
    /// <summary>
    /// Set by Lottery and cleared by End; Update scrolls only while it is true.
    /// </summary>
    bool _started;
    bool _scrolladd;

    /// <summary>
    /// At 2000 per second squared from zero, the speed reaches the 3000 cap after 1.5 seconds, the
    /// same delay Lottery gives End.
    /// </summary>
    float _scrollAddSpeed = 2000;
    float _maxScrollSpeed = 3000;
    float _scrollSpeed;

    con_game_ban_lbj _slotsMachine;
    
    protected override PackageDat package
    {
        get { return new PackageDat("Game", "game_ban_lbj", new string[] { "UI/Game", "UI/Labaji" }); }
    }

    protected override void ViewInit()
    {
        IsAddGaryBackground();

        // The local player is moved and rotated to the origin before the reels are shown.
        new MoveCommand(RoomManager.Instance.gamePlayer, Vector3.zero).Execute();
        new RotateCommand(RoomManager.Instance.gamePlayer, Vector3.zero).Execute();
        
        // In these modes there is nothing to pick, so the panel closes and none of the listeners
        // below are added.
        if (RoomDatRecorder.Instance.gameModel == GameModel.None || RoomDatRecorder.Instance.gameModel == GameModel.Chase)
        {
            OnClosePanel();
            return;
        }

        RoomManager.Instance.teamSlotsMachineShow = true;

        _slotsMachine = (con_game_ban_lbj)m_mainView.ui;
        AccountSystem.slotsMachinePosListener.AddListener(OnSlotsMachinePosCallback, true);
        AccountSystem.goldCoinListener.AddListener(OnAccountCallback, true);
        AccountSystem.diamondListener.AddListener(OnAccountCallback, true);

        m_mainView.SetSortingOrder(Singleton<GameUIPanelController>.Instance.sortingOrder + 5);

        // With no hide-item entries, the lists, Lottery and the refresh listener are skipped, so
        // the reels never spin.
        if (Singleton<AccountSystem>.Instance.hideItemList.Count <= 0) return;

        // Each reel's item count equals the number of hide items for the room's scene. The render
        // callbacks draw random entries from that set.
        _slotsMachine.m_game_ban_lbj_1.m_list01.SetVirtualAndLoop();
        _slotsMachine.m_game_ban_lbj_1.m_list01.itemRenderer = RenderListItem_01;
        _slotsMachine.m_game_ban_lbj_1.m_list01.numItems = Singleton<AccountSystem>.Instance.hideItemList[ConfigManager.scenelManager.dic[RoomManager.Instance.roomType].scene_id].Count;

        _slotsMachine.m_game_ban_lbj_2.m_list01.SetVirtualAndLoop();
        _slotsMachine.m_game_ban_lbj_2.m_list01.itemRenderer = RenderListItem_02;
        _slotsMachine.m_game_ban_lbj_2.m_list01.numItems = Singleton<AccountSystem>.Instance.hideItemList[ConfigManager.scenelManager.dic[RoomManager.Instance.roomType].scene_id].Count;

        _slotsMachine.m_game_ban_lbj_3.m_list01.SetVirtualAndLoop();
        _slotsMachine.m_game_ban_lbj_3.m_list01.itemRenderer = RenderListItem_03;
        _slotsMachine.m_game_ban_lbj_3.m_list01.numItems = Singleton<AccountSystem>.Instance.hideItemList[ConfigManager.scenelManager.dic[RoomManager.Instance.roomType].scene_id].Count;
        
        Lottery();

        RoomManager.slotsMachineRefreshListener.AddListener(OnSlotsMachineRefreshCallback, true);
    }
    
    void SetProperty(int p_index, con_game_ban_lbj_1 p_view)
    {
        // Reads the model id at p_index of RoomManager.Instance.selectModels, not the list drawn
        // in Lottery.
        hide_item hideItemMes = ConfigManager.hideItemManager.GetItemById(RoomManager.Instance.selectModels[p_index]);

        p_view.m_font_ms_01.text = (hideItemMes.hide_hp / ConfigManager.seek_listManager.hpLerp).ToString();
        // Example: speed 9, speedsMin 5 and speedLerp_goods 2 give (9 - 5) / 2 = 2 shown.
        p_view.m_font_ms_01_2.text = ((int)((hideItemMes.hide_speed - ConfigManager.seek_listManager.speedsMin)/ConfigManager.seek_listManager.speedLerp_goods)).ToString();
    
        for (int i = 0; i < p_view.m_list_star.numChildren; i++)
        {
            // The first hide_quality stars are shown; quality 3 lights children 0, 1 and 2.
            p_view.m_list_star.GetChildAt(i).visible = i < hideItemMes.hide_quality ? true : false;
        }
    }

    void Lottery()
    {
        // Only the first three entries are used, one per reel, for the icons revealed by End.
        List<int> q_hideItemList = RoomManager.Instance.RandomHideItems();

        (_slotsMachine.m_game_ban_lbj_1.m_labaji_main_01 as con_labaji_main).m_zzq_labaji.url = UIPackage.GetItemURL("Labaji", q_hideItemList[0].ToString());
        (_slotsMachine.m_game_ban_lbj_2.m_labaji_main_01 as con_labaji_main).m_zzq_labaji.url = UIPackage.GetItemURL("Labaji", q_hideItemList[1].ToString());
        (_slotsMachine.m_game_ban_lbj_3.m_labaji_main_01 as con_labaji_main).m_zzq_labaji.url = UIPackage.GetItemURL("Labaji", q_hideItemList[2].ToString());

        SetProperty(0, _slotsMachine.m_game_ban_lbj_1);
        SetProperty(1, _slotsMachine.m_game_ban_lbj_2);
        SetProperty(2, _slotsMachine.m_game_ban_lbj_3);

        // Each reel's c2 is set to 0 here, and End switches it to 1.
        _slotsMachine.m_game_ban_lbj_1.m_c2.selectedIndex = 0;
        _slotsMachine.m_game_ban_lbj_2.m_c2.selectedIndex = 0;
        _slotsMachine.m_game_ban_lbj_3.m_c2.selectedIndex = 0;
        
        _slotsMachine.m_game_ban_lbj_1.onClick.Add(BtItem01Callback);
        _slotsMachine.m_game_ban_lbj_2.onClick.Add(BtItem02Callback);
        _slotsMachine.m_game_ban_lbj_3.onClick.Add(BtItem03Callback);

        _slotsMachine.m_btRefresh.onClick.Add(BtRefreshCallback);

        // Final icons stay hidden and the scrolling lists stay visible until End swaps them.
        _slotsMachine.m_game_ban_lbj_1.m_labaji_main_01.visible = false;
        _slotsMachine.m_game_ban_lbj_2.m_labaji_main_01.visible = false;
        _slotsMachine.m_game_ban_lbj_3.m_labaji_main_01.visible = false;

        _slotsMachine.m_game_ban_lbj_1.m_list01.visible = true;
        _slotsMachine.m_game_ban_lbj_2.m_list01.visible = true;
        _slotsMachine.m_game_ban_lbj_3.m_list01.visible = true;

        _slotsMachine.m_pullRod.SetPlaySettings(0, 3);

        _started = true;
        _scrolladd = true;

        // The reel sound object is destroyed after 1.5 seconds, matching the End delay.
        GameObject go = AudioBuilder.Instance.Build("Sound_ui_12");
        GameObject.Destroy(go, 1.5f);

        InvokeFunc(End, 1.5f);
    }

    protected override void Close()
    {
        // Removes the four listeners that ViewInit adds.
        AccountSystem.slotsMachinePosListener.RemoveListener(OnSlotsMachinePosCallback);
        AccountSystem.goldCoinListener.RemoveListener(OnAccountCallback);
        AccountSystem.diamondListener.RemoveListener(OnAccountCallback);
        RoomManager.slotsMachineRefreshListener.RemoveListener(OnSlotsMachineRefreshCallback);
    }

    void OnAccountCallback()
    {
        // Mirrors the current gold and diamond totals onto the panel labels.
        _slotsMachine.m_font_num_01.text = Singleton<AccountSystem>.Instance.numberOfGold.ToString();
        _slotsMachine.m_font_num_02.text = Singleton<AccountSystem>.Instance.numberOfDiamond.ToString();
    }

    /// <summary>
    /// Updates the refresh button after a refresh count change. In group rooms the cost shows 0.
    /// Otherwise the cost is box_refresh times the next refresh number: with box_refresh 100 and 2
    /// refreshes done, it shows 300. The button is hidden once box_max is reached or gold is below
    /// that cost.
    /// </summary>
    void OnSlotsMachineRefreshCallback()
    {
        if (RoomDatRecorder.Instance.groupsRoom)
        {
            _slotsMachine.m_btRefresh.m_font_num_01.text = "0";
        }
        else
        {
            if (RoomManager.Instance.slotsMachineRefreshTimes >= ConfigManager.constantManager.GetValue("box_max")
            || Singleton<AccountSystem>.Instance.numberOfGold < ConfigManager.constantManager.GetValue("box_refresh") * (RoomManager.Instance.slotsMachineRefreshTimes + 1))
            {
                _slotsMachine.m_btRefresh.visible = false;
            }
            else
            {
                _slotsMachine.m_btRefresh.m_font_num_01.text = (ConfigManager.constantManager.GetValue("box_refresh") * (RoomManager.Instance.slotsMachineRefreshTimes + 1)).ToString();
            }
        }
    }

    void End()
    {
        _started = false;

        _slotsMachine.m_game_ban_lbj_1.m_c2.selectedIndex = 1;
        _slotsMachine.m_game_ban_lbj_2.m_c2.selectedIndex = 1;
        _slotsMachine.m_game_ban_lbj_3.m_c2.selectedIndex = 1;

        // Names come from selectModels indexes 0 to 2, so that list needs at least three entries
        // here.
        _slotsMachine.m_game_ban_lbj_1.m_font_name_01.text = ConfigManager.hideItemManager.GetItemById(RoomManager.Instance.selectModels[0]).hide_name;
        _slotsMachine.m_game_ban_lbj_2.m_font_name_01.text = ConfigManager.hideItemManager.GetItemById(RoomManager.Instance.selectModels[1]).hide_name;
        _slotsMachine.m_game_ban_lbj_3.m_font_name_01.text = ConfigManager.hideItemManager.GetItemById(RoomManager.Instance.selectModels[2]).hide_name;

        _slotsMachine.m_game_ban_lbj_1.m_labaji_main_01.visible = true;
        _slotsMachine.m_game_ban_lbj_2.m_labaji_main_01.visible = true;
        _slotsMachine.m_game_ban_lbj_3.m_labaji_main_01.visible = true;

        _slotsMachine.m_game_ban_lbj_1.m_list01.visible = false;
        _slotsMachine.m_game_ban_lbj_2.m_list01.visible = false;
        _slotsMachine.m_game_ban_lbj_3.m_list01.visible = false;

        _scrolladd = false;
    }

    void RenderListItem_01(int index, GObject item)
    {
        // The row index is replaced by a random one in 0 to numItems - 1, so scrolling rows show
        // random icons rather than a fixed order.
        index = Random.Range(0, _slotsMachine.m_game_ban_lbj_1.m_list01.numItems);

        ((con_labaji_main)item).m_zzq_labaji.url = UIPackage.GetItemURL("Labaji", Singleton<AccountSystem>.Instance.hideItemList[ConfigManager.scenelManager.dic[RoomManager.Instance.roomType].scene_id][index].ToString());
    }

    void RenderListItem_02(int index, GObject item)
    {
        index = Random.Range(0, _slotsMachine.m_game_ban_lbj_2.m_list01.numItems);

        ((con_labaji_main)item).m_zzq_labaji.url = UIPackage.GetItemURL("Labaji", Singleton<AccountSystem>.Instance.hideItemList[ConfigManager.scenelManager.dic[RoomManager.Instance.roomType].scene_id][index].ToString());
    }

    void RenderListItem_03(int index, GObject item)
    {
        index = Random.Range(0, _slotsMachine.m_game_ban_lbj_3.m_list01.numItems);
        
        ((con_labaji_main)item).m_zzq_labaji.url = UIPackage.GetItemURL("Labaji", Singleton<AccountSystem>.Instance.hideItemList[ConfigManager.scenelManager.dic[RoomManager.Instance.roomType].scene_id][index].ToString());
    }
    
    void OnSlotsMachinePosCallback()
    {
        // Without item 9003000, the second reel switches c1 to 3 and shows the price of shop entry
        // 4004. Owning the item sets c1 to 0, which BtItem02Callback treats as selectable.
        if (!Singleton<AccountSystem>.Instance.itemList.ContainsKey(9003000))
        {
            _slotsMachine.m_game_ban_lbj_2.m_c1.selectedIndex = 3;
            _slotsMachine.m_game_ban_lbj_2.m_font_dj_03.text = ConfigManager.shopManager.dic[4004].goods_price.ToString();
        }
        else
        {
            _slotsMachine.m_game_ban_lbj_2.m_c1.selectedIndex = 0;
        }

        // The third reel works the same way with item 9003001, c1 index 2 and shop entry 4002.
        if (!Singleton<AccountSystem>.Instance.itemList.ContainsKey(9003001))
        {
            _slotsMachine.m_game_ban_lbj_3.m_c1.selectedIndex = 2;
            _slotsMachine.m_game_ban_lbj_3.m_font_dj_03.text = ConfigManager.shopManager.dic[4002].goods_price.ToString();
        }
        else
        {
            _slotsMachine.m_game_ban_lbj_3.m_c1.selectedIndex = 0;
        }
    }

    void Update()
    {
        if (!_started)
        {
            return;
        }

        // The speed grows each frame until it reaches _maxScrollSpeed, and all three lists then
        // advance by speed times deltaTime.
        if (_scrolladd && _scrollSpeed < _maxScrollSpeed)
        {
            _scrollSpeed += _scrollAddSpeed * Time.deltaTime;
        }
        else if (!_scrolladd && _scrollSpeed > 0)
        {
            _scrollSpeed -= _scrollAddSpeed * Time.deltaTime;
        }

        _slotsMachine.m_game_ban_lbj_1.m_list01.scrollPane.posY += _scrollSpeed * Time.deltaTime;
        _slotsMachine.m_game_ban_lbj_2.m_list01.scrollPane.posY += _scrollSpeed * Time.deltaTime;
        _slotsMachine.m_game_ban_lbj_3.m_list01.scrollPane.posY += _scrollSpeed * Time.deltaTime;
    }

    void SendSelectModel(int p_index)
    {
        //把本地角色放到初始位置
        new MoveCommand(RoomManager.Instance.gamePlayer, Vector3.zero).Execute();
        new RotateCommand(RoomManager.Instance.gamePlayer, Vector3.zero).Execute();
        // The list is copied first because RemoveAt shifts indexes. Example: with [a, b, c],
        // picking 0 while the third slot is locked sends a. The list becomes [b, c], and then c is
        // removed by value, leaving [b].
        int[] showModel = RoomManager.Instance.selectModels.ToArray();

        // The chosen model id is sent before the list is changed.
        Singleton<BehaviorSend>.Instance.SelectModel(RoomManager.Instance.selectModels[p_index]);

        RoomManager.Instance.selectModels.RemoveAt(p_index);

        if (!Singleton<AccountSystem>.Instance.itemList.ContainsKey(9003000))
        {
            RoomManager.Instance.selectModels.Remove(showModel[1]);
        }

        if (!Singleton<AccountSystem>.Instance.itemList.ContainsKey(9003001))
        {
            RoomManager.Instance.selectModels.Remove(showModel[2]);
        }

        // Listeners are told after the pruned selectModels list is final.
        RoomManager.selectModelListener.SendEvent();
    }
    /// <summary>
    /// Picks the first slot without checking _started, so it works even mid-spin.
    /// </summary>
    public void DefalutSelect()
    {
        SendSelectModel(0);
        OnClosePanel();
    }

    void BtItem01Callback(EventContext p_context)
    {
        if (_started) return; 
        SendSelectModel(0);
        OnClosePanel();
    }

    void BtItem02Callback(EventContext p_context)
    {
        if (_started)
        {
            return;
        }

        // Any c1 index other than 0 means OnSlotsMachinePosCallback marked this slot as needing
        // purchase. Gold is checked against the shop 4004 price before the request is sent.
        if (_slotsMachine.m_game_ban_lbj_2.m_c1.selectedIndex != 0)
        {
            //如果钱不够
            if (Singleton<AccountSystem>.Instance.numberOfGold < ConfigManager.shopManager.dic[4004].goods_price)
            {
                PromptManager.Instance.AddPromptWordID_Flash("tip_113");
                return;
            }

            //向服务器请求购买拉霸锁
            Singleton<ServerConnection>.Instance.BuyInStores(4004);
        }
        else
        {
            SendSelectModel(1);
            OnClosePanel();
        }
    }

    void BtItem03Callback(EventContext p_context)
    {
        if (_started)
        {
            return;
        }

        if (_slotsMachine.m_game_ban_lbj_3.m_c1.selectedIndex != 0)
        {
            //如果钱不够
            if (Singleton<AccountSystem>.Instance.numberOfDiamond < ConfigManager.shopManager.dic[4002].goods_price)
            {
                PromptManager.Instance.AddPromptWordID_Flash("tip_75");
                return;
            }

            // The purchase is reported to analytics before the store request is sent.
            TalkingDataManager.Instance.playerOnPurchase("拉霸机第三个格子", 1, ConfigManager.shopManager.dic[4002].goods_price);
           
            //向服务器请求购买拉霸锁
            Singleton<ServerConnection>.Instance.BuyInStores(4002);
        }
        else
        {
            SendSelectModel(2);
            OnClosePanel();
        }
    }

    void BtRefreshCallback()
    {
        if (_started)
        {
            return;
        }

        // Gold use is reported only outside group rooms, where OnSlotsMachineRefreshCallback shows
        // a real cost.
        if (!RoomDatRecorder.Instance.groupsRoom)
        {
            TalkingDataManager.Instance.playerOnUse("花费金币刷新拉霸机", 1);
        }

        Singleton<ServerConnection>.Instance.SlotsMachineRefresh();

        // The reels are drawn again locally right after the request, without waiting for a server
        // reply.
        Lottery();
    }
}
