/*
 * Shared enums and one constant class that tag actions, commands, effects, player and room states,
 * game modes, prompts, unlock methods, shops and configuration keys. The types depend on nothing
 * but one another. Explicit values matter wherever an enum is stored or sent as an int.
 */
using System;

/// <summary>
/// 动作类型枚举
/// </summary>
[Serializable]
public enum ActionType
{
    idle = 0,
    move = 1,
    atk = 2,
    death = 3,
}

/// <summary>
/// 指令枚举
/// </summary>
[Serializable]
public enum CommandType 
{
    Move = 0,
    Rotate = 1,
    CameraMove = 2,
    Jump = 3,
    Squat = 4,
    Attack = 5,
    Lock = 6,
    CameraAngleCut = 7,
}

/// <summary>
/// 特效类型枚举
/// </summary>
[Serializable]
public enum EffectType
{
    hiderDeath = 0,
    atk = 1,
    hurt_hider = 2,
    hurt = 3,
    win = 4,
    win_bg = 5,
    burst = 6,
    item = 7,
    morph = 8,
    accSpeed = 9,
    retHp = 10,
    arrow = 11,
    bomb = 12,
    item_collect = 13,
    item_ban = 14,
    finderBorn = 15,

}

/// <summary>
/// 主玩家状态，隐藏者和寻找者有三种状态
/// </summary>
[Serializable]
public enum enInGamePlayerState
{
    undefinition = -1,
    /// <summary>
    /// none is an alias of undefinition, so both names share -1 and ToString on that value returns
    /// only one of them.
    /// </summary>
    none = undefinition,
    wait = 0,
    hide = 1,
    find = 2,
    /// <summary>
    /// This is one past the last real state, so it works as a count or end bound for the states 0
    /// to 2.
    /// </summary>
    playerStateModuleEnd = 3,
}

[Serializable]
public enum enRoomState
{
    /// <summary>
    /// Because default(enRoomState) is 0, an unset field reads as wait, not undefinition.
    /// </summary>
    undefinition = -1,
    wait = 0,
    ready = 1,
    hide = 2,
    find = 3,
    over = 4,
    result = 5,
}


[Serializable]
public enum GamingCommondUI
{
    Boss = 0,
    TeamScores = 1,
    TeamRevive = 2,
    TeamSettle = 3,
}

[Serializable]
public enum GameModel
{
    /// <summary>
    /// Because default(GameModel) is 0, an unset field reads as Teach, not None.
    /// </summary>
    None = -1,
    Teach = 0,
    Normal = 1,
    Arena = 2,
    Chase = 3,
    Zombie = 4,
    Boss = 5,
    Team = 6,
    Defaults = 7,
    Other = 8,
    Free = 9,
    Trial = 10,
    Hunter_Battle = 11,
    DOUBLE_SOLO = 12,
    THREE_SOLO = 13,
    FOUR_SOLO = 14,
    SIX_SOLO = 15,
}

public enum PromptType
{
    /// <summary>
    /// Here none is 0, so an unset PromptType reads as none.
    /// </summary>
    none = 0,
    lackOfGold = 1,
    lackOfDiamond = 2,
    textPrompt = 3,
}

public enum UnlockType
{
    /// <summary>
    /// Because none is -1, an unset UnlockType reads as free (0), not none.
    /// </summary>
    none = -1,
    free = 0,
    lottery = 1,
    goldCoin = 2,
    diamond = 3,
    signIn = 4,
    tbe = 5,
    lv = 6,
    medal = 7,
}

public enum ShopType
{
    none = 0,
    diamondShop = 1,//  钻石商店
    goldCoinShop = 2,// 金币商店
    supplyShop = 3,//补给商店
    functionShop = 4,//功能商店
}

public enum FunctionName
{
    /// <summary>
    /// Only the first key has an explicit value and each later key counts up by one. Inserting or
    /// reordering keys shifts every value after that point.
    /// </summary>
    room_max = 0,                   /* 房间内可以同时存在的人数上限 */
    dailytasks_refreshtime,         /* 每日任务刷新时间*/
    tools_refreshtime,              /* 刷新商城道具时间间隔 秒*/
    tools_failuretime,              /* 道具失效的时间 天*/
    tools_maxnum,                   /* 商城刷新道具的最大数量*/
    attackfailed_hpdown,            /* 攻击失败扣除血量的比例*/
    roomnumber_max,                   /* 设置房间人数最大值*/
    roomnumber_min,                   /* 设置房间人数最小值*/
    chat_inputmax,                     /* 聊天输入最大值*/ 
    chat_inputinterval,               /* 聊天发送数据的间隔时间*/
    chat_messagemax,                  /* 聊天记录的最大数据，小于这个数量，有人进入房间会主动拉取*/
    look_holdtime,                     /* 查看模型保持时间，超过时间没有操作会恢复正常视角 单位秒*/
    unlock_box2,                        /* 铜宝箱解锁的条件*/
    ragetime_seek,                     /* 隐藏者主动暴露 牺牲者主动吸引隐藏者小于特定时间 触发暴怒 单位：秒*/
    rank_grade,                         /* 等级排行榜 最小等级*/
    boss_hp,                               /* boss的血量*/
    boss_attack_time,                      /* boss开始行动时间*/
    team_die_cd,                           /* 队伍死亡复活cd*/
}

public enum Gender {
    UNKNOW=0,
    MALE=1,
    FEMALE=2
}

public enum ActivityEventType
{
    GetActivity = 0,
}

/// <summary>
/// 模型材质类型 (RenderImage.LoadModel 的 int 参数)
/// </summary>
public static class Material_Type
{
    /// <summary>
    /// Because this is a const, its value is copied into calling code at compile time.
    /// </summary>
    public const int un理图 = 1;
}
