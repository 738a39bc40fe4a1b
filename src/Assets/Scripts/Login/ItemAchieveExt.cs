/*
 * One milestone row in the achievement list. SetItemInfo stores the id, reads the milestone
 * config, shows progress as stored value plus item_num over milestone_need, adds one reward icon
 * per ';'-separated item id, and switches to the claimable page once progress reaches the need.
 * Clicking the claim button asks the server for the reward and, when item 101 is among the
 * rewards, reports its paired count to TalkingData.
 */
using System.Collections.Generic;
using FairyGUI;
using FairyGUI.Utils;

public class ItemAchieveExt : torvatra.Common.con_common_lcb_01
{
    private int m_achieveId = 0;

    public override void ConstructFromXML(XML xml)
    {
        base.ConstructFromXML(xml);
        m_common_button_25.onClick.Add(OnGetPropClick);
    }

    public void SetItemInfo(int achieveId)
    {
        m_achieveId = achieveId;

        milestone info = ConfigManager.m_achieveManager.GetAchieveInfo(achieveId);
        if (info == null)
        {
            return;
        }

        int val = 0;
        if (Singleton<AccountSystem>.Instance.m_achieveData.ContainsKey(achieveId))
        {
            val = Singleton<AccountSystem>.Instance.m_achieveData[achieveId];
        }

        m_font_num.text = (val + info.item_num) + "/" + info.milestone_need;
        // Integer percent, e.g. stored 3 plus item_num 1 over a need of 8 gives 400 / 8 = 50.
        m_common_jdt_site.value = (val + info.item_num) * 100 / info.milestone_need;
        m_fount_task.text = ConfigManager.m_achieveManager.GetAchieveText(achieveId);
        
        // Reward ids and counts are parallel ';'-separated lists; index i of one pairs with index
        // i of the other.
        string[] item = info.reward_itemid.Split(new[] {';'});
        string[] count = info.item_count.Split(new[] { ';' });
        for (int i = 0; i < item.Length; i++)
        {
            torvatra.Common.con_common_lcb_02 reward = torvatra.Common.con_common_lcb_02.CreateInstance();
            reward.m_fount_num.text = "x" + count[i];
            reward.m_zzq_dj.url = UIPackage.GetItemURL("Common", ConfigManager.itemManager.GetItemIco(int.Parse(item[i])));
            m_list_jl.AddChild(reward);
        }
        
        if (val + info.item_num >= info.milestone_need)
        {
            m_c1.selectedIndex = 1;
        }
    }

    private void OnGetPropClick()
    {
        // Removed first so repeated clicks send only one claim request for this row.
        m_common_button_25.onClick.Remove(OnGetPropClick);
        AudioBuilder.Instance.Build("Sound_button_01");
        Singleton<ServerConnection>.Instance.GetAchieveProp(m_achieveId);
        milestone info = ConfigManager.m_achieveManager.GetAchieveInfo(m_achieveId);
        string[] item = info.reward_itemid.Split(new[] { ';' });
        for (int i = 0; i < item.Length; i++)
        {
            // Only the first 101 entry is reported, using the count at the same index.
            if (item[i] == "101")
            {
                string[] count = info.item_count.Split(new[] { ';' });
                TalkingDataManager.Instance.playerGetSystemReward(int.Parse(count[i]), "里程碑获得");
                break;
            }
        }
    }
}
