/*
 * One prize slot on the roulette: SetItemInfo stores the item id and count, shows the count only
 * when the roulette config's GetGroupItemCount returns 1 for that id, and loads the icon from the
 * Z_Huodong package.
 */
using UnityEngine;
using torvatra.Z_Huodong;

public class ItemRouletteExt : con_huodong_ban_dzp_01
{
    /// <summary>
    /// 道具id
    /// </summary>
    public int m_propId;
    /// <summary>
    /// 道具数量
    /// </summary>
    public int m_propCount;

    public override void ConstructFromXML(FairyGUI.Utils.XML xml)
    {
        base.ConstructFromXML(xml);
    }
    /// <summary>
    /// 设置物品信息
    /// </summary>
    public void SetItemInfo(int id, int count, string icon)
    {
        m_propId = id;
        m_propCount = count;
        // For example, with count 5 the label reads "x5" when the lookup returns 1; any other
        // result leaves the label empty.
        if (ConfigManager.m_roiletteTwoManager.GetGroupItemCount(id) == 1)
        {
            m_fount_num.text = "x" + count;
        }
        else
        {
            m_fount_num.text = string.Empty;
        }
        m_zzq_jl.url = FairyGUI.UIPackage.GetItemURL("Z_Huodong", icon);
    }

}
