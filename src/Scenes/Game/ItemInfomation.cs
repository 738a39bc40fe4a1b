// An item lying in the room: the server's data, its config row and the object that shows it.
using UnityEngine;

public class ItemInfomation
{
    public InGameItem dat { get; private set; }
    public tools_item itemConfig { get; private set; }
    /// <summary> 场景中的道具物体 </summary>
    public GameObject item { get; private set; }
    public int id { get { return dat.id; } }
    public int confid { get { return dat.confid; } }

    public ItemInfomation(InGameItem p_dat, ItemController p_controller)
    {
        dat = p_dat;
        item = p_controller.gameObject;
        itemConfig = ConfigManager.tools_itemManager.dic[p_dat.confid];
    }

    /// <summary> 清理场景中的道具 </summary>
    public void Clear()
    {
        if (item != null)
            Object.Destroy(item);
        item = null;
    }
}
