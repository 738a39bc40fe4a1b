/*
 * Holds the team room list and the player's current team, and raises events through static
 * FreeEventListener fields after each change. The two setters replace data wholesale.
 * GroupsInPlayer and GroupsLeavePlayer edit the current team's member list in place, so
 * SetGroupsCurrent must have been called first. No listener gets a payload except
 * groupsLeavePlayer, which receives the departed uid as a string.
 */
using System.Collections.Generic;
using UnityEngine;

public class GroupsManager : Singleton<GroupsManager>
{
    /// <summary>
    /// 战队列表
    /// </summary>
    public static FreeEventListener groupsListListener = new FreeEventListener();
    /// <summary>
    /// 当前战队
    /// </summary>
    public static FreeEventListener groupsCurrentListener = new FreeEventListener();
    /// <summary>
    /// 房间有人解散   1解散  2踢出  3离开
    /// </summary>
    public static FreeEventListener groupsRoomDissolve = new FreeEventListener();

    public static FreeEventListener groupsLeavePlayer = new FreeEventListener();//队员离开

    public List<GameTeam> groupsRoomList { get; private set; }//验证是否变动，整个更新
    public GameTeam groupsCurrent { get; private set; }//只增加   增加会调用上面   自己离开 只会调用其他玩家列表 /离开队伍会有2状态通知

    public GroupsManager() : base()
    {

    }

    /// <summary>
    /// 设置战队列表
    /// </summary>
    /// <param name="p_list"></param>
    public void SetGroupsRoomList(List<GameTeam> p_list)
    {
        groupsRoomList = p_list;
        groupsListListener.SendEvent();
    }

    /// <summary>
    /// 设置当前战队
    /// </summary>
    /// <param name="p_dat"></param>
    public void SetGroupsCurrent(GameTeam p_dat)
    {
        groupsCurrent = p_dat;
        groupsCurrentListener.SendEvent();
    }
    
    public void GroupsInPlayer(TeamMember p_member)
    {
        groupsCurrent.memberList.Add(p_member);
        groupsCurrentListener.SendEvent();
    }

    public void GroupsLeavePlayer(long p_member)
    {
        // Walking backwards lets RemoveAt run without skipping the next element; every member with
        // a matching uid is removed.
        for (int i = groupsCurrent.memberList.Count - 1; i >=0; i--)
        {
            if (groupsCurrent.memberList[i].uid == p_member)
            {
                groupsCurrent.memberList.RemoveAt(i);
            }
        }
        // Both events fire even when no member matched the uid.
        groupsCurrentListener.SendEvent();
        groupsLeavePlayer.SendEvent(p_member.ToString());
    }
}
