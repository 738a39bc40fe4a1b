/*
 * Loads player_assignment rows, one per GameModel, and serves them by mode. Load fills a
 * mode-keyed dictionary and also groupsList, which holds the modes flagged for team matching and
 * not for display. GetValue looks a mode up, and GetOpeningHours splits that row's semicolon lists
 * of start and end values into OpeningHours pairs. Load must run first, since both lookups read
 * the dictionary it builds.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class player_assignment
{
    public int id;                   		//	编号
    public GameModel use_confine;            		//	使用条件
    public int vs_display;            		//	展示模式匹配(1展示)
    public int team_display;          		//	组队模式匹配(1匹配)
    public int room_grade;            		//	房间等级（0等级一 1等级二 2等级三）
    public int room_max;             		//	房间人数上限
    public int seek_num;            		//	头鸭数目
    public int punishment;            		//	n轮死亡惩罚(逢0为遭遇轮)
    public int readtime_sys;          		//	系统随机准备时间
    public int readtime_player;       		//	玩家随机准备时间
    public int gametime_max;          		//	最大游戏时间
    public int ragetime_seek;         		//	头鸭狂暴时间
    public int endwaittime_sys;       		//	游戏结束-系统展示等待时间
    public int endtime_sys;           		//	游戏结束-系统展示时间(正常结束)
    public int next;                  		//	是否可以点击进入下一场
    public int team_confine;          		//	是否为匹配队
    public string starttime;             		//	开始匹配时间
    public string endtime;              		//	结束匹配时间
    public string weekday;              		//	周X

}


public class PlayerAssignmentManager 
{
    public List<player_assignment> datas;
    private Dictionary<GameModel, player_assignment> dic = new Dictionary<GameModel, player_assignment>();

    public List<GameModel> groupsList = new List<GameModel>();

    public void Load()
    {
        if (datas != null)
            datas.Clear();
        dic.Clear();
        groupsList.Clear();
        datas = ConfigManager.Load<player_assignment>();
        for (int i = 0; i < datas.Count; i++)
        {
            // Keyed by use_confine, so each GameModel may appear in only one row; Add throws on a
            // second.
            dic.Add(datas[i].use_confine, datas[i]);

            if(datas[i].team_confine == 1 && datas[i].team_display == 0)  // 是组队匹配 且 是匹配模式
            {
                groupsList.Add(datas[i].use_confine);
            }
        }
    }

    public player_assignment GetValue(GameModel p_model)
    {
        // None is served from the Normal row instead of failing the lookup.
        if (p_model == GameModel.None)
            p_model = GameModel.Normal;

        if (dic.ContainsKey(p_model))
        {
            return dic[p_model];
        }                
        else
        {
            // A missing mode is logged and yields null, which callers must check.
            Debug.LogError(p_model);
            return null;
        }
    }

	/// <summary>
	/// 获取开播时间段
	/// </summary>
	/// <returns>开播时间段列表</returns>
	public OpeningHours[] GetOpeningHours(GameModel p_mode)
	{
		// Both lookups must find a row. Entries of starttime and endtime are paired by position,
		// e.g. "10;20" and "12;22" give (10,12) and (20,22).
		string[] starts = GetValue (p_mode).starttime.Split (';');
		string[] ends = GetValue (p_mode).endtime.Split (';');

        // A first start entry of "-1" means no periods and gives an empty array; otherwise endtime
        // needs at least as many entries as starttime.
        OpeningHours[] oh = new OpeningHours[starts[0] == "-1" ? 0 : starts.Length];

		for (int i = 0; i < oh.Length; i++) 
        {
            oh[i] = new OpeningHours(starts[i], ends[i]);
        }
			

		return oh;
	}
}

public class OpeningHours
{
    public OpeningHours(string p_starttime,string p_endTime)
    {
        // int.Parse throws on any entry that is not a whole number, including a blank part left by
        // a trailing semicolon.
        startTime = int.Parse(p_starttime);
        endTime = int.Parse(p_endTime);
    }
    public int startTime { get; private set; }
    public int endTime { get; private set; }
}
