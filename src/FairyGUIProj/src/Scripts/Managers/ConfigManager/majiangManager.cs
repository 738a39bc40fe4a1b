/*
 * Loads majiang rows and looks them up by their string id, returning null for an unknown id.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class majiang
{
    public string id;
    public string index;
    public string name;
    public string type;
    public int islink;
    public string picname;
}


public class MajaingManager 
{
    private List<majiang> datas;
    private Dictionary<string, majiang> dic = new Dictionary<string, majiang>();
    public void Load()
    {
        if (datas != null)
            datas.Clear();
        dic.Clear();
        datas = ConfigManager.Load<majiang>();
        for (int i = 0; i < datas.Count; i++)
        {
            // ids are compared as exact strings and must be unique, since Add throws on a repeat.
            dic.Add(datas[i].id, datas[i]);
        }
        // Every row is serialised to JSON for the log on each Load.
        Debug.Log(" datas : " + LitJson.JsonMapper.ToJson(datas));
    }

    public majiang GetMajiangById(string id)
    {
        if (dic.ContainsKey(id))
            return dic[id];
        else
            return null;
    }

}
