// Holder of every config table manager; reads the tables (row class name + ".json") from the downloaded folder.
using System.Collections.Generic;
using System.IO;
using LitJson;
using UnityEngine;

/// <summary>
/// 配置表管理: 各表的管理器, 从下载的配置表文件夹读取 (文件名为行类名 + ".json")
/// </summary>
public class ConfigManager
{
    /// <summary>
    /// The shown managers hold no rows until LoadData calls their Load.
    /// </summary>
    public static WordStock wordStock = new WordStock();
    public static ItemManager itemManager = new ItemManager();
    public static name_colorManager nameColor = new name_colorManager();
    public static NametableManager nameTable = new NametableManager();
    public static rank_gameManager rank_gameManager = new rank_gameManager();
    public static Rank_rewardManager rankRewardManager = new Rank_rewardManager();
    public static PlayerAssignmentManager playerAssignmentMananger = new PlayerAssignmentManager();
    public static Player_infoMananger player_infoMananger = new Player_infoMananger();
    public static Player_levelManager player_levelManager = new Player_levelManager();
    public static HideItemManager hideItemManager = new HideItemManager();
    public static Seek_listManager seek_listManager = new Seek_listManager();
    public static ShopManager shopManager = new ShopManager();
    public static ScenelManager scenelManager = new ScenelManager();
    public static ConstantManager constantManager = new ConstantManager();
    public static RewardConstantManager rewardConstantMananger = new RewardConstantManager();
    public static Tools_itemManager tools_itemManager = new Tools_itemManager();
    public static DailytaskManager dailytaskManager = new DailytaskManager();
    public static AchieveManager m_achieveManager = new AchieveManager();
    public static ShareRewardManager m_shareRewardManager = new ShareRewardManager();
    public static SignPropManager m_signPropManager = new SignPropManager();
    public static WishManager m_wishManager = new WishManager();
    public static WishTaskManager m_wishTaskManager = new WishTaskManager();
    public static SetManager m_setManager = new SetManager();
    public static ActListManager m_actListManager = new ActListManager();
    public static ExchangeManager m_exchangeManager = new ExchangeManager();
    public static FirstGiftManager m_firstGift = new FirstGiftManager();
    public static RouletteOneManager m_roiletteOneManager = new RouletteOneManager();
    public static RouletteTwoManager m_roiletteTwoManager = new RouletteTwoManager();

    /// <summary>
    /// 读取一张配置表: 行类名.json, 行的数组
    /// </summary>
    public static List<T> Load<T>()
    {
        // The file name is the row class name, joined to configPath by plain concatenation, so
        // configPath must end in a separator. For example, Load<word>() reads configPath +
        // "word.json".
        string l_file = ConfigUpdate.configPath + typeof(T).Name + ".json";
        // A missing file logs an error and returns an empty list, so the calling manager ends up
        // with no rows rather than a null list.
        if (!File.Exists(l_file))
        {
            Debug.LogError("配置表不存在::" + l_file);
            return new List<T>();
        }
        // The file must hold a JSON array of rows. LitJson fills each row's public fields by key
        // name, so the field names of the row classes must match the table's keys.
        return JsonMapper.ToObject<List<T>>(File.ReadAllText(l_file));
    }

    /// <summary>
    /// 读取全部配置表
    /// </summary>
    public static void LoadData()
    {
        // Loads each table in turn. Calling it again reloads everything: WordStock clears its
        // lookups first, and the activity managers replace their lists. A manager that reads
        // several files, such as WordStock with word and ban_word, does so inside its own Load.
        wordStock.Load();
        itemManager.Load();
        nameColor.Load();
        nameTable.Load();
        rank_gameManager.Load();
        rankRewardManager.Load();
        playerAssignmentMananger.Load();
        player_infoMananger.Load();
        player_levelManager.Load();
        hideItemManager.Load();
        seek_listManager.Load();
        shopManager.Load();
        scenelManager.Load();
        constantManager.Load();
        rewardConstantMananger.Load();
        tools_itemManager.Load();
        dailytaskManager.Load();
        m_achieveManager.Load();
        m_shareRewardManager.Load();
        m_signPropManager.Load();
        m_wishManager.Load();
        m_wishTaskManager.Load();
        m_setManager.Load();
        m_actListManager.Load();
        m_exchangeManager.Load();
        m_firstGift.Load();
        m_roiletteOneManager.Load();
        m_roiletteTwoManager.Load();
    }
}
