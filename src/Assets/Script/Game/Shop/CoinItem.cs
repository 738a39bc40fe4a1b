/*
 * Fills one row of the shop's gold-coin list from a shop config record. When its button is
 * clicked, it checks the diamond balance and then requests the purchase from the server.
 */
using torvatra.Common;
using torvatra.D_shop;
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

/// <summary>
/// Gold coin item
/// </summary>
public class CoinItem : con_shop_cion
{
    private GImage m_line;  // Split line
    private shop _shopInfo; //Item information

    public override void ConstructFromXML(XML cxml)
    {
        base.ConstructFromXML(cxml);

        // Looked up once when the component is built from its package XML, so SetItem can show it.
        m_line = GetChild("shop_line").asImage;
    }

	/// <summary>
	/// Prop initialization
	/// </summary>
	/// <param name="p_infomation"></param>
	public void SetItem(shop p_infomation)
    {
        _shopInfo = p_infomation;

        m_zzq_cion.url = UIPackage.GetItemURL("D_shop", p_infomation.goods_icon);
        m_font_num_02.text = p_infomation.goods_num.ToString();
        // The total is the base amount plus the gift, both parsed from strings: goods_num "100"
        // with goods_giftnum "20" shows 120, and a non-numeric value makes int.Parse throw.
        m_font_num_01.text = (int.Parse(p_infomation.goods_num) + int.Parse(p_infomation.goods_giftnum)).ToString();
        m_line.visible = true;

        ((con_common_button_06)m_common_button_06).m_font_xuanze.text = p_infomation.goods_price.ToString();
        ((con_common_button_06)m_common_button_06).m_zzq_.url = UIPackage.GetItemURL("Common", "common_diamond_01");
        m_common_button_06.onClick.Add(OnItemClick);

        // Selective gift package
        if (p_infomation.goods_primecost == 1)
        {
            m_c1.selectedIndex = 0;
        }
        else
        {
            m_c1.selectedIndex = 1;
        }

		// Discount
		m_shop_cx.visible = p_infomation.goods_off == "1" ? true : false;
	}    

	/// <summary>
	/// Item click
	/// </summary>
	/// <param name="context"></param>
	private  void OnItemClick(EventContext context)
    {
        // A true result from the diamond check stops the click before the sound plays or any
        // request is sent.
        if (PromptManager.Instance.LackOfDiamondNumber(_shopInfo.goods_price)) return;

        Debug.Log("buy coin");
        AudioBuilder.Instance.Build("Sound_button_01", false);

        Singleton<ServerConnection>.Instance.BuyInStores(_shopInfo.goods_id);
    }
}
