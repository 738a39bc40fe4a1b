/*
 * Static checks that decide whether a red-dot badge shows for first recharge, sign-in, wish,
 * roulette, friend invite, achievements and mail. Each reads account, server or config state when
 * called.
 */
using UnityEngine;

public class ActivityShowRed
{

    /// <summary>
    /// 是否显示红点
    /// </summary>
    public static bool ShowFirstPayRed()
    {
        // Shows only when first_pay_count is positive; -1 and 0 give no dot.
        return Singleton<AccountSystem>.Instance.m_activityData.pad.first_pay_count > 0 ? true : false;
    }

    /// <summary>
    /// 显示签到红点
    /// </summary>
    /// <returns></returns>
    public static bool ShowSighRed()
    {
        return ConfigManager.m_signPropManager.CanSign() ? true : false;
    }

    public static bool ShowWishRed()
    {
        bool isShow = false;
        // wish_time is in milliseconds. Integer division turns it into seconds, and the epoch is
        // shifted by eight hours. For example, 86,400,000 ms becomes 1970-01-02 08:00, which is
        // day 2.
        System.DateTime time = new System.DateTime(1970,1,1,8,0,0);
        System.DateTime currTime = time.AddSeconds((double)(Singleton<AccountSystem>.Instance.m_activityData.pad.wish_time / 1000));
        int day = currTime.Day;
        int currSerDay = Singleton<ServerConnection>.Instance.serverDate.Day;
        // Only the day-of-month numbers are compared with the server date.
        if (day != currSerDay)
        {
            isShow = true;
        }
        else
        {
            isShow = isShow || false;
        }

        int wishId = Singleton<AccountSystem>.Instance.m_activityData.pad.wish_task_id;
        // The dot shows if the day differs from the server's day. It also shows if a wish task is
        // set (id not -1) and its progress has reached the configured wishtask_need.
        if (wishId != -1)
        {
            if (Singleton<AccountSystem>.Instance.m_activityData.pad.wish_task_val >= ConfigManager.m_wishTaskManager.GetTaskInfo(wishId).wishtask_need)
            {
                isShow = true;
            }
            else
            {
                isShow = isShow || false;
            }
        }
        else
        {
            if (day != currSerDay)
            {
                isShow = true;
            }
            else
            {
                isShow = isShow || false;
            }
        }
        return isShow;
    }

    public static bool ShowRouletteRed()
    {
        long currTime = Singleton<ServerConnection>.Instance.serverTime;
        long returnTime = Singleton<AccountSystem>.Instance.m_activityData.pad.roulette_time;
        long time;
        if (returnTime != -1)
        {
            // The config roulette_time is in hours and server times are in milliseconds. For
            // example, 4 hours is 14,400 s, and a spin 3,600,000 ms ago leaves 10,800 s, so no dot
            // shows. A stored time of -1 counts as ready.
            int spacTime = (int)(ConfigManager.m_setManager.GetSetInfo().roulette_time * 3600);
            time = spacTime - (currTime - returnTime) / 1000;
        }
        else
        {
            time = 0;
        }
        return time <= 0 ? true : false;
    }

    public static bool ShowFriendRed()
    {
        InviteCodeData inviteCode = Singleton<AccountSystem>.Instance.m_activityData.pad.icd;
        // An empty useplayer splits into a single empty element, so 1 is subtracted to give 0.
        // Otherwise the count is the number of comma-separated entries, e.g. "a,b" gives 2.
        int friendNumber = inviteCode.useplayer == string.Empty ? inviteCode.useplayer.Split(',').Length - 1 : inviteCode.useplayer.Split(',').Length;

        var infoList = ConfigManager.m_shareRewardManager.GetInfoByCount(friendNumber);

        int giftCount = Singleton<AccountSystem>.Instance.m_activityData.pad.icd.giftcount;
        // The dot shows when any reward tier for that friend count needs more than giftcount.
        for (int i = 0; i < infoList.Count; i++)
        {
            if (giftCount < infoList[i].invited_share_count)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 显示成就是否有可领取的奖励
    /// </summary>
    /// <returns></returns>
    public static bool ShowAchieveRed()
    {
        bool isShow = false;
        var dat = Singleton<AccountSystem>.Instance.m_achieveData;
        // Scans groups 1 to 20, each sorted. Within a group, the first milestone whose stored
        // value is not -1 decides the group and ends its scan. Milestones with no stored value are
        // judged on item_num alone, and -1 entries are skipped.
        for (int i = 1; i < 21; i++)
        {
            var groupInfoList = ConfigManager.m_achieveManager.GetGroupAchieveByGroup(i);
            groupInfoList.Sort();
            for (int k = 0; k < groupInfoList.Count; k++)
            {
                if (dat.ContainsKey(groupInfoList[k].milestone_id))
                {
                    if (dat[groupInfoList[k].milestone_id] != -1)
                    {
                        var info = ConfigManager.m_achieveManager.GetAchieveInfo(groupInfoList[k].milestone_id);
                        if (dat[groupInfoList[k].milestone_id] + info.item_num >= info.milestone_need)
                        {
                            isShow = true;
                        }
                        break;
                    }
                }
                else
                {
                    var info = ConfigManager.m_achieveManager.GetAchieveInfo(groupInfoList[k].milestone_id);
                    if (info.item_num >= info.milestone_need)
                    {
                        isShow = true;
                        break;
                    }
                }

            }
            if (isShow)
            {
                break;
            }
        }
        return isShow;
    }

    /// <summary>
    /// 邮件是否有红点
    /// </summary>
    /// <returns></returns>
    public static bool MailIsRed()
    {
        // Any non-zero count shows the dot.
        bool isShow = true;
        int num = Singleton<PlayerInfoSaveData>.GetInstance().GetMailRedNum();
        if (num == 0)
        {
            isShow = false;
        }
        return isShow;
    }
}
