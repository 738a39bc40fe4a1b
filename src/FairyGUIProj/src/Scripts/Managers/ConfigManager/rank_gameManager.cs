/*
 * Loads rank_game rows keyed by rank_id. Rows whose rank_icon_1 is not "-1" are also collected
 * into datas_group, and their ids into datas_groupId.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class rank_game
{
    public int rank_id;
    public int rank_star;
    public string rank_icon;
    public string rank_icon_1;
    public string ranking_id;
    public string ranking_quantity;
    public string rankmonths_id;
    public string rankmonths_quantity;
}

public class rank_gameManager
{
    public List<rank_game> datas;
    private Dictionary<int, rank_game> dic = new Dictionary<int, rank_game>();
    public List<rank_game> datas_group;
    public List<int> datas_groupId;


    public void Load()
    {
        if (datas != null)
            datas.Clear();
        // The lists are created on the first Load and cleared on later ones, so any reference a
        // caller already holds keeps pointing at the live list.
        if (datas_group != null)
            datas_group.Clear();
        else
            datas_group = new List<rank_game>();

        if (datas_groupId != null)
            datas_groupId.Clear();
        else
            datas_groupId = new List<int>();
        dic.Clear();
        datas = ConfigManager.Load<rank_game>();
        for (int i = 0; i < datas.Count; i++)
        {
            dic.Add(datas[i].rank_id, datas[i]);


            if (datas[i].rank_icon_1 != "-1")
            {
                // datas_group and datas_groupId grow together, so the same index refers to the
                // same row in both.
                datas_group.Add(datas[i]);
                datas_groupId.Add(datas[i].rank_id);
            }
                
        }

    }
}
