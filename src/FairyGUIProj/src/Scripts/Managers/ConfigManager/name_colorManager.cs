/*
 * Loads name_color rows keyed by id and turns their semicolon-separated RGB text into Unity
 * colours, one for the name and one for its outline.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using System;

public class name_color
{
    public int id;
    public string name;
    public string name_rgb;
    public string name_rgb1;
}


public class name_colorManager 
{
    private List<name_color> datas;
    private Dictionary<int, name_color> dic = new Dictionary<int, name_color>();
	public void Load()
	{
        if (datas != null)
            datas.Clear();
        dic.Clear();
        datas = ConfigManager.Load<name_color>();
		for (int i = 0; i < datas.Count; i++)
		{
			dic.Add(datas[i].id, datas[i]);
		}
        Debug.Log("name_colorManager datas : " + LitJson.JsonMapper.ToJson(datas));

	}

    public Color GetColor(int p_id)
    {
        string[] strs = dic[p_id].name_rgb.Split(';');
        // Expects three float parts in Unity's 0 to 1 range, and alpha is set to 1. An unknown id
        // throws.
        return new Color(float.Parse(strs[0]),float.Parse(strs[1]), float.Parse(strs[2]));
    }

    public Color GetOutineColor(int p_id)
    {
        string[] strs = dic[p_id].name_rgb1.Split(';');
        // An entry with fewer than two parts, such as a single value, means no outline and gives
        // black.
        if (strs.Length < 2)
        {
            return Color.black;
        }
        
        
        return new Color(float.Parse(strs[0]), float.Parse(strs[1]), float.Parse(strs[2]));
    }

    public bool hasColor(int p_id)
    {
        return dic.ContainsKey(p_id);
    }


    public bool hasOutlineColor (int p_id)
    {
        // Uses the same more-than-one-part test as GetOutineColor. The id must exist, so call
        // hasColor first.
        return dic[p_id].name_rgb1.Split(';').Length > 1;
    }
}
