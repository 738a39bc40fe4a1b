/*
 * Loads scene rows and builds three indexes: dic by lvid, groupsScene by scene_team, and
 * groupsSceneOfMode, which lists the distinct teams allowed for each GameModel. The Get methods
 * read a level's position and angle text from dic and parse it into vectors. The look-on pair
 * returns fixed values instead when the room's game model is None.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using System;


public class scene
{
    public int scene_id;
    public int lvid;
    public string scene_team;
    public string scene_name;
    public string scene_map;
    public string scene_confine;
    public string startpositons_hide;
    public string startpositons_find;
    public string startpositons_look;
    public string angle_look;
    public string startpositons_boss;
    public string angle_boss;
    public string scene_music;
    public string scene_sky;
}


public class ScenelManager
{
    public List<scene> datas;
    public Dictionary<int, scene> dic { get; private set; }

    public Dictionary<string , List<scene>> groupsScene { get; private set; }

    public Dictionary<GameModel, List<string>> groupsSceneOfMode { get; private set; }

    public void Load()
    {
        if (datas != null)
            datas.Clear();
        // The indexes are created on the first Load and cleared on later ones, so the objects the
        // getters return stay the same.
        if (dic == null)
            dic = new Dictionary<int, scene>();
        dic.Clear();

        if (groupsScene == null)
            groupsScene = new Dictionary<string, List<scene>>();
        groupsScene.Clear();

        if (groupsSceneOfMode == null)
            groupsSceneOfMode = new Dictionary<GameModel, List<string>>();
        groupsSceneOfMode.Clear();

        datas = ConfigManager.Load<scene>();
        for (int i = 0; i < datas.Count; i++)
		{
			// Keyed by lvid, not scene_id, so each lvid must be unique.
			dic.Add(datas[i].lvid, datas[i]);

            if (!groupsScene.ContainsKey(datas[i].scene_team))
                groupsScene.Add(datas[i].scene_team , new List<scene>());
            groupsScene[datas[i].scene_team].Add(datas[i]);



            // scene_confine lists GameModel names separated by '|', and each name listed puts this
            // team under that mode. Enum.Parse throws on a name GameModel lacks.
            List<string> tempList = new List<string>(datas[i].scene_confine.Split('|'));
            for (int j = 0; j < tempList.Count; j++)
            {
                var temp = (GameModel)Enum.Parse(typeof(GameModel), tempList[j]);
                if (!groupsSceneOfMode.ContainsKey(temp))
                    groupsSceneOfMode.Add(temp, new List<string>());

                // A team appears once per mode, even when several of its scenes list that mode.
                if(!groupsSceneOfMode[temp].Contains(datas[i].scene_team))
                    groupsSceneOfMode[temp].Add(datas[i].scene_team);
            }

		}
        Debug.Log("ScenelManager datas : " + LitJson.JsonMapper.ToJson(datas));
    }

    public Vector3 GetOnLookPos(int p_lvid)
    {
        if (RoomDatRecorder.Instance.gameModel == GameModel.None)
            return new Vector3(7, 0, -20);

        // Position text is "x,y,z". Fewer than three parts yields Vector3.zero, and an unknown
        // lvid throws.
        string[] strs = dic[p_lvid].startpositons_look.Split(',');

        if (strs.Length > 2)
            return new Vector3(float.Parse(strs[0]), float.Parse(strs[1]), float.Parse(strs[2]));
        return Vector3.zero;
    }

    public Vector3 GetOnLookRotation(int p_lvid)
    {
        if (RoomDatRecorder.Instance.gameModel == GameModel.None)
            return Vector3.zero;

        string[] strs = dic[p_lvid].angle_look.Split(',');

        // Only the first comma part is used, as the rotation about the Y axis.
        if (strs.Length > 0)
            return new Vector3(0, float.Parse(strs[0]), 0);
        return Vector3.zero;
    }

    public Vector3 GetBossPos(int p_lvid)
    {
        string[] strs = dic[p_lvid].startpositons_boss.Split(',');

        if (strs.Length > 2)
            return new Vector3(float.Parse(strs[0]), float.Parse(strs[1]), float.Parse(strs[2]));
        return Vector3.zero;
    }

    public Vector3 GetBossRotation(int p_lvid)
    {
        string[] strs = dic[p_lvid].angle_boss.Split(',');

        if (strs.Length > 0)
            return new Vector3(0, float.Parse(strs[0]), 0);
        return Vector3.zero;
    }
}
