/*
 * A mail list button tied to one mail index. Selecting it passes that index to the panel's int
 * callback and sets c1 to 1. For mails whose itemidlist is "-1", selecting also records the mail
 * as viewed, and clicking resets c2, the red dot.
 */
using FairyGUI;
using torvatra.Z_mail;

public class ItemMailBtnExt : con_mail_button_0
{
    private int m_index;
    private GameDelegate.IntCallBack m_call;

    public override void ConstructFromXML(FairyGUI.Utils.XML xml)
    {
        base.ConstructFromXML(xml);
        onClick.Add(OnItemClick);
    }

    public void SetItemInfo(int index, GameDelegate.IntCallBack call)
    {
        m_index = index;
        // Callbacks accumulate with +=.
        m_call += call;
        Mail mail = AccountSystem.Instance.m_mailData.m_allMail[index];
        SetTitle(mail.mailTitle);
    }

    public void SetTitle(string title)
    {
        m_font_01.text = title;
        m_font_02.text = title;
    }

    public void SetChoose(bool choose)
    {
        if (choose)
        {
            if (m_call != null)
            {
                // The callback comes first because MailPanel's SetFaceInfo deselects every button.
                // Setting c1 afterwards keeps this one selected.
                m_call(m_index);
            }
            m_c1.selectedIndex = 1;
            if (AccountSystem.Instance.m_mailData.m_allMail[m_index].itemidlist == "-1")
            {
                PlayerInfoSaveData.Instance.SetMailIsWatch(m_index);
            }
        }
        else
        {
            m_c1.selectedIndex = 0;
        }
    }

    public void SetRed(bool red)
    {
        if (red)
        {
            m_c2.selectedIndex = 1;
        }
        else
        {
            m_c2.selectedIndex = 0;
        }
    }

    private void OnItemClick()
    {
        AudioBuilder.Instance.Build("Sound_button_01", false);
        SetChoose(true);
        if (AccountSystem.Instance.m_mailData.m_allMail[m_index].itemidlist == "-1")
        {
            m_c2.selectedIndex = 0;
        }
    }
}
