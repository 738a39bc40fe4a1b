// Rows of the activity config tables, and the first-charge gift's items.
/// <summary>活动列表</summary>
public class activity_effective
{
    public int activityid;
    public int scene;
}

/// <summary>兑换码奖励</summary>
public class activity_exchange
{
    /// <summary>
    /// Matched by exact string equality in ExchangeManager.GetExchangeInfo.
    /// </summary>
    public string code_type;
    public string reward_id;
    public string reward_count;
}

/// <summary>首充礼包</summary>
public class activity_first_gift
{
    /// <summary>
    /// Both fields hold semicolon-separated lists that FirstGiftManager.GetPropInfo reads in
    /// parallel, with the nth id going with the nth count.
    /// </summary>
    public string reward_itemid;
    public string item_count;
}

/// <summary>转盘格子</summary>
public class activity_roulette_1
{
    /// <summary>
    /// roulette_group_id links these cells to the reward rows of activity_roulette_2.
    /// </summary>
    public int roulette_group_id;
    public string pic;
}

/// <summary>转盘奖励</summary>
public class activity_roulette_2
{
    public int roulette_group_id;
    public int reward_itemid;
    public int item_count;
}

/// <summary>签到</summary>
public class activity_sign_in
{
    public string sign_in_time;
    public int sign_in;
    public int reward_itemid;
    public int item_count;
}

/// <summary>首充礼包道具</summary>
public class FirstGiftPropInfo
{
    /// <summary>
    /// One id and count pair parsed out of a first-gift row.
    /// </summary>
    public int m_id;
    public int m_count;
}
