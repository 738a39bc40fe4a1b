/*
 * Loads rank_reward bands and finds the band whose inclusive rank_up to rank_down range holds a
 * given rank.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class rank_reward
{
    public int rank_up;
    public int rank_down;
    
    public string rankday_id;
    public string rankday_quantity;
    
}

public class Rank_rewardManager
{
    public List<rank_reward> datas;
    public void Load()
    {
        if (datas != null)
            datas.Clear();
        datas = ConfigManager.Load<rank_reward>();
    }

    public rank_reward GetReward(int p_rank)
    {
        for (int i = 0; i < datas.Count; i++)
		{
			if (p_rank >= datas[i].rank_up && p_rank <= datas[i].rank_down)
			{
				return datas[i];
			}
		}
		// With no match, the last row is returned; e.g. bands 1-1 and 2-10 with rank 50 give 2-10.
		// An empty list throws.
		return datas[datas.Count-1];
    }
}
