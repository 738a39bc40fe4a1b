// An item lying in the room: its object, built from the prefab its config names, which a player picks up by touching it.
using UnityEngine;

public class ItemController : MonoBehaviour
{
    public InGameItem dat { get; private set; }

    /// <summary> 在道具的位置创建道具物体 </summary>
    public static ItemController Create(InGameItem p_dat)
    {
        tools_item t_conf = ConfigManager.tools_itemManager.dic[p_dat.confid];
        GameObject t_obj = Instantiate(Resources.Load("Prefabs/" + t_conf.tools_icon), p_dat.pos, Quaternion.identity) as GameObject;
        t_obj.name = "Item_" + p_dat.id;
        t_obj.tag = "Item";
        t_obj.AddComponent<SphereCollider>().isTrigger = true;
        ItemController t_ctrl = t_obj.AddComponent<ItemController>();
        t_ctrl.dat = p_dat;
        return t_ctrl;
    }
}
