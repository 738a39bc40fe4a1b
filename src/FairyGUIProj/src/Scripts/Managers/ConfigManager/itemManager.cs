/*
 * Loads item rows, indexes them by item_id, and sorts them by function_type (read as ItemType)
 * into lists for name colours, face pictures, avatars and shop boxes. The getters hand out these
 * internal lists, so a caller that changes one changes what every later caller sees until the next
 * Load clears it. Rows of other types are reachable only through dic.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using System;

public class item
{
    public int item_id;
    public string item_name;
    public string item_info;
    public string item_icon;
    public int item_quality;
    public int function_type;
    public string item_parameter;
    public string item_num;
    public int item_ceiling;
    public int item_value;
}


public class ItemManager 
{

    private List<item> datas;
	public void Load()
	{
        if (datas != null)
            datas.Clear();
        // The dictionary and the category lists are declared below, but field initialisers run
        // before any method, so they already exist here.
        dic.Clear();

        nameColor.Clear();
        shopBox.Clear();
        face.Clear();
        headIcon.Clear();
        
         datas = ConfigManager.Load<item>();
         for (int i = 0; i < datas.Count; i++)
         {
			dic.Add(datas[i].item_id, datas[i]);

			switch ((ItemType)datas[i].function_type) 
			{
				case ItemType.NameColor:
                    nameColor.Add(datas[i]);
					break;
                case ItemType.FacePic:
                     face.Add(datas[i]);
                     break;
                case ItemType.Avatar:
                     headIcon.Add(datas[i]);
                     break;
                case ItemType.ShopBox:
                     shopBox.Add(datas[i]);
                     break;

			}
		}
        Debug.Log("ItemManager datas : " + LitJson.JsonMapper.ToJson(datas));
	}

    public Dictionary<int, item> dic = new Dictionary<int, item>();

    private List<item> nameColor = new List<item>();
	public List<item> GetNameColorItems() 
	{
		return nameColor;
	}

    private List<item> shopBox = new List<item>();
    public List<item> GetShopBoxItems()
    {
        return shopBox;
    }

    private List<item> face = new List<item>();
    public List<item> GetFace()
    {
        return face;
    }

    private List<item> headIcon = new List<item>();
    public List<item> GetHeadIcon()
    {
        return headIcon;
    }

	public item GetItem(int p_id)
	{
		// Throws KeyNotFoundException for an unknown id; IsItemId can be used to check first.
		return dic[p_id];
	}

    public string GetItemIco(int p_id,bool p_big = true)
    {
       // item_icon is either one name or "small;big", and p_big picks the part after the
       // semicolon. Example: "a;b" gives b by default and a when p_big is false.
       string str =  dic[p_id].item_icon;
       if (str.Contains(";"))
       {
           if (p_big)
               return str.Split(';')[1];
           else
               return str.Split(';')[0];
       }
       else
           return str;
        
    }

    public bool IsItemId(int id)
    {
       return dic.ContainsKey(id);
    }

    public item IsFaceId(int id)
    {
        item item = null;
        for(int i=0;i<face.Count;i++)
        {
            if (face[i].item_id == id)
            {
                item = face[i];
                break;
            }
        }
        return item;
    }
    
}
