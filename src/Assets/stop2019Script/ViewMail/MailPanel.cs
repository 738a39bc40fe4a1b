/*
 * Mail panel. ViewInit hooks AddBtnItem to two AccountSystem mail listeners and builds the list.
 * AddBtnItem rebuilds one button per mail, highest index first, sets red dots and selects that
 * first button; the button's callback, SetFaceInfo, renders the mail's text and rewards. Claim and
 * delete send requests through ServerConnection and remove the matching viewed flag via
 * PlayerInfoSaveData, keeping flag slots aligned with mail indices. ClosePanel runs the close
 * callback, removes both listeners and closes.
 */
using System;
using System.Collections.Generic;
using FairyGUI;
using torvatra.Z_mail;
using torvatra.Z_Huodong;
using torvatra.C_kabao;

public class MailPanel : BasePanelManager
{
    private con_mail_main_1 m_mail;
    //当前选择邮件的下标
    private int m_mailIndex;
    //关闭回调
    private GameDelegate.VoidCallBack m_closeCallBack;
    //聊天无对象
    private con_main_talk m_noProp;
    //聊天有对象、
    private con_main_talk m_prop;
    //邮件Item
    private List<ItemMailBtnExt> m_allMailBtn = new List<ItemMailBtnExt>();

    public void SetCloseCallBack(GameDelegate.VoidCallBack call)
    {
        m_closeCallBack += call;
    }

    protected override PackageDat package
    {
        get
        {
            return new PackageDat("Z_mail","mail_main_1" , "UI/Z_mail", "UI/Z_Huodong" , "UI/C_kabao");
        }
    }

    protected override void ViewInit()
    {
        // Both subscriptions are removed again in ClosePanel.
        AccountSystem.EnterGameMailListener.AddListener(AddBtnItem);
        AccountSystem.MailListener.AddListener(AddBtnItem);
        m_mail = (con_mail_main_1)m_mainView.ui;
        // The first child of each talk list is reused as the text holder: m_noProp for mails
        // without rewards, m_prop for mails with rewards.
        m_noProp = m_mail.m_list_talk2.GetChildAt(0) as con_main_talk;
        m_prop = m_mail.m_list_talk.GetChildAt(0) as con_main_talk;
        AddBtnItem();
        IsAddGaryBackground();
        PlayOpenPanelAni(0);//播放打开界面的动画
        BindEvent();
    }

    protected override void ExtendInit()
    {
        // The cast to ItemMailBtnExt in AddBtnItem relies on this registration making
        // CreateInstance build that class.
        UIObjectFactory.SetPackageItemExtension(UIPackage.GetItemURL("Z_mail", "mail_button_0"), typeof(ItemMailBtnExt));
    }

    private void BindEvent()
    {
        m_mail.m_btn_oneGet.onClick.Add(OnOneGetClick);
        m_mail.m_btn_get.m_Mail_button_01.onClick.Add(OnGetClick);
        m_mail.m_btn_get.m_Mail_button_03.onClick.Add(OnRemoveClick);
        m_mail.m_Mail_button_03.onClick.Add(OnRemoveClick);
        m_mail.m_close.onClick.Add(OnCloseClick);
    }

    private void AddBtnItem()
    {
        // m_c2 starts at 1 and drops to 0 only if some reward mail still has isget 0.
        m_mail.m_c2.selectedIndex = 1;
        if (AccountSystem.Instance.m_mailData.m_allMail.Count > 0)
        {
            m_mail.m_list_hd.RemoveChildren();
            m_allMailBtn.Clear();
            //开始创建Item;
            int sum = AccountSystem.Instance.m_mailData.m_allMail.Count - 1;
            // Walks from the last index down, so with 3 mails the buttons are added for 2, 1 and
            // 0, each keeping its real mail index.
            for (int i = sum; i >= 0; i--)
            {
                con_mail_button_0 btn = con_mail_button_0.CreateInstance() as ItemMailBtnExt;
                (btn as ItemMailBtnExt).SetItemInfo(i, SetFaceInfo);
                // The first button built is selected. Its callback runs SetFaceInfo while
                // m_allMailBtn is still empty, so the deselect loop has nothing to clear yet.
                if (i == sum)
                {
                    m_mailIndex = sum;
                    (btn as ItemMailBtnExt).SetChoose(true);
                }

                #region 红点系统
                // A reward mail shows a dot while isget is 0. A text-only mail ("-1") shows one
                // until its viewed flag is set.
                if (AccountSystem.Instance.m_mailData.m_allMail[i].itemidlist != "-1")
                {
                    // This method only ever makes the button visible; it never hides it.
                    m_mail.m_btn_oneGet.visible = true;
                    if (AccountSystem.Instance.m_mailData.m_allMail[i].isget == 0)
                    {
                        btn.m_c2.selectedIndex = 1; //展示红点
                        m_mail.m_c2.selectedIndex = 0;
                    }
                    else
                    {
                        btn.m_c2.selectedIndex = 0; //不展示红点
                    }

                }
                else
                {
                    if (PlayerInfoSaveData.Instance.GetMailIsWatch(i))
                    {
                        btn.m_c2.selectedIndex = 0; //不展示红点
                    }
                    else
                    {

                        btn.m_c2.selectedIndex = 1; //展示红点
                    }
                }
                #endregion

                m_allMailBtn.Add(btn as ItemMailBtnExt);
                m_mail.m_list_hd.AddChild(btn);
               
            }
        }
        else
        {
            m_mail.m_list_hd.RemoveChildren();
            m_allMailBtn.Clear();
            m_mail.m_c1.selectedIndex = 2;//无邮件
            m_mail.m_c2.selectedIndex = 1;
        }
    }

    private void SetFaceInfo(int index)
    {
        m_mailIndex = index;
        Mail mail = AccountSystem.Instance.m_mailData.m_allMail[index];
        // Text-only mails count as viewed as soon as they are displayed.
        if (AccountSystem.Instance.m_mailData.m_allMail[index].itemidlist == "-1")
        {
            PlayerInfoSaveData.Instance.SetMailIsWatch(index);
        }
        // Every button is deselected, and the calling button then reselects itself. Only mailType
        // 0 is rendered below; other types leave the previous content in place.
        for (int i = 0; i < m_allMailBtn.Count; i++)
        {
            m_allMailBtn[i].SetChoose(false);
        }
        #region 设置内容信息
        //目前using 在数据库创建表的时候约定，0：代表文本，1：代表卡包，2：代码二进制数。。再加
        if (mail.mailType == 0)
        {
            //文本详细信息
            AddNormalText(mail.mailContent);
            // c1 page 1 is the no-reward layout and page 0 the reward layout. Page 2, set in
            // AddBtnItem, means no mail.
            if (mail.itemidlist == "-1")
            {
                m_mail.m_c1.selectedIndex = 1;
            }
            else
            {
                m_mail.m_c1.selectedIndex = 0;
                if (mail.isget == 0)
                {
                    m_mail.m_btn_get.m_c1.selectedIndex = 0;//领取按钮
                }
                else
                {
                    m_mail.m_btn_get.m_c1.selectedIndex = 1;//删除按钮
                }
                // Ids and counts are parallel lists. itemidlist "11;12" with itemcountlist "3;1"
                // builds two entries labelled 3 and 1. int.Parse throws on a non-numeric id.
                string[] idList = mail.itemidlist.Split(';');
                string[] idCount = mail.itemcountlist.Split(';');
                //先重置一下
                GObject[] gs = m_mail.m_list_jl.GetChildren();
                // Old reward entries are disposed before the new ones are added.
                for (int j = 0; j < gs.Length; j++)
                {
                    gs[j].Dispose();
                }
                for (int j = 0; j < idList.Length; j++)
                {
                    con_mail_ban item = con_mail_ban.CreateInstance();

                    global::item facePro = ConfigManager.itemManager.IsFaceId(int.Parse(idList[j]));
                    hide_item hidePro = ConfigManager.hideItemManager.IsHideId(int.Parse(idList[j]));
                    seek_list seekId = ConfigManager.seek_listManager.IsRoleId(int.Parse(idList[j]));
                    item.m_fount_num.text = idCount[j];
                    // Tables are tried in order: hide, item face, seek, then the generic icon. An
                    // id found in several tables takes the first match, and the star count equals
                    // its quality value.
                    if (hidePro != null)
                    {
                        //稀有表情
                        item.m_c1.selectedIndex = 2;
                        item.m_zzq_wp.url = UIPackage.GetItemURL("Labaji", hidePro.hide_id.ToString());
                        for (int m = 0; m < hidePro.hide_quality; m++)
                        {
                            con_huodong_star startItem = con_huodong_star.CreateInstance();
                            startItem.m_c1.selectedIndex = 1;
                            item.m_list_star.AddChild(startItem);
                        }
                    }
                    else if (facePro != null)
                    {
                        //表情
                        item.m_c1.selectedIndex = 1;
                        item.m_zzq_bq.url = UIPackage.GetItemURL("E_Biaoqing", facePro.item_icon);
                    }
                    else if (seekId != null)
                    {
                        //挂件
                        item.m_c1.selectedIndex = 3;
                        // The icon name uses the id modulo 10000, so 3050012 gives "item_head12".
                        item.m_zzq_wp.url = UIPackage.GetItemURL("Common", "item_head" +((int.Parse(idList[j])) % 10000));
                        for (int m = 0; m < seekId.seek_quality; m++)
                        {
                            con_huodong_star startItem = con_huodong_star.CreateInstance();
                            startItem.m_c1.selectedIndex = 1;
                            item.m_list_star.AddChild(startItem);
                        }
                    }
                    else
                    {
                        item.m_c1.selectedIndex = 0;
                        // This one id uses a fixed card pack icon instead of the item table's
                        // icon.
                        if ("9001002" != idList[j])
                        {
                            item.m_zzq_dj.url = UIPackage.GetItemURL("Common", ConfigManager.itemManager.GetItemIco(int.Parse(idList[j]), false));
                        }
                        else
                        {
                            item.m_zzq_dj.url = UIPackage.GetItemURL("C_kabao", "kabao_box_01");
                        }
                    }
                    //加载外观
                    m_mail.m_list_jl.AddChild(item);
                }
            }
        }

        #endregion
    }

    private void AddNormalText(string str)
    {
        Mail mail = AccountSystem.Instance.m_mailData.m_allMail[m_mailIndex];
        // Reads m_mailIndex, which SetFaceInfo sets before calling here.
        if (mail.itemidlist == "-1")
        {
            //无奖励
            m_noProp.m_font_talk.text = str;
            // The height follows the text height so the talk box fits its content.
            m_noProp.height = m_noProp.m_font_talk.textHeight;
        }
        else
        {
            m_prop.m_font_talk.text = str;
            m_prop.height = m_prop.m_font_talk.textHeight;
        }
    }

    private void OnOneGetClick()
    {
        AudioBuilder.Instance.Build("Sound_button_01", false);
        m_mail.m_c2.selectedIndex = 1;
        List<Mail> mailData = AccountSystem.Instance.m_mailData.m_allMail;
        // Walks downward because RemoveMail(k) shifts the flags above k. Handling higher indices
        // first keeps the flags for lower indices aligned with mailData, which is not itself
        // changed here.
        for (int k = mailData.Count - 1; k >= 0; k--)
        {
            if (mailData[k].itemidlist != "-1")
            {
                // Each reward mail gets a claim request and then a remove request; text-only mails
                // are left alone.
                ServerConnection.Instance.GetMailProp(mailData[k].id);
                ServerConnection.Instance.RemoveMail(mailData[k].id);
                PlayerInfoSaveData.Instance.RemoveMail(k);
                UnityEngine.Debug.LogError(PlayerInfoSaveData.Instance.GetPlayerInfo().m_mailCount);
            }
        }
    }

    private void OnGetClick()
    {
        AudioBuilder.Instance.Build("Sound_button_01", false);
        ServerConnection.Instance.GetMailProp(AccountSystem.Instance.m_mailData.m_allMail[m_mailIndex].id);
        ServerConnection.Instance.RemoveMail(AccountSystem.Instance.m_mailData.m_allMail[m_mailIndex].id);
        // Same flag shift as in OnOneGetClick, at the selected index.
        PlayerInfoSaveData.Instance.RemoveMail(m_mailIndex);
        UnityEngine.Debug.LogError(PlayerInfoSaveData.Instance.GetPlayerInfo().m_mailCount);
    }

    private void OnRemoveClick()
    {
        AudioBuilder.Instance.Build("Sound_button_01", false);
        // Deletes without claiming.
        ServerConnection.Instance.RemoveMail(AccountSystem.Instance.m_mailData.m_allMail[m_mailIndex].id);
        PlayerInfoSaveData.Instance.RemoveMail(m_mailIndex);
        UnityEngine.Debug.LogError(PlayerInfoSaveData.Instance.GetPlayerInfo().m_mailCount);
    }

    private void OnCloseClick()
    {
        AudioBuilder.Instance.Build("Sound_button_02", false);
        // The close transition plays first, and ClosePanel runs when it completes.
        m_mail.m_ClosePanel.Play(ClosePanel);
    }
    //关闭界面
    private void ClosePanel()
    {
        // The callback runs before the listeners are removed and the panel closes.
        if (m_closeCallBack != null)
        {
            m_closeCallBack();
        }
        AccountSystem.MailListener.RemoveListener(AddBtnItem);
        AccountSystem.EnterGameMailListener.RemoveListener(AddBtnItem);
        OnClosePanel();
    }
}
