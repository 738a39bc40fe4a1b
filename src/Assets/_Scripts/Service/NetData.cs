// The data the server's answers carry (JSON objects inside the answers).
using System.Collections.Generic;
using UnityEngine;

/// <summary>玩家数据</summary>
public class PlayerData
{
    public long uid;
    public string uname;
    public int changenamecount;
    public int namecolor;
    public string head;
    public int lv;
    public int exp;
    public int guideProgress;
    public int selrole;
    /// <summary>
    /// The collections here and in the classes below are created with their object, so a new
    /// instance holds empty ones, not null.
    /// </summary>
    public Dictionary<int, int> itemList = new Dictionary<int, int>();
    public List<int> roleList = new List<int>();
    public List<int> hideItemList = new List<int>();
    public List<int> equipFaceList = new List<int>();
}

/// <summary>玩家基础数据</summary>
public class PlayerBaseData
{
    public long uid;
    public string name;
    public string head;
    public int lv;
    public int namecolor;
    public int rankstar;
}

/// <summary>排行数据</summary>
public class PlayerRankData
{
    public long uid;
    public int starcount;
    public string headid;
    public string uname;
    public int lv;
    public int viplv;
    public int getReward;
    public int maxgrade;
}

/// <summary>好友数据</summary>
public class GameFriendData
{
    public long id;
    public int state;
    public int online;
    /// <summary>
    /// pdata has no initialiser and is null until it is set.
    /// </summary>
    public PlayerBaseData pdata;
}

/// <summary>好友状态</summary>
public class FriendState
{
    public long id;
    public int online;
    public int roomType;
}

/// <summary>聊天数据</summary>
public class ChatData
{
    public long id;
    public long sender;
    public long receive;
    public string msg;
}

/// <summary>邮件</summary>
public class Mail
{
    public long id;
    public int mailType;
    public int isget;
    public string mailTitle;
    public string mailContent;
    public string itemidlist;
    public string itemcountlist;
}

/// <summary>公告</summary>
public class Notice
{
    public string noticeTitle;
    public string noticeContent;
    /// <summary>
    /// Times, hours, delay and interval are kept as text; any conversion happens where they are
    /// read.
    /// </summary>
    public string startTime;
    public string endTime;
    public string timeDelay;
    public string image;
    public string noticetype;
    public string interval;
    public string starthour;
    public string endhour;
}

/// <summary>物品</summary>
public class GameItem
{
    /// <summary>
    /// GameCommon.GetItemListByConf fills these from an id string and a count string, stopping at
    /// an id of -1.
    /// </summary>
    public int itemid;
    public int count;
}

/// <summary>组队房间</summary>
public class GameTeam
{
    public int id;
    public string name;
    public int roomtype;
    public string mapid;
    public string password;
    public long leadid;
    public string leadname;
    public int leadnamecolor;
    /// <summary>
    /// memcount is a separate field; nothing here ties it to memberList.Count.
    /// </summary>
    public int memcount;
    public List<TeamMember> memberList = new List<TeamMember>();
}

/// <summary>组队成员</summary>
public class TeamMember
{
    public long uid;
    public string uname;
    public string head;
    public int lv;
    public int namecolor;
}

/// <summary>房间</summary>
public class GameRoom
{
    /// <summary>
    /// The room id is a string, which GetStringRoomId returns as it is.
    /// </summary>
    public string roomid;
    public enRoomState state;
    public int roomtype;
    public long starttime;

    /// <summary>
    /// Each getter returns its field unchanged, so the getter and the field always agree.
    /// </summary>
    public enRoomState GetState() { return state; }
    public string GetStringRoomId() { return roomid; }
    public int GetRoomType() { return roomtype; }
    public long GetStartTime() { return starttime; }
}

/// <summary>房间内玩家</summary>
public class InRoomPlayerManager
{
    public long uid;
    public string uname;
    public int namecolor;
    public int selectItem;
    public int selrole;
    public enInGamePlayerState state;
    public Vector3 pos;
    public Vector3 speep;
    public Vector3 rotation;
    public int life;
    public int lv;
    public byte islock;
    public int teamid;
}

/// <summary>房间内道具</summary>
public class InGameItem
{
    public int id;
    public long uid;
    public int confid;
    public Vector3 pos;
}

/// <summary>房间结算</summary>
public class InRoomResultData
{
    public List<InRoomPlayerResultData> playerResultDataList = new List<InRoomPlayerResultData>();
    /// <summary>
    /// alivehidecount is its own field, not counted from the result list.
    /// </summary>
    public int alivehidecount;
}

/// <summary>玩家结算</summary>
public class InRoomPlayerResultData
{
    public long uid;
    public int killcount;
    public int killReward;
    public int aliveReward;
    public int hidetime;
    /// <summary>
    /// killrate and perrate are the only floats in a player's result; the other fields are ints,
    /// apart from the long uid.
    /// </summary>
    public float killrate;
    public float perrate;
}

/// <summary>活动数据</summary>
public class PlayerActivityData
{
    public int first_pay_count;
    public int gift_box;
    public int daily_count;
    public int daily_repair;
    public long daily_time;
    public long wish_time;
    public int wish_task_id;
    public int wish_task_val;
    public long roulette_time;
    /// <summary>
    /// This starts as an empty string, while icd starts null until it is set.
    /// </summary>
    public string invite_use_record = string.Empty;
    public InviteCodeData icd;
}

/// <summary>邀请码数据</summary>
public class InviteCodeData
{
    public string code;
    public int giftcount;
    /// <summary>
    /// useplayer also starts empty, while code starts null and giftcount at 0.
    /// </summary>
    public string useplayer = string.Empty;
}
