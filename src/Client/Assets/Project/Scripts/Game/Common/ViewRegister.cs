/*
 * A registration popup. ViewInit binds the account and password inputs and subscribes
 * ServerLoginCallback to LoginManager's httpFinishedDelegate, which Close removes. The register
 * button validates the text and calls Regist, and the login success path then runs from that
 * delegate.
 */
using FairyGUI;

public class ViewRegister : BasePanelManager
{

    GTextInput _inputAccounts;
    GTextInput _inputPassword;
    torvatra.Common.con_common_0zhuce_main _registerView;

    protected override PackageDat package { get { return new PackageDat("Common", "common_0zhuce_main", new string[] { "UI/Common" }); } }
    protected override void ViewInit()
    {
        _registerView=m_mainUI as torvatra.Common.con_common_0zhuce_main;
        IsAddGaryBackground();

        _inputAccounts=_registerView.m_common_0zhuce_main1.m_font_zhanghao2;
        _inputPassword=_registerView.m_common_0zhuce_main1.m_font_mima2;
        _registerView.m_common_0zhuce_main1.m_common_button_14.onClick.Add(BtRegisterAndLogin);
        _registerView.m_common_0zhuce_main1.m_common_close_button.onClick.Add(BtClose);
        PlayOpenPanelAni();

        LoginManager.Instance().httpFinishedDelegate += ServerLoginCallback;
    }

    protected override void Close()
    {
        LoginManager.Instance().httpFinishedDelegate -= ServerLoginCallback;
    }

    /// <summary>
    /// 登录
    /// </summary>
    /// <param name="p_context"></param>
    void BtRegisterAndLogin(EventContext p_context)
    {
        AudioBuilder.Instance.Build("Sound_button_01",false);

        // Banned and empty account names share the tip_67 prompt. The password is checked only
        // against string.Empty, so spaces pass.
        if (ConfigManager.wordStock.ExistBanMaskWork(_inputAccounts.text))
        {
            PromptManager.Instance.AddPromptWordID_Flash("tip_67");
            return;
        }

        if (_inputAccounts.text==string.Empty)
        {
            PromptManager.Instance.AddPromptWordID_Flash("tip_67");
            return;
        }
        if (_inputPassword.text==string.Empty)
        {
            PromptManager.Instance.AddPromptWordID_Flash("tip_69");
            return;
        }


        LoginManager.Instance().Regist(_inputAccounts.text,_inputPassword.text);
    }

    void BtClose(EventContext p_context)
    {
        AudioBuilder.Instance.Build("Sound_button_02",false);
        OnClosePanel();
        // Closing always reopens the login panel.
        CreatePanel<ViewLogin>("UILogin",true);
    }


    void ServerLoginCallback()
    {
        // Runs on any httpFinishedDelegate call while subscribed, since the delegate passes no
        // result to check.
        OnClosePanel();
        Singleton<ServerConnection>.Instance.LoginSuccess();


        
    }
}
