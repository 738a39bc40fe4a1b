/*
 * Loads nametable rows, puts each s_name into a surname or a given-name list according to s_type,
 * and builds random names from one entry of each.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using System;

public class nametable
{
    public int s_type;
    public string s_name;
}

public class NametableManager
{
    private List<nametable> datas;
    private Dictionary<string, nametable> dic = new Dictionary<string, nametable>();
    private List<string> _firstName = new List<string>();
    private List<string> _lastName = new List<string>();
    public void Load()
    {
        if (datas != null)
            datas.Clear();
        dic.Clear();
        datas = ConfigManager.Load<nametable>();
        _firstName.Clear();
        _lastName.Clear();
        for (int i = 0; i < datas.Count; i++)
        {
            // Type 0 goes to _lastName, and every other type goes to _firstName.
            if (datas[i].s_type == 0)   // 0将第一个数设置为姓
                _lastName.Add(datas[i].s_name);
            else
                _firstName.Add(datas[i].s_name);
        }
            
    }

    public string GetRandName()
    {
        string name = string.Empty;
        // With int bounds Range excludes the upper bound, so the index stays inside the list; both
        // lists must be non-empty or the indexing throws. The surname comes first, e.g. "A" and
        // "B" give "AB".
        int index = UnityEngine.Random.Range(0,_lastName.Count);
        name += _lastName[index];

        index = UnityEngine.Random.Range(0, _firstName.Count);
        name += _firstName[index];

        return name;
    }

}
