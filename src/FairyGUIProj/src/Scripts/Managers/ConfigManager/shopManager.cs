using UnityEngine;
using LitJson;

/// <summary>
/// Shop table row. Item ids, counts and gift counts are kept as strings, as the reward fields are
/// in other rows.
/// </summary>
public class shop
{
    /// <summary>
    /// ID
    /// </summary>
    public int goods_id;

    public int shop_type;
    /// <summary>
    /// 商品名字，也有ID说明
    /// </summary>
    public string goods_name;
    /// <summary>
    /// 小图标
    /// </summary>
    public string goods_icon;

    /// <summary>
    /// 商品介绍
    /// </summary>
    public string goods_info;

    /// <summary>
    /// 开放等级
    /// </summary>
    public int openlevel;
    /// <summary>
    /// 购买次数
    /// </summary>
    public int buy_times;
    /// <summary>
    /// 重置时间
    /// </summary>
    public int buy_refreshtime;

	/// <summary>
	/// 购买的货币类型
	/// </summary>
	public int resourcetype;

    /// <summary>
    /// 购买的价格
    /// </summary>
    public int goods_price;

    //影响价格（道具或特权）
    public int goods_primecost;

    /// <summary>
    /// 道具id
    /// </summary>
    public string goods_itemid;
    /// <summary>
    /// 对应道具的数量
    /// </summary>
    public string goods_num;

    /// <summary>
    /// 赠送的番鸭数量
    /// </summary>
    public string goods_giftnum;

    
    public int goods_state;

    public int goods_sort;

    /// <summary>
    /// 购买的日期
    /// </summary>
    public string goods_startime;
    public string goods_endtime;

    public string goods_off;

}
