/*
 * Message body for activity requests; pad carries the PlayerActivityData whose purchase fields
 * drive the gift popups.
 */
using System.Collections.Generic;

public class ActivityClientData
{
    public int type;     //请求类型：1：代表请求玩家在线所有可领取奖励，2：领取活动奖励，3：金币商店抽卡，4：钻石商店抽卡，5：兑换码兑换
    public int activityid; //活动ID
    public int f;  //领取奖励结果
    public string data;//任务内容
    public int errcode;
    public int codetype;
    public List<int> rewardlist;//前缀ID
    public PlayerActivityData pad;
}
