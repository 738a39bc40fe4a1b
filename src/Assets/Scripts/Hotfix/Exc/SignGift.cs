/*
 * Drives the monthly sign-in page. The constructor subscribes AddItem to ActivityFunctionListener,
 * wraps the model graph in a RenderImage, builds the day cells and hooks the sign and make-up
 * buttons. AddItem rebuilds the cells only while m_refreshFace is set: at first build, and after
 * either button sends its request. On other calls it may report the current day's reward to
 * analytics. Close must be called to unsubscribe and release the model.
 */
using torvatra.Z_Huodong;
using FairyGUI;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 签到礼包
/// </summary>
public class SignGift
{
    private con_huodong_ban_01 m_con;


    /// <summary>
    /// 3DModel
    /// </summary>
    private RenderImage m_model;


    /// <summary>
    /// 补签需要的钻石数
    /// </summary>
    private int m_requairMoney;

    /// <summary>
    /// 补签需要的天数
    /// </summary>
    private int m_requairDay;


    /// <summary>
    /// Cells from the last rebuild; they are disposed and the list cleared at the start of the next
    /// rebuild.
    /// </summary>
    private List<ItemSignExt> m_allSignItem = new List<ItemSignExt>();


    /// <summary>
    /// 是否需要刷新界面－首次进入游戏第一次进入
    /// </summary>
    private bool m_refreshFace = true;

    /// <summary>
    /// 是否首次进入
    /// </summary>
    private bool m_firstEnter = true;

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="con">con.</param>
    public SignGift(con_huodong_ban_01 con)
    {
        // The constructor's own AddItem call uses up the initial m_refreshFace, so the listener
        // only rebuilds after a button click sets the flag again.
        AccountSystem.ActivityFunctionListener.AddListener(AddItem);
        m_con = con;
        m_model = new RenderImage(m_con.m_huodong_ban_qd_02.m_graph_model);

        AddItem();
        BindEvent();
    }



    /// <summary>
    /// 添加界面里的item
    /// </summary>
    private void AddItem()
    {
        // With no rebuild pending, the first call only clears m_firstEnter. Later calls look up
        // the config entry at daily_count and report it if its item is 101. This indexing throws
        // if daily_count is not below the list's length.
        if (!m_refreshFace)
        {
            if (m_firstEnter)
            {
                m_firstEnter = false;
            }
            else
            {
                int day = Singleton<AccountSystem>.Instance.m_activityData.pad.daily_count;
                if (ConfigManager.m_signPropManager.GetMouthInfo()[day].reward_itemid == 101)
                {
                    TalkingDataManager.Instance.playerGetSystemReward(ConfigManager.m_signPropManager.GetMouthInfo()[day].item_count, "签到赠送");
                }
            }
            return;
        }
        // Cleared before rebuilding so that later listener events without a click take the
        // no-rebuild path.
        m_refreshFace = false;
        for (int i = 0; i < m_allSignItem.Count; i++)
        {
            m_allSignItem[i].Dispose();
        }
        m_allSignItem.Clear();
        List<activity_sign_in> m_signProps = ConfigManager.m_signPropManager.GetMouthInfo();
        int signedDay = Singleton<AccountSystem>.Instance.m_activityData.pad.daily_count;
        int signDay = ConfigManager.m_signPropManager.GetDayNum();

        //今天的日期
        int presentDay = Singleton<ServerConnection>.Instance.serverDate.Day;
        //今天是否已经签到
        bool canSign = ConfigManager.m_signPropManager.CanSign();

        int repairDay = Singleton<AccountSystem>.Instance.m_activityData.pad.daily_repair;

        m_requairDay = 0;
        //需要补签的天数
        for (int i = 0; i < m_signProps.Count; i++)
        {
            // Bit i of daily_repair marks day i; for example daily_repair 5 (binary 101) sets days
            // 0 and 2, so m_requairDay becomes 2.
            int temp = getbyteval(repairDay, (int)(Mathf.Pow(2, i)));
            if (temp == 1)
            {
                m_requairDay++;
            }
        }

        //补签需要钻石数=（需要补签的天数+1）*单个道具的价格
        m_requairMoney = (m_requairDay + 1) * ConfigManager.m_setManager.GetSetInfo().sign_in_diamond;

        // Cells start at signDay. Indices below 16 + signDay go into the first list and the rest
        // into the second, for example days 0 to 15 and then 16 onward when signDay is 0.
        for (int i = signDay; i < m_signProps.Count; i++)
        {
            // Shows the day of month minus the signed count, for example 20 − 18 gives "2".
            m_con.m_huodong_button_qd.m_fount_qd_02.text = (presentDay - signedDay).ToString();
      
            if (i < m_signProps.Count)
            {
                NGUIDebug.Log("8");
                // Relies on the package binding huodong_ban_qd_01 to ItemSignExt; the as cast
                // gives null otherwise.
                ItemSignExt item = UIPackage.CreateObject("Z_Huodong", "huodong_ban_qd_01") as ItemSignExt;
                bool isSeek = item.SetItemInfo(m_signProps[i], i, signDay);
                if (i < 16 + signDay)
                {
                    m_con.m_list_qd_01.AddChild(item);
                }
                else
                {
                    m_con.m_list_qd_02.AddChild(item);
                }
                m_allSignItem.Add(item);

                //item的色块显示
                if (i < signedDay)
                {
                    if (getbyteval(repairDay, (int)(Mathf.Pow(2, i))) == 0)
                    {
                        item.SetStage(SignItemType.GET);
                    }
                    else
                    {
                        item.SetStage(SignItemType.REPAIR);
                    }
                }

                else if (i == signedDay)
                {
                    if (canSign)
                    {
                        m_con.m_huodong_button_qd.m_c1.selectedIndex = 0;
                        item.SetIsChoose(true);
                    }
                    else
                    {
                        m_con.m_huodong_button_qd.m_c1.selectedIndex = 2;
                        if (signedDay < presentDay)
                        {
                            m_con.m_huodong_button_qd.m_c1.selectedIndex = 1;
                            item.SetIsChoose(true);
                            item.SetStage(SignItemType.NEEDREPAIR);
                        }
                        else if (signedDay == presentDay)
                        {
                            m_con.m_huodong_button_qd.m_c1.selectedIndex = 2;
                        }  
                    }
                }

                else if (i < presentDay)
                {
                    item.SetStage(SignItemType.NEEDREPAIR);
                }
                if (isSeek)
                {
                    // The banner count is days from the next unsigned day, for example a role on
                    // day 10 with 7 signed gives 4; with several role cells the last one wins.
                    SetRoleBan(m_signProps[i].reward_itemid, i - signedDay + 1, item.GetType());
                }
            }
        }
        // The make-up cost label is set once, after all cells exist.
        m_con.m_huodong_button_qd.m_huodong_button10.m_font_02.text = m_requairMoney.ToString();
    }

    /// <summary>
    /// 设置人物横幅
    /// </summary>
    private void SetRoleBan(int roleId,int num,SignItemType type)
    {
        // Only five star slots exist, so seek_quality must not exceed five.
        seek_list seekInfo = ConfigManager.seek_listManager.GetRoleInfo(roleId);

        List<con_huodong_star> stars = new List<con_huodong_star>();
        stars.Add(m_con.m_huodong_ban_qd_02.m_huodong_star_01);
        stars.Add(m_con.m_huodong_ban_qd_02.m_huodong_star_02);
        stars.Add(m_con.m_huodong_ban_qd_02.m_huodong_star_03);
        stars.Add(m_con.m_huodong_ban_qd_02.m_huodong_star_04);
        stars.Add(m_con.m_huodong_ban_qd_02.m_huodong_star_05);


        m_con.m_huodong_ban_qd_02.m_font_01.text = num >= 0 ? num.ToString() : "0";

        // NEEDREPAIR leaves banner controller m_c2 on its current page.
        switch (type)
        {
            case SignItemType.GET:
                m_con.m_huodong_ban_qd_02.m_c2.selectedIndex = 1;
                break;
            case SignItemType.NEEDREPAIR:

                break;
            case SignItemType.NOGET:
                m_con.m_huodong_ban_qd_02.m_c2.selectedIndex = 0;
                break;
            case SignItemType.REPAIR:
                m_con.m_huodong_ban_qd_02.m_c2.selectedIndex = 2;
                break;
            default:
                break;
        }
  
        if (seekInfo != null)
        {
            //设置角色名
            m_con.m_huodong_ban_qd_02.m_font_heroname.text = seekInfo.seek_name;
            //设置角色星级
            for (int i = 0; i < seekInfo.seek_quality; i++)
            {
                stars[i].m_c1.selectedIndex = 1;
            }
            //设置角色Model
            m_model.LoadModel("Person/" + seekInfo.seek_model, Material_Type.un理图).AddComponent<CharaterPlayAnimator>().Init(seekInfo);
            m_model.modelRoot.localPosition = new Vector3(0, -1, 5);
            m_model.modelRoot.localScale = new Vector3(2, 2,2);
            m_model.modelRoot.localRotation = Quaternion.Euler(0, 180, 0);
        }
    }

    /// <summary>
    /// 绑定事件
    /// </summary>
    private void BindEvent()
    {
        m_con.m_huodong_button_qd.m_huodong_button09.onClick.Add(OnSignClick);
        m_con.m_huodong_button_qd.m_huodong_button10.onClick.Add(OnRepairSignClick);
    }

    /// <summary>
    /// 签到事件
    /// </summary>
    private void OnSignClick()
    {
        //按钮声音
        AudioBuilder.Instance.Build("Sound_button_01", false);

        // Unhooked to block repeat requests, and nothing here re-adds it. Setting m_refreshFace
        // makes the listener's next AddItem call rebuild the page.
        m_con.m_huodong_button_qd.m_huodong_button09.onClick.Remove(OnSignClick);
        m_refreshFace = true;
        Singleton<ServerConnection>.Instance.SendActivityData(3, 0, string.Empty);
    }

    /// <summary>
    /// 补签事件
    /// </summary>
    private void OnRepairSignClick()
    {
        //按钮声音
        AudioBuilder.Instance.Build("Sound_button_01", false);

        // The cost is (missed days + 1) × sign_in_diamond, for example 2 missed days at a price of
        // 10 gives 30.
        if (m_requairMoney<= Singleton<AccountSystem>.Instance.numberOfDiamond)
        {
            m_refreshFace = true;
            // Sends the same request (3, 0) as signing; the make-up button stays bound.
            Singleton<ServerConnection>.Instance.SendActivityData(3, 0, string.Empty);

            TalkingDataManager.Instance.playerOnPurchase("钻石补签", 1, (m_requairDay + 1) * ConfigManager.m_setManager.GetSetInfo().sign_in_diamond);
        }
        else
        {
            PromptManager.Instance.LackOfDiamondNumber(m_requairMoney);
        }
    }

    /// <summary>
    /// 关闭
    /// </summary>
    public void Close()
    {
        // Must pair with the constructor: this removes the listener and releases the render model.
        AccountSystem.ActivityFunctionListener.RemoveListener(AddItem);
        m_model.UnloadModel();
        m_model.Dispose();
    }

    /// <summary>
    /// 按位与
    /// </summary>
    public int getbyteval(int a, int b)
    {
        // Returns 1 when a and b share any set bit, for example (5, 4) gives 1 and (5, 2) gives 0.
        return ((a&b)!=0)?1:0;
    }
}
