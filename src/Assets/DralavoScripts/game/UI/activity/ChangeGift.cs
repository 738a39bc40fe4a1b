/*
 * Handles the redeem-code activity. The redeem button sends the typed code to the server. When the
 * account system raises its change-gift event, the resulting errcode is turned into a prompt,
 * except that a successful redemption instead reports its 101 rewards to TalkingData.
 */
using torvatra;
using torvatra.Z_Huodong;
using FairyGUI;
using UnityEngine;
/// <summary>
/// 兑换码
/// </summary>
public class ChangeGift
{
    private con_huodong_ban_dhm_00 m_con;

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="con"></param>
    public ChangeGift(con_huodong_ban_dhm_00 con)
    {
        m_con = con;
        AccountSystem.ChangeGiftListener.AddListener(ShowPrompt);
        BindEvent();
    }

    /// <summary>
    /// 绑定事件
    /// </summary>
    private void BindEvent()
    {
        m_con.m_huodong_ban_dhm_01.m_huodong_button18.onClick.Add(OnChangeClick);
    }
    /// <summary>
    /// 兑换按钮回调
    /// </summary>
    private void OnChangeClick()
    {
        string str = m_con.m_huodong_ban_dhm_01.m_fount_num.text;
        // Empty input sends nothing.
        if (str != string.Empty)
        {
            Debug.Log("领取兑换码");
            Singleton<ServerConnection>.Instance.GetChangeGift(str);
        }
    }

    /// <summary>
    /// 显示兑换状态
    /// </summary>
    private void ShowPrompt()
    {
        string str = string.Empty;
        // Codes 1 to 4 each pick a word-stock tip, with 3 and 4 sharing one. Code 0 is success and
        // shows no prompt.
        switch (Singleton<AccountSystem>.Instance.m_activityData.errcode)
        {
            case 1:
                str = ConfigManager.wordStock.GetString("tip_87");
                break;
            case 2:
                str = ConfigManager.wordStock.GetString("tip_89");
                break;
            case 3:
                str = ConfigManager.wordStock.GetString("tip_88");
                break;
            case 0:
                // reward_id and reward_count are ';'-separated lists read position by position.
                // For example, "101;102" with "50;3" reports 50.
                activity_exchange info = ConfigManager.m_exchangeManager.GetExchangeInfo(Singleton<AccountSystem>.Instance.m_activityData.codetype.ToString());
                if (info != null)
                {
                    string[] id = info.reward_id.Split(';');
                    string[] count = info.reward_count.Split(';');
                    for (int i = 0; i < id.Length; i++)
                    {
                        if (id[i] == "101")
                        {
                            TalkingDataManager.Instance.playerGetSystemReward(double.Parse(count[i]), "兑换码获得");
                        }
                    }
                }
                break;
            case 4:
                str = ConfigManager.wordStock.GetString("tip_88");
                break;
        }
        // Nothing is shown for code 0 or for a code not listed above.
        if (str != string.Empty)
        {
            PromptInformation info = new PromptInformation(str);
            PromptManager.Instance.AddPrompt(info);
        }
    }

    /// <summary>
    /// 销毁 生命周期结束
    /// </summary>
    public void Close()
    {
        // Must be called to drop the listener registered in the constructor.
        AccountSystem.ChangeGiftListener.RemoveListener(ShowPrompt);
    }
}
