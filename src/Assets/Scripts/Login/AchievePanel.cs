/*
 * Shows the milestone list. On open it registers AddItem with AccountSystem.AchieveListener, casts
 * the view, builds the list and plays the open animation. AddItem rebuilds the whole list on each
 * call from the account's achievement data and the configured milestone groups, putting
 * ready-to-claim entries before unfinished ones. ExtendInit maps the list item resource to
 * ItemAchieveExt so the created items can be cast to it. OnCloseClick undoes the listener
 * registration before playing the close animation.
 */
using System.Collections.Generic;
using torvatra.Common;
using FairyGUI;

public class AchievePanel : BasePanelManager
{
    private con_common_lcb_main m_achieve;

    /// <summary>
    /// 面板资源包信息
    /// </summary>
    protected override PackageDat package
    {
        get { return new PackageDat("Common", "common_lcb_main", new[] {"UI/Common"}); }
    }
    
    /// <summary>
    /// 界面初始化
    /// </summary>
    protected override void ViewInit()
    {
        // Undone only in OnCloseClick, so while the panel is open the list is rebuilt whenever
        // this listener calls AddItem.
        AccountSystem.AchieveListener.AddListener(AddItem);
        m_achieve = (con_common_lcb_main) m_mainView.ui;
        IsAddGaryBackground();
        AddItem();
        PlayOpenPanelAni();
        BindEvent();
    }

    /// <summary>
    /// 绑定事件
    /// </summary>
    private void BindEvent()
    {
        m_achieve.m_common_lcb_main1.m_common_close_button.onClick.Add(OnCloseClick);
    }

    protected override void ExtendInit()
    {
        // Makes UIPackage.CreateObject for common_lcb_01 return an ItemAchieveExt, which AddItem's
        // casts rely on.
        UIObjectFactory.SetPackageItemExtension(UIPackage.GetItemURL("Common", "common_lcb_01"), typeof (ItemAchieveExt));
    }
    
    /// <summary>
    /// 添加里程碑内容
    /// </summary>
    protected void AddItem()
    {
        GObject[] childs = m_achieve.m_common_lcb_main1.m_list_achieve.GetChildren();
        // Disposes every existing child, walking backwards, so each call rebuilds the list from
        // nothing.
        for (int i = childs.Length - 1; i >= 0; i--)
        {
            childs[i].Dispose();
        }

        Dictionary<int, int> achieveData = Singleton<AccountSystem>.Instance.m_achieveData;
        List<int> unCompleteList = new List<int>();
        List<int> completeList = new List<int>();
        
        // Groups 1 through 20 are scanned, and each adds at most one entry: the first milestone in
        // sorted order whose stored value is not -1.
        for (int i = 1; i < 21; i++)
        {
            List<milestone> tempGroup = ConfigManager.m_achieveManager.GetGroupAchieveByGroup(i);
            
            // Uses milestone's own ordering, so the scan below meets each group's milestones in
            // that order.
            tempGroup.Sort();
            for (int j = 0; j < tempGroup.Count; j++)
            {
                if (achieveData.ContainsKey(tempGroup[j].milestone_id))
                {
                    //-1表示已领取
                    if (achieveData[tempGroup[j].milestone_id] != -1)
                    {
                        // Stored progress plus item_num against the need, e.g. stored 3 plus
                        // item_num 2 reaches a need of 5 and counts as complete.
                        if (achieveData[tempGroup[j].milestone_id] + tempGroup[j].item_num >= tempGroup[j].milestone_need)
                        {
                            completeList.Add(tempGroup[j].milestone_id);
                        }
                        else
                        {
                            unCompleteList.Add(tempGroup[j].milestone_id);
                        }
                        break;
                    }
                }
                else
                {
                    // No stored progress for this milestone, so only item_num counts toward
                    // milestone_need.
                    if (tempGroup[j].item_num >= tempGroup[j].milestone_need)
                    {
                        completeList.Add(tempGroup[j].milestone_id);
                    }
                    else
                    {
                        unCompleteList.Add(tempGroup[j].milestone_id);
                    }
                    break;
                }
            }
        }

        // Completed entries are added first so they appear above unfinished ones.
        for (int i = 0; i < completeList.Count; i++)
        {
            ItemAchieveExt item = UIPackage.CreateObject("Common", "common_lcb_01") as ItemAchieveExt;
            item.SetItemInfo(completeList[i]);
            m_achieve.m_common_lcb_main1.m_list_achieve.AddChild(item);
        }

        for (int i = 0; i < unCompleteList.Count; i++)
        {
            ItemAchieveExt item = UIPackage.CreateObject("Common", "common_lcb_01") as ItemAchieveExt;
            item.SetItemInfo(unCompleteList[i]);
            m_achieve.m_common_lcb_main1.m_list_achieve.AddChild(item);
        }

        //当没有数据时，置为空白状态
        if (completeList.Count == 0 && unCompleteList.Count == 0)
        {
            // Page 1 of m_c1 is the empty-list state.
            m_achieve.m_common_lcb_main1.m_c1.selectedIndex = 1;
        }
    }
    
    private void OnCloseClick()
    {
        AudioBuilder.Instance.Build("Sound_button_02");
        // Unregisters AddItem before the close animation so later achievement updates no longer
        // rebuild this list.
        AccountSystem.AchieveListener.RemoveListener(AddItem);
        PlayClosePanelAni();
    }
}
