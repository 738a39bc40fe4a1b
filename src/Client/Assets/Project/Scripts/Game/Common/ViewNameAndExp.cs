/// <summary>
/// Keeps a header widget's nickname, level, experience bar and head icon in step with
/// AccountSystem, and opens the nickname panel when clicked. ConstructFromXML subscribes one
/// refresh method to each of three account listeners, and Dispose removes them before base
/// disposal, so the callbacks read Singleton&lt;AccountSystem&gt;.Instance only while the widget is
/// alive.
/// </summary>
public class ViewNameAndExp : torvatra.Common.con_common_hz_p
{
    public override void ConstructFromXML(FairyGUI.Utils.XML xml)
    {
        base.ConstructFromXML(xml);
        onClick.Add(BtSetNicknameCallback);

        AccountSystem.nickNameListener.AddListener(OnNickNameCallback, true);
        AccountSystem.lvListener.AddListener(OnLvCallback, true);
        AccountSystem.headIconListener.AddListener(OnHeadIconCallback, true);

    }

    public override void Dispose()
    {
        AccountSystem.nickNameListener.RemoveListener(OnNickNameCallback);
        AccountSystem.lvListener.RemoveListener(OnLvCallback);
        AccountSystem.headIconListener.RemoveListener(OnHeadIconCallback);
        base.Dispose();
    }

    // 昵称
    void OnNickNameCallback()
    {
        m_common_hz_p.m_font_name.text = Singleton<AccountSystem>.Instance.nickName;

        // The name and level text share one colour pair; an id unknown to nameColor leaves both
        // with the colours they already had.
        if (ConfigManager.nameColor.hasColor(Singleton<AccountSystem>.Instance.nameColor))
        {
            m_common_hz_p.m_font_name.color = ConfigManager.nameColor.GetColor(Singleton<AccountSystem>.Instance.nameColor);
            m_common_hz_p.m_font_name.strokeColor=ConfigManager.nameColor.GetOutineColor(Singleton<AccountSystem>.Instance.nameColor);


            m_common_hz_p.m_font_lv.color = ConfigManager.nameColor.GetColor(Singleton<AccountSystem>.Instance.nameColor);
            m_common_hz_p.m_font_lv.strokeColor=ConfigManager.nameColor.GetOutineColor(Singleton<AccountSystem>.Instance.nameColor);
        }
    }

    // 等级
    void OnLvCallback()
    {
        m_common_hz_p.m_font_lv.text = "Lv." + Singleton<AccountSystem>.Instance.lv.ToString();
        // This is a percentage from float division, so exp 30 with 120 needed gives 25. A zero
        // requirement yields Infinity, or NaN when exp is also 0, rather than throwing.
        m_common_hz_p.value = ((float)Singleton<AccountSystem>.Instance.exp / (float)ConfigManager.player_levelManager.GetNeedExp(Singleton<AccountSystem>.Instance.lv)) * 100;
    }

    // 头像
    void OnHeadIconCallback()
    {
        m_common_hz_p.m_common_huizhang.m_zzq_huizhang.url=FairyGUI.UIPackage.GetItemURL("Common",ConfigManager.itemManager.GetItem(Singleton<AccountSystem>.Instance.headIcon).item_icon);
    }

    // 打开设置昵称界面
    void BtSetNicknameCallback(FairyGUI.EventContext p_context)
    {
        AudioBuilder.Instance.Build("Sound_button_01",false);
        BasePanelManager.CreatePanel<ViewNickNameSet>("viewSetNickname",true);
    }
}
