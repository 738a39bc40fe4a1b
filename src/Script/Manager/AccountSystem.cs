using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// 账号系统
/// </summary>
public class AccountSystem : Singleton<AccountSystem>
{
    /// <summary>金币ID</summary>
    public const int goldID = 102;
    /// <summary>钻石ID</summary>
    public const int diamondId = 101;
    /// <summary>奖牌ID</summary>
    public const int medalId = 104;
    /// <summary>红包ID</summary>
    public const int billId = 105;

    #region 数据
    public bool change_first;
    /// <summary>里程碑数据</summary>
    public Dictionary<int, int> m_achieveData;
    /// <summary>活动数据</summary>
    public ActivityClientData m_activityData = new ActivityClientData();
    /// <summary>邮件数据</summary>
    public MailClientData m_mailData = new MailClientData();

    /// <summary>背包物品-类型ID-拥有个数</summary>
    public Dictionary<int, int> itemList { get; private set; }
    /// <summary>背包宝箱</summary>
    public Dictionary<int, int> boxList { get; private set; }
    /// <summary>可以隐藏物品</summary>
    public Dictionary<int, List<int>> hideItemList { get; private set; }

    /// <summary>玩家拥有的角色-ID</summary>
    public List<int> roleList { get; private set; }
    /// <summary>正在使用的角色-ID</summary>
    public int useOfRole { get; private set; }

    private string _nickName;
    /// <summary>昵称</summary>
    public string nickName
    {
        get { return _nickName; }
        // Every assignment fires nickNameListener, even when the value is unchanged.
        // SetNicknameColor depends on this to refresh name displays.
        private set { _nickName = value; nickNameListener.SendEvent(); }
    }
    /// <summary>UID</summary>
    public long uid { get; set; }
    /// <summary>更改昵称次数</summary>
    public int changeNickNameTimes { get; private set; }
    /// <summary>昵称颜色</summary>
    public int nameColor { get; private set; }
    /// <summary>头像Icon</summary>
    public int headIcon { get; private set; }
    /// <summary>等级</summary>
    public int lv { get; private set; }
    /// <summary>等级备份，活动活动交互变必须</summary>
    public int lastLv { get; set; }
    /// <summary>经验值</summary>
    public int exp { get; private set; }
    /// <summary>背包表情图片资源</summary>
    public Dictionary<int, int> equipFaceList { get; private set; }
    /// <summary>金币</summary>
    public int numberOfGold { get { return itemList.ContainsKey(goldID) ? itemList[goldID] : 0; } }
    /// <summary>钻石</summary>
    public int numberOfDiamond { get { return itemList.ContainsKey(diamondId) ? itemList[diamondId] : 0; } }
    /// <summary>奖牌</summary>
    public int numberOfMedal { get { return itemList.ContainsKey(medalId) ? itemList[medalId] : 0; } }
    /// <summary>红包</summary>
    public int numberOfBill { get { return itemList.ContainsKey(billId) ? itemList[billId] : 0; } }
    /// <summary>玩家自身积分排名数据</summary>
    public PlayerRankDataLocal selfRankDat { get; private set; }
    /// <summary>积分排行榜数据</summary>
    public List<PlayerRankDataLocal> arenaRankDat { get; private set; }
    /// <summary>任务-类型/记录</summary>
    public Dictionary<int, int> taskData { get; private set; }
    /// <summary>新手引导进度</summary>
    public int guideProgress { get; private set; }

    /// <summary>好友-ID/数据</summary>
    public Dictionary<long, GameFriendData> friends { get; private set; }
    /// <summary>好友状态-ID/数据（在线状态，等级，头像）</summary>
    public Dictionary<long, FriendState> friendsState { get; private set; }
    /// <summary>好友申请-ID/数据</summary>
    public Dictionary<long, GameFriendData> friends_apply { get; private set; }
    /// <summary>好友推荐-ID/数据</summary>
    public Dictionary<long, PlayerBaseData> friends_recommend { get; private set; }
    /// <summary>好友聊天-ID/数据</summary>
    public Dictionary<long, FriendChatDatManager> friendChatRecord { get; private set; }
    /// <summary>好友聊天-ID/已读/记录断点</summary>
    public Dictionary<string, string> friendChatReadRecord { get; private set; }
    /// <summary>保存好友聊天读取断点</summary>
    /// <param name="p_uid"></param>
    public void SaveFriendChatReadDat(long p_uid)
    {
        // The read marker is the id of the newest stored message for this friend. With no chat
        // record there is nothing to mark.
        if (!friendChatRecord.ContainsKey(p_uid)) return;

        if (friendChatReadRecord == null) friendChatReadRecord = new Dictionary<string, string>();
        // The key is the own LoginManager.Uid text followed by the friend's uid text. For example,
        // Uid 12 and friend 345 give "12345".
        if (!friendChatReadRecord.ContainsKey(LoginManager.Uid + "" + p_uid)) friendChatReadRecord.Add(LoginManager.Uid + "" + p_uid, string.Empty);
        // The id is stored as text. noReadChat parses it back with long.Parse, so only numeric
        // text may be written here.
        friendChatReadRecord[LoginManager.Uid + "" + p_uid] = friendChatRecord[p_uid].friendChats[friendChatRecord[p_uid].friendChats.Count - 1].id + "";

        // The whole read-marker map is serialized to JSON in the save data and written out
        // immediately, so markers survive a restart.
        GameDataManager.gameData.saveDat.friendChatRead = LitJson.JsonMapper.ToJson(friendChatReadRecord);
        GameDataManager.Instance.Save();
        friendsListener.SendEvent();
    }
    /// <summary>有适应聊天消息未读，全体检查</summary>
    public bool noReadChat()
    {
        if (friendChatRecord != null)
        {
            // The keys are copied to a list before the per-friend checks run.
            List<long> t_keys = new List<long>(friendChatRecord.Keys);
            for (int i = 0; i < t_keys.Count; i++) if (noReadChat(t_keys[i])) return true;
        }
        return false;
    }
    /// <summary>好友聊天消息是否未读</summary>
    public bool noReadChat(long p_uid)
    {
        if (friendChatRecord.ContainsKey(p_uid))
        {
            // A friend with chat messages but no saved marker counts as unread.
            if (!friendChatReadRecord.ContainsKey(LoginManager.Uid + "" + p_uid)) return true;
            // Any mismatch between the marker and the newest message id counts as unread. It is an
            // equality test, not an ordering.
            if (long.Parse(friendChatReadRecord[LoginManager.Uid + "" + p_uid]) !=
                friendChatRecord[p_uid].friendChats[friendChatRecord[p_uid].friendChats.Count - 1].id) return true;
        }
        return false;
    }

    #endregion

    #region Listener
    /// <summary>更改昵称通知</summary>
    public static FreeEventListener nickNameListener = new FreeEventListener();
    /// <summary>金币修改通知</summary>
    public static FreeEventListener goldCoinListener = new FreeEventListener();
    /// <summary>钻石修改通知</summary>
    public static FreeEventListener diamondListener = new FreeEventListener();
    /// <summary>勋章修改通知</summary>
    public static FreeEventListener medalListener = new FreeEventListener();
    /// <summary>红包修改通知</summary>
    public static FreeEventListener billListener = new FreeEventListener();
    /// <summary>等级/经验修改通知</summary>
    public static FreeEventListener lvListener = new FreeEventListener();
    /// <summary>角色使用通知</summary>
    public static FreeEventListener roleUseListener = new FreeEventListener();
    /// <summary>角色获得通知</summary>
    public static FreeEventListener roleGetListener = new FreeEventListener();
    /// <summary>隐藏物品获取</summary>
    public static FreeEventListener hideItemGetListener = new FreeEventListener();
    /// <summary>宝箱收集通知</summary>
    public static FreeEventListener boxGetListener = new FreeEventListener();
    /// <summary>表情通知</summary>
    public static FreeEventListener faceListener = new FreeEventListener();
    /// <summary>表情更换通知</summary>
    public static FreeEventListener faceEquipListener = new FreeEventListener();
    /// <summary>排行榜数据通知</summary>
    public static FreeEventListener arenaRankListener = new FreeEventListener();
    /// <summary>个人排行数据</summary>
    public static FreeEventListener selfRankListener = new FreeEventListener();
    /// <summary>任务数据通知</summary>
    public static FreeEventListener taskListener = new FreeEventListener();
    /// <summary>头像变更通知</summary>
    public static FreeEventListener headIconListener = new FreeEventListener();
    /// <summary>幸运转盘数据改变通知</summary>
    public static FreeEventListener slotsMachinePosListener = new FreeEventListener();
    /// <summary>好友列表数据改动通知</summary>
    public static FreeEventListener friendsListener = new FreeEventListener();
    /// <summary>推荐好友列表改动通知</summary>
    public static FreeEventListener friendsRecommendListener = new FreeEventListener();
    /// <summary>好友聊天记录通知</summary>
    public static FreeEventListener friendChatListener = new FreeEventListener();
    ///修改装扮/红包补贴活动
    public static FreeEventListener ActivityFaceListener = new FreeEventListener();
    public static FreeEventListener ActivityFunctionListener = new FreeEventListener();
    ///首充礼包
    public static FreeEventListener FirstGiftListener = new FreeEventListener();
    /// 里程碑
    public static FreeEventListener AchieveListener = new FreeEventListener();
    /// 兑换码礼包
    public static FreeEventListener ChangeGiftListener = new FreeEventListener();
    /// 邮箱数据
    public static FreeEventListener MailListener = new FreeEventListener();
    /// 进大厅邮箱数据
    public static FreeEventListener EnterGameMailListener = new FreeEventListener();
    #endregion

    #region 接口
    /// <summary>初始化账号数据</summary>
    /// <param name="p_data">账号数据</param>
    public void Init(PlayerData p_data)
    {
        //隐藏物品 默认
        hideItemList = new Dictionary<int, List<int>>();
        // Every scene in the hidden-item config gets a list, even an empty one. Later code indexes
        // hideItemList by scene_id without checking.
        for (int i = 0; i < ConfigManager.hideItemManager.datas.Count; i++)
        {
            if (!hideItemList.ContainsKey(ConfigManager.hideItemManager.datas[i].scene_id))
                hideItemList.Add(ConfigManager.hideItemManager.datas[i].scene_id, new List<int>());

            // unlock_type 0 entries are unlocked by default.
            if (ConfigManager.hideItemManager.datas[i].unlock_type == 0)
            {
                hideItemList[ConfigManager.hideItemManager.datas[i].scene_id].Add(ConfigManager.hideItemManager.datas[i].hide_id);
            }
        }
        //隐藏物品 已经获得 && 符合物品筛选条件
        for (int i = 0; i < p_data.hideItemList.Count; i++)
        {
            // Owned hidden items are appended after the defaults. Their scene list exists because
            // of the loop above.
            hideItemList[ConfigManager.hideItemManager.GetItemById(p_data.hideItemList[i]).scene_id].Add(p_data.hideItemList[i]);
        }

        //背包数据 背包物品记录-类型ID-拥有个数
        boxList = new Dictionary<int, int>();
        // itemList is the same dictionary instance as p_data.itemList, so the default items added
        // below also appear in p_data.
        itemList = p_data.itemList;
        //背包宝箱
        List<int> t_datItemKeys = new List<int>(itemList.Keys);
        for (int i = 0; i < t_datItemKeys.Count; i++)
        {
            item t_item = ConfigManager.itemManager.GetItem(t_datItemKeys[i]);
            // function_type 1 and 8 are box items. Only boxes with a positive count are mirrored
            // into boxList.
            if (t_item.function_type == 1 || t_item.function_type == 8)
            {
                if (itemList[t_datItemKeys[i]] > 0)
                    boxList.Add(t_datItemKeys[i], itemList[t_datItemKeys[i]]);
            }
        }
        //称号 和 头像框 默认
        for (int i = 0; i < ConfigManager.itemManager.GetNameColorItems().Count; i++)
        {
            // item_parameter "-1" marks a name-colour or frame item that every player owns. It is
            // added with count 1 only if the save lacks it.
            if (ConfigManager.itemManager.GetNameColorItems()[i].item_parameter == "-1" &&
                !itemList.ContainsKey(ConfigManager.itemManager.GetNameColorItems()[i].item_id))
                itemList.Add(ConfigManager.itemManager.GetNameColorItems()[i].item_id, 1);
        }
        //表情数据 默认
        for (int i = 0; i < ConfigManager.itemManager.GetFace().Count; i++)
        {
            if (ConfigManager.itemManager.GetFace()[i].item_parameter == "-1" &&
                !itemList.ContainsKey(ConfigManager.itemManager.GetFace()[i].item_id))
                itemList.Add(ConfigManager.itemManager.GetFace()[i].item_id, 1);
        }

        //角色 数据
        roleList = p_data.roleList;
        //seek_list默认解锁角色
        for (int i = 0; i < ConfigManager.seek_listManager.datas.Count; i++)
        {
            // unlock_type 0 roles are unlocked by default.
            if (ConfigManager.seek_listManager.datas[i].unlock_type == 0)
                roleList.Add(ConfigManager.seek_listManager.datas[i].seek_id);
        }
        //角色 使用角色
        useOfRole = p_data.selrole;

        //账号数据
        nickName = p_data.uname;
        uid = p_data.uid;
        changeNickNameTimes = p_data.changenamecount;
        nameColor = p_data.namecolor;
        //头像
        if (ToolBox.CheckFormation.CheckInt(p_data.head)) headIcon = int.Parse(p_data.head);
        else headIcon = 7000000;
        lv = p_data.lv;
        // lastLv starts equal to lv, so the first SetLvOrExp sees no level jump from stale data.
        lastLv = p_data.lv;
        exp = p_data.exp;
        SetGuideProgress(p_data.guideProgress);
        //表情
        equipFaceList = new Dictionary<int, int>();
        for (int i = 0; i < p_data.equipFaceList.Count; i++)
        {
            // The list index is the face slot, and -1 marks an empty slot. Each equipped slot
            // fires faceEquipListener.
            if (p_data.equipFaceList[i] != -1)
                EquipFace(i, p_data.equipFaceList[i]);
        }

        //特殊游戏数据
        if (ViewCover.Instance)
        { ViewCover.Instance.OnClosePanel(0); BasePanelManager.CreatePanel<ViewMain>("UIMain", true); }
        // While the guide is below step 4, the tutorial runs, with a flag telling it whether the
        // name has already been changed. After the guide, a player who never renamed is sent to
        // nickname creation.
        if (guideProgress < 4)
            TeachManager.Instance.Init(changeNickNameTimes != 0);
        else if (changeNickNameTimes == 0) BasePanelManager.CreatePanel<ViewNickNameCreate>("CreateNickName", true);

        //Talking数据上报
        TalkingDataManager.Instance.initPlayerData(uid.ToString(), nickName, lv, "0");

        // 排行榜默认得到自己积分排行数据
        Singleton<ServerConnection>.Instance.GetRankDataSelf();

        // Friend and chat caches are rebuilt on every Init, so nothing from a previous account
        // remains.
        friends_recommend = new Dictionary<long, PlayerBaseData>();
        friends = new Dictionary<long, GameFriendData>();
        friendsState = new Dictionary<long, FriendState>();
        friends_apply = new Dictionary<long, GameFriendData>();
        friendChatRecord = new Dictionary<long, FriendChatDatManager>();
        friendChatReadRecord = new Dictionary<string, string>();

        // This replaces the empty dictionary above with the read markers loaded from save data.
        friendChatReadRecord = LitJson.JsonMapper.ToObject<Dictionary<string, string>>(GameDataManager.gameData.saveDat.friendChatRead);
        //邮件数据
        m_mailData.m_allMail.Clear();
        // Mail lists are cleared because GetMailData only appends.
        m_mailData.m_rankMail.Clear();
    }

    /// <summary>修改昵称</summary>
    /// <param name="p_name">昵称</param>
	public void SetNickname(string p_name)
    {
        nickName = p_name;
    }

    /// <summary>修改昵称颜色</summary>
    /// <param name="p_colorId">颜色 id</param>
    public void SetNicknameColor(int p_colorId)
    {
        nameColor = p_colorId;
        // Self-assignment goes through the setter to fire nickNameListener after the colour
        // change.
        nickName = nickName;////触发 nickNameListener.SendEvent()
    }

    /// <summary>设置头像</summary>
    /// <param name="p_head"></param>
    public void SetHeadIcon(string p_head)
    {
        Debug.Log("头像改变：" + p_head);
        // int.Parse throws on non-numeric input. Unlike Init, there is no fallback icon here.
        headIcon = int.Parse(p_head);
        headIconListener.SendEvent();
    }

    /// <summary>修改等级及对应的经验值</summary>
    /// <param name="p_lv">经验值等级</param>
    /// <param name="p_exp">当前等级下的经验值</param>
    public void SetLvOrExp(int p_lv, int p_exp)
    {
        // The previous level is kept before overwriting, so listeners can compare lastLv with lv.
        lastLv = lv;
        lv = p_lv;
        exp = p_exp;
        lvListener.SendEvent();
    }

    /// <summary>修改使用的角色</summary>
    /// <param name="p_id">角色ID</param>
	public void SetRoleUse(int p_id)
    {
        useOfRole = p_id;
        roleUseListener.SendEvent();
    }

    /// <summary>更换表情</summary>
    /// <param name="p_index">面板栏位</param>
    /// <param name="p_face">表情ID</param>
    public void EquipFace(int p_index, int p_face)
    {
        if (equipFaceList == null) equipFaceList = new Dictionary<int, int>();
        if (equipFaceList.ContainsKey(p_index)) equipFaceList[p_index] = p_face;
        else equipFaceList.Add(p_index, p_face);

        faceEquipListener.SendEvent();
    }

    /// <summary>更新排行榜自己的积分排行数据</summary>
	public void SetArenaDat(PlayerRankData p_dat, int p_ranking)
    {
        // Clearing to null fires no selfRankListener event.
        if (p_dat == null)
        {
            selfRankDat = null;
            return;
        }

        selfRankDat = new PlayerRankDataLocal(p_dat, p_ranking);
        selfRankListener.SendEvent();
    }
    /// <summary>更新排行榜积分排行数据</summary>
    public void SetAreanRankDat(List<PlayerRankData> p_dat)
    {
        if (arenaRankDat == null) arenaRankDat = new List<PlayerRankDataLocal>();
        arenaRankDat.Clear();
        for (int i = 0; i < p_dat.Count; i++)
        {
            // Ranking is list position plus one, so p_dat must arrive in rank order.
            arenaRankDat.Add(new PlayerRankDataLocal(p_dat[i], i + 1));
        }
        arenaRankListener.SendEvent();
    }

    /// <summary>更新任务-类型/记录</summary>
    public void SetTaskDat(Dictionary<int, int> p_dat)
    {
        taskData = p_dat;
        taskListener.SendEvent();
    }

    /// <summary>\设置新手引导流程</summary>
    public void SetGuideProgress(int p_progress)
    {
        // No listener fires for guide progress.
        guideProgress = p_progress;
    }

    /// <summary>启用获得道具弹窗提示</summary>
    public void EnableGetPrompt(int p_id, int p_count)
    {
        // p_count is the new total, and only the gain is announced. For example, owning 30 with
        // p_count 50 prompts 20. A decrease or no change prompts nothing.
        if (p_count > (itemList.ContainsKey(p_id) ? itemList[p_id] : 0))
            GetPromptManager.Instance.Add(p_id, p_count - (itemList.ContainsKey(p_id) ? itemList[p_id] : 0), null);
    }

    /// <summary>获得物品/道具</summary>
    /// <param name="p_id">物品ID</param>
    /// <param name="p_count">物品数量</param>
	public void SetItem(int p_id, int p_count)
    {
        // Ignored until Init has built the inventory.
        if (hideItemList == null) return;
        Debug.Log(string.Format("SetItem:ID:{0}, COUNT:{1}", p_id, p_count));
        // Title-draw items (function_type 4) get no prompt outside the lottery view, but they are
        // still stored below.
        if (ConfigManager.itemManager.dic.ContainsKey(p_id) && ConfigManager.itemManager.GetItem(p_id).function_type == 4 &&
            !ViewLottery.Instance) { }//抽称号类型道具暂时不处理
        else
        {
            // The gain prompt shows only in the lobby, where no map model is loaded, and not
            // during an activity lottery.
            if (MapBuilder.Instance.currentMapModel == null)//场景修改成大厅
            {
                //添加领取小横幅
                if (ActivityPanel.Instance == null ||
                    ActivityPanel.Instance.IsActivityLottery == false)
                    EnableGetPrompt(p_id, p_count);
            }
        }

        #region seek_list / hide_item / item
        //解锁的角色
        if (ConfigManager.seek_listManager.dic.ContainsKey(p_id))
        {
            // Role ids are checked first, so an id present in several config tables is treated as
            // a role.
            roleList.Add(p_id);
            roleGetListener.SendEvent();
        }
        //触发 隐藏物品
        else if (ConfigManager.hideItemManager.dic.ContainsKey(p_id))
        {
            // Hidden items are recorded once, and the event fires only on first unlock.
            if (!hideItemList[ConfigManager.hideItemManager.GetItemById(p_id).scene_id].Contains(p_id))
            {
                hideItemList[ConfigManager.hideItemManager.GetItemById(p_id).scene_id].Add(p_id);
                hideItemGetListener.SendEvent();
            }
        }
        //触发 其他道具
        else if (ConfigManager.itemManager.dic.ContainsKey(p_id))
        {
            //物品
            if (itemList.ContainsKey(p_id))
                itemList[p_id] = p_count;
            else
                itemList.Add(p_id, p_count);

            //特殊类型 货币
            if (p_id == goldID) goldCoinListener.SendEvent();
            else if (p_id == diamondId) diamondListener.SendEvent();
            else if (p_id == medalId) medalListener.SendEvent();
            else if (p_id == billId) billListener.SendEvent();
            else if (p_id == 9003001) slotsMachinePosListener.SendEvent();//返回免费转盘
            else if (p_id == 9003000) slotsMachinePosListener.SendEvent();//返回金币转盘

            //修改昵称颜色
            if (ConfigManager.itemManager.GetItem(p_id).function_type == 4)
            {
                // The colour change is sent to the server only while the nickname settings view is
                // open.
                if (ViewNickNameSet.Instance) Singleton<ServerConnection>.Instance.SetNickNameColor(p_id);
            }
            //宝箱
            else if (ConfigManager.itemManager.GetItem(p_id).function_type == 1 || ConfigManager.itemManager.GetItem(p_id).function_type == 8)
            {
                // A known box is removed when its count reaches 0. boxList then matches the filter
                // used in Init.
                if (boxList.ContainsKey(p_id))
                {
                    boxList[p_id] = p_count;
                    if (p_count == 0) boxList.Remove(p_id);
                }
                else
                    boxList.Add(p_id, p_count);
                boxGetListener.SendEvent();
            }
            //表情
            else if (ConfigManager.itemManager.GetItem(p_id).function_type == 5)
                faceListener.SendEvent();
            // Fires for every config item, whatever its type.
            FirstGiftListener.SendEvent();
        }
        #endregion
    }

    /// <summary>设置好友在线状态</summary>
    /// <param name="p_friendStateList">在线状态</param>
    public void SetFriendState(List<FriendState> p_friendStateList)
    {
        for (int i = 0; i < p_friendStateList.Count; i++)
        {
            //好友在线状态
            if (!friendsState.ContainsKey(p_friendStateList[i].id))
                friendsState.Add(p_friendStateList[i].id, p_friendStateList[i]);
            else friendsState[p_friendStateList[i].id] = p_friendStateList[i];
        }
        friendsListener.SendEvent();
    }

    /// <summary>设置好友</summary>
    /// <param name="p_friends">好友数据</param>
    public void SetFriends(List<GameFriendData> p_friends)
    {
        for (int i = 0; i < p_friends.Count; i++)
        {
            //在线好友/好友请求
            if (p_friends[i].state == 1)
            {
                if (!friends.ContainsKey(p_friends[i].id)) friends.Add(p_friends[i].id, p_friends[i]);
                else friends[p_friends[i].id] = p_friends[i];
            }
            else if (p_friends[i].state == 0)
            {
                if (!friends_apply.ContainsKey(p_friends[i].id)) friends_apply.Add(p_friends[i].id, p_friends[i]);
                else friends_apply[p_friends[i].id] = p_friends[i];
            }
        }
        friendsListener.SendEvent();
    }

    /// <summary>移除好友在线/离线状态缓存数据</summary>
    /// <param name="p_id">好友ID</param>
    public void RemoveFriend(long p_id)
    {
        // The id is dropped from both friends and applications.
        if (friends.ContainsKey(p_id)) friends.Remove(p_id);
        if (friends_apply.ContainsKey(p_id)) friends_apply.Remove(p_id);
        friendsListener.SendEvent();
    }

    /// <summary>加入好友</summary>
    /// <param name="p_id"></param>
    public void AddFriend(long p_id)
    {
        // Only a pending application is promoted. The listener fires even when nothing moved.
        if (!friends.ContainsKey(p_id) && friends_apply.ContainsKey(p_id))
        {
            friends.Add(p_id, friends_apply[p_id]);
            friends_apply.Remove(p_id);
        }
        friendsListener.SendEvent();
    }

    /// <summary>设置推荐好友</summary>
    /// <param name="p_friends">推荐好友</param>
    public void SetFriends_recommend(List<PlayerBaseData> p_friends)
    {
        friends_recommend.Clear();
        // Dictionary.Add throws if the list holds the same uid twice.
        for (int i = 0; i < p_friends.Count; i++) friends_recommend.Add(p_friends[i].uid, p_friends[i]);
        friendsRecommendListener.SendEvent();
    }

    /// <summary>移除推荐好友</summary>
    /// <param name="p_uid">好友ID</param>
    public void RemoveRecommendFriend(long p_uid)
    {
        if (friends_recommend.ContainsKey(p_uid)) friends_recommend.Remove(p_uid);
        friendsRecommendListener.SendEvent();
    }

    /// <summary>加入好友聊天记录</summary>
    /// <param name="p_dat"> 消息体</param>
    public void AddFriendChatDat(List<ChatData> p_dat)
    {
        // Iterates from the end, so p_dat[0] is appended last and becomes the newest entry.
        for (int i = p_dat.Count - 1; i >= 0; i--) AddFriendChatDat(p_dat[i]);
    }

    /// <summary>加入好友聊天记录</summary>
    /// <param name="p_dat">消息体</param>
    public void AddFriendChatDat(ChatData p_dat)
    {
        // The key is the other party: the sender, or the receiver when the player sent it.
        long t_key = p_dat.sender;
        if (t_key == LoginManager.Uid) t_key = p_dat.receive;
        if (!friendChatRecord.ContainsKey(t_key)) { friendChatRecord.Add(t_key, new FriendChatDatManager()); }
        friendChatRecord[t_key].friendChats.Add(p_dat);
        // At most 20 messages are kept per friend. The oldest is dropped first.
        if (friendChatRecord[t_key].friendChats.Count > 20) friendChatRecord[t_key].friendChats.RemoveAt(0);
        friendChatListener.SendEvent();
    }
    #endregion

    ///修改装扮红包补贴活动数据
    public void GetActivityData(PlayerActivityData data)
    {
        m_activityData.pad = data;
        ActivityFaceListener.SendEvent();
    }
    public void GetChangeGift(ActivityResp rep)
    {
        m_activityData.errcode = rep.errcode;
        m_activityData.codetype = rep.codetype;
        ChangeGiftListener.SendEvent();
    }
    ///设置修改装扮红包补贴活动
    public void GetActivityData(ActivityResp req)
    {
        m_activityData.type = req.type;
        m_activityData.activityid = req.activityid;
        m_activityData.f = req.f;
        m_activityData.data = req.data;
        m_activityData.rewardlist = req.rewardlist;

        ActivityFunctionListener.SendEvent();
    }

    ///获取里程碑数据
    public void GetAchieveData(PlayerResp req)
    {
        m_achieveData = req.milestoneData;
        AchieveListener.SendEvent();
    }
    ///获取邮件数据
    public void GetMailData(PlayerResp req)
    {
        Debug.Log("==============GetMailData=====================");
        for(int i=0;i<req.mails.Count;i++){
            //普通邮件
            if (req.mails[i].mailType == 0)
            {
                m_mailData.m_allMail.Add(req.mails[i]);
            }
                //排行邮件
            else
            {
                m_mailData.m_rankMail.Add(req.mails[i]);
            }
        }
        EnterGameMailListener.SendEvent();
    }
    public void RemoveMail(long id)
    {
        // Only the first matching id is removed from each list.
        for (int i = 0; i < m_mailData.m_allMail.Count;i++ )
        {
            if (m_mailData.m_allMail[i].id == id)
            {
                m_mailData.m_allMail.RemoveAt(i);
                break;
            }
        }

        for (int i = 0; i < m_mailData.m_rankMail.Count; i++)
        {
            if (m_mailData.m_rankMail[i].id == id)
            {
                m_mailData.m_rankMail.RemoveAt(i);
                break;
            }
        }
        MailListener.SendEvent();
    }
    //领取邮件
    public void GetMailGift(long id)
    {
        for (int i = 0; i < m_mailData.m_allMail.Count; i++)
        {
            if (m_mailData.m_allMail[i].id == id)
            {
                // The claim is marked locally as isget = 1. Rank mails are not searched here.
                m_mailData.m_allMail[i].isget = 1;
                break;
            }
        }
        MailListener.SendEvent();
    }
    //点击领取排行奖励
    public void GetRankMailGift(long id)
    {
        // The claim request is sent before the removal request.
        Singleton<ServerConnection>.Instance.GetMailProp(id);
        Singleton<ServerConnection>.Instance.RemoveMail(id);
    }
    /// <summary>段位/积分计算</summary>
    /// <param name="p_totalStar">传入积分</param>
    /// <return>%段位</return>
	public int ArenaGradCalc(int p_totalStar)
    {
        //每5积分上升一段
        int t_grad = (p_totalStar - 1) / 5;
        //超出记为 最高段位
        if (t_grad > ConfigManager.rank_gameManager.datas.Count - 1) t_grad = ConfigManager.rank_gameManager.datas.Count - 1;
        // The result is clamped to the last rank_game config index.
        return t_grad;
    }

    /// <summary>传入积分，计算比赛场星数</summary>
    /// <param name="p_totalStar">传入积分</param>
    /// <return>段位内星数</return>
    public int ArenaStarCalc(int p_totalStar)
    {
        int t_grad = (p_totalStar - 1) / 5;
        //超出记为 最高段位
        if (t_grad > ConfigManager.rank_gameManager.datas.Count - 1) t_grad = ConfigManager.rank_gameManager.datas.Count - 1;
        // Stars are left over within the grade. For example, 12 gives grade 2 and 2 stars, and 5
        // gives grade 0 and 5 stars. Once the grade is clamped, stars can exceed 5. With 10 config
        // rows, 60 gives grade 9 and 15 stars.
        return p_totalStar - t_grad * 5;
    }
}

#region PlayerRankDataLocal
/// <summary>排行榜数据</summary>
public class PlayerRankDataLocal : PlayerRankData
{
    public PlayerRankDataLocal(PlayerRankData p_dat, int p_ranking)
    {
        uid = p_dat.uid;
        starcount = p_dat.starcount;
        headid = p_dat.headid;
        uname = p_dat.uname;
        lv = p_dat.lv;
        viplv = p_dat.viplv;
        getReward = p_dat.getReward;
        maxgrade = p_dat.maxgrade;
        // Needs the AccountSystem singleton and rank_game config loaded before any instance is
        // built.
        arenaGrad = Singleton<AccountSystem>.Instance.ArenaGradCalc(starcount);
        arenaStar = Singleton<AccountSystem>.Instance.ArenaStarCalc(starcount);
        ranking = p_ranking;
    }
    /// <summary>比赛场段位</summary>
    public int arenaGrad { get; private set; }
    /// <summary>比赛场段位星数</summary>
    public int arenaStar { get; private set; }
    /// <summary>排名</summary>
    public int ranking { get; private set; }

    /// <summary>是否未领取段位奖励</summary>
    public bool haveReward
    {
        get
        {
            // Reads the player's selfRankDat, not this row, so it needs SetArenaDat to have run
            // with data. Bit n of getReward means grade n was claimed; grade 3 checks mask 8.
            int t_power = (int)Mathf.Pow(2, Singleton<AccountSystem>.Instance.selfRankDat.arenaGrad);
            // Grade 0 never has a reward.
            if ((Singleton<AccountSystem>.Instance.selfRankDat.getReward & t_power) == t_power || Singleton<AccountSystem>.Instance.selfRankDat.arenaGrad == 0)
                return false;
            else return true;
        }
    }
}
#endregion

/// <summary>好友聊天数据</summary>
public class FriendChatDatManager
{
    /// <summary>初始化</summary>
    public FriendChatDatManager()
    {
        // The list exists from construction, so callers can add without a null check.
        friendChats = new List<ChatData>();
    }
    public List<ChatData> friendChats { get; private set; }
}
