/*
 * Fills the value-gift panel from shop config. The constructor splits the goods ids and counts,
 * shows the count for id 101 in m_font_03 and for id 102 in m_font_01, and ignores other ids. It
 * also shows the price and five times the price. The buy button passes success straight to
 * SDKCallBack, which sends activity request (2, 0).
 */
using torvatra.Z_Huodong;
using FairyGUI;

public class SuperValue
{
    private con_huodong_ban_lb_01 m_con;
    /// <summary>
    /// 构造函数
    /// </summary>
    public SuperValue(con_huodong_ban_lb_01 con)
    {
        m_con = con;
        shop shopInfo = ConfigManager.shopManager.GetSuperValueGiftInfo();
        string[] itemIds = shopInfo.goods_itemid.Split(';');
        string[] itemCount = shopInfo.goods_num.Split(';');
        // Ids and counts are paired by position; int.Parse throws on a non-numeric id.
        for (int i = 0; i < itemIds.Length; i++)
        {
            switch (int.Parse(itemIds[i]))
            {
                case 101:
                    m_con.m_font_03.text = "x" + itemCount[i];
                    break;
                case 102:
                    m_con.m_font_01.text = "x" + itemCount[i];
                    break;
                default:

                    break;
            }
        }
        m_con.m_font_07.text = shopInfo.goods_price.ToString();
        // The second label is five times the price, for example 6 gives "30".
        m_con.m_font_06.text = (shopInfo.goods_price * 5).ToString();
        m_con.m_huodong_button15.onClick.Add(OnBuyNowClick);
    }

    /// <summary>
    /// 奖励界面马上购买
    /// </summary>
    private void OnBuyNowClick()
    {
        //按钮声音
        AudioBuilder.Instance.Build("Sound_button_01", false);

        // Passes true directly, so every click sends the request.
        SDKCallBack(true);
    }

    /// <summary>
    /// 购买成功返回
    /// </summary>
    private void SDKCallBack(bool success)
    {
        // A false result sends nothing.
        if (success)
        {
            Singleton<ServerConnection>.Instance.SendActivityData(2, 0, string.Empty);
        }
    }
}
