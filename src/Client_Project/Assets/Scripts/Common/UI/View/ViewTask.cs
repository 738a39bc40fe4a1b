/*
 * A daily task panel with three fixed slots. It redraws each time AccountSystem.taskListener fires
 * while open, and the listener is removed in Close. Progress comes from AccountSystem.taskData,
 * keyed by task id, and task details from the dailytaskManager config. A slot whose progress meets
 * its need becomes clickable, and claiming it sends TaskFinish for that id.
 */
using torvatra.Common;
using FairyGUI;
using System.Collections.Generic;

public class ViewTask : BasePanelManager
{
    private con_common_dailytasks_main1 _view;
    /// <summary>
    /// Slot i shows the i-th taskData key after -1 is removed, in the order the slots are added in
    /// ViewInit.
    /// </summary>
    List<con_common_jdt_task01> _taskUI = new List<con_common_jdt_task01>();
    protected override PackageDat package
    {
        get { return new PackageDat("Common", "common_dailytasks_main1", new[]{"UI/Common"}); }
    }

    protected override void ViewInit()
    {
        IsAddGaryBackground();
        _view = m_mainView.ui as con_common_dailytasks_main1;
        PlayOpenPanelAni();
        _view.m_common_close_button.onClick.Add(BtCloseCallback);
        _taskUI.Add(_view.m_common_jdt_task01_1);
        _taskUI.Add(_view.m_common_jdt_task01_2);
        _taskUI.Add(_view.m_common_jdt_task01_3);
        // Registered after the slots are filled, so they exist before any callback runs.
        AccountSystem.taskListener.AddListener(OnTaskDatCallback, true);
    }
      
    protected override void Close()
    {
        base.Close();
        // Removing the listener stops later task updates from writing to this closed panel.
        AccountSystem.taskListener.RemoveListener(OnTaskDatCallback);
    }
    /// <summary>
    /// 领取奖励
    /// </summary>
    private void BtGetRewardCallback(EventContext p_context)
    {
        AudioBuilder.Instance.Build("Sound_button_01");
        // Strips the slot's listeners before sending, so a second click cannot send the claim
        // again. OnTaskDatCallback adds the handler back if the task still qualifies.
        p_context.sender.RemoveEventListeners();
        // The task id is read back from the gameObjectName that OnTaskDatCallback stored on the
        // slot.
        Singleton<ServerConnection>.Instance.TaskFinish(int.Parse((p_context.sender as GObject).gameObjectName));
        var t_item = ConfigManager.dailytaskManager.dic[int.Parse((p_context.sender as GObject).gameObjectName)];
        // Only a reward_id of "101" is reported to analytics, with the config's reward_count.
        if (t_item.reward_id == "101")
        {
            TalkingDataManager.Instance.playerGetSystemReward(int.Parse(t_item.reward_count), "完成每日任务赠送");
        }
    }

    private void BtCloseCallback(EventContext p_context)
    {
        // Sends the mainViewAnimation event before playing the sound and closing.
        BindAll.mainViewAnimation.SendEvent();
        AudioBuilder.Instance.Build("Sound_button_02");
        OnClosePanel(0f);
    }

    private void OnTaskDatCallback()
    {
        string t_str = "[TASKDATA]:";
        foreach (var item in Singleton<AccountSystem>.Instance.taskData)
        {
            t_str += "//ID:" + item.Key + ",Progress:" + item.Value;
        }
        UnityEngine.Debug.Log(t_str);
        List<int> t_tempList = new List<int>(Singleton<AccountSystem>.Instance.taskData.Keys);
        // The -1 key is dropped so it does not take a slot.
        t_tempList.Remove(-1);
        for (int i = 0; i < t_tempList.Count; i++)
        {
            float t_process = Singleton<AccountSystem>.Instance.taskData[t_tempList[i]];
            var t_item = ConfigManager.dailytaskManager.dic[t_tempList[i]];
            // Task text is looked up by task id, with task_need filled into its placeholder.
            _taskUI[i].m_fount_task.text = string.Format(ConfigManager.wordStock.GetString(t_tempList[i].ToString()), t_item.task_need);
            _taskUI[i].m_fount_num_2.text = string.Format("({0}/{1})", t_process, t_item.task_need);
            // t_process is a float, so the division keeps fractions: progress 3 of a need of 5
            // shows "(3/5)" and a bar of 60.
            _taskUI[i].m_common_jdt_site.value = t_process / t_item.task_need * 100f;
            _taskUI[i].m_zzq_dj.url = UIPackage.GetItemURL("Common", ConfigManager.itemManager.GetItemIco(int.Parse(t_item.reward_id), true));
            _taskUI[i].m_fount_num.text = "x" + t_item.reward_count;
            if (t_process >= t_item.task_need)
            {
                // Page 2 means claimable. The task id is stored in gameObjectName for
                // BtGetRewardCallback to read.
                _taskUI[i].m_c1.selectedIndex = 2;
                _taskUI[i].onClick.Add(BtGetRewardCallback);
                _taskUI[i].gameObjectName = t_item.dailytask_id.ToString();
            }
            else if (t_process == -1)
            {
                // A progress of -1 gives page 0 with a full bar and a need/need label. This check
                // comes after the >= check, and -1 is below any positive need, so it is not caught
                // there.
                _taskUI[i].m_c1.selectedIndex = 0;
                _taskUI[i].m_fount_num_2.text = string.Format("({0}/{1})", t_item.task_need, t_item.task_need);
                _taskUI[i].m_common_jdt_site.value = 100;

            }
            else
            {
                // Any other progress below the need shows page 1.
                _taskUI[i].m_c1.selectedIndex = 1;
            }
        }
    }
}
