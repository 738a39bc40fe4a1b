/*
 * Loads constant rows and maps each functionname to that row's parameter value, readable by a
 * FunctionName enum member or by a raw string.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class constant
{
    public int functionid;
    public string functionname;
    public string desc;
    public byte parameter_type;
    public int parameter;
}


public class ConstantManager
{

    private List<constant> datas;
    private Dictionary<string, constant> dic = new Dictionary<string, constant>();
	public void Load()
	{
        if (datas != null)
            datas.Clear();
        dic.Clear();
        datas = ConfigManager.Load<constant>();
        for (int i = 0; i < datas.Count;i++)
        {
            // Names must be unique; Add throws on a repeat.
            dic.Add(datas[i].functionname,datas[i]);
        }
        Debug.Log("ConstantManager datas : " + LitJson.JsonMapper.ToJson(datas));
	}

    public int GetValue(FunctionName function)
    {
        // The enum member's name must match functionname exactly. A missing entry returns 0, which
        // cannot be told apart from a configured 0.
        if (dic.ContainsKey(function.ToString()))
            return dic[function.ToString()].parameter;
        else
            return 0;
    }

    public int GetValue(string p_fun)
    {
        if (dic.ContainsKey(p_fun))
            return dic[p_fun].parameter;
        else
            return 0;
    }
}
