/// <summary>
/// 道具
/// </summary>
public class Item
{
    /// <summary> 道具id </summary>
    public enum TYPE
    {
        /// <summary> 钻石 </summary>
        Item_101 = 101,
        /// <summary> 金币 </summary>
        Item_102 = 102,
    }
}
