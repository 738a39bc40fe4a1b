/*
 * Loads shop config rows through ConfigManager.Load<shop> and indexes them three ways: by
 * goods_id, by shop_type cast to ShopType, and by goods_itemid. Load clears every index first, so
 * it can be called again to reload.
 */
using System.Collections.Generic;
using LitJson;

public class ShopManager
{
    private List<shop> datas;

    public Dictionary<int, shop> dic = new Dictionary<int, shop>();

    public Dictionary<ShopType, List<shop>> shopDic = new Dictionary<ShopType, List<shop>>();

    public Dictionary<string, List<shop>> shopOfItemId = new Dictionary<string, List<shop>>();

    public ShopManager()
    {
    }

    public void Load()
    {
        if (this.datas != null)
        {
            this.datas.Clear();
        }
        this.dic.Clear();
        this.shopDic.Clear();
        this.shopOfItemId.Clear();
        this.datas = ConfigManager.Load<shop>();
        for (int i = 0; i < this.datas.Count; i++)
        {
            // A repeated goods_id makes Dictionary.Add throw and stops the load partway.
            this.dic.Add(this.datas[i].goods_id, this.datas[i]);
            if (!this.shopDic.ContainsKey((ShopType)this.datas[i].shop_type))
            {
                this.shopDic.Add((ShopType)this.datas[i].shop_type, new List<shop>());
            }
            this.shopDic[(ShopType)this.datas[i].shop_type].Add(this.datas[i]);
            if (!this.shopOfItemId.ContainsKey(this.datas[i].goods_itemid))
            {
                this.shopOfItemId.Add(this.datas[i].goods_itemid, new List<shop>());
            }
            this.shopOfItemId[this.datas[i].goods_itemid].Add(this.datas[i]);
        }
        UnityEngine.Debug.Log("ShopManager datas : " + JsonMapper.ToJson(this.datas));
    }

    public shop GetSetNicknameInfomation()
    {
        // Fixed goods ids; the indexer throws KeyNotFoundException if the row is absent from the
        // loaded table.
        return this.dic[4001];
    }

    public shop GetSuperValueGiftInfo()
    {
        return this.dic[4003];
    }
}
