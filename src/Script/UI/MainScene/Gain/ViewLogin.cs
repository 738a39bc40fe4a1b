/*
 * Login form. The fields are prefilled with the name and password stored by LoginManager. BtLogin
 * validates the input and calls LoginManager.Login. When LoginManager's httpFinishedDelegate
 * fires, ServerLoginCallback closes the panel and reports success to ServerConnection. Close
 * detaches that handler.
 */
using FairyGUI;
using UnityEngine;
using torvatra.Common;

public class ViewLogin : BasePanelManager
{
    GTextInput _inputAccounts;
    GTextInput _inputPassword;
    con_common_0denglu_main _loginView;

    protected override PackageDat package
    {
        get
        {
            return new PackageDat("Common",
                                             "common_0denglu_main",
                                             "UI/Common");
        }
    }

    protected override void ViewInit()
    {
        IsAddGaryBackground();
        _loginView = (con_common_0denglu_main)m_mainUI;
        _inputAccounts = _loginView.m_common_0denglu_main1.m_font_zhanghao2;
        _inputPassword = _loginView.m_common_0denglu_main1.m_font_mima2;
        _inputAccounts.text = LoginManager.GetUNameRecord();
        _inputPassword.text = LoginManager.GetPWRecord();

        _loginView.m_common_0denglu_main1.m_common_button_12.onClick.Add(BtLogin);
        _loginView.m_common_0denglu_main1.m_common_button_13.onClick.Add(BtRegister);
        PlayOpenPanelAni(0);

        LoginManager.Instance().httpFinishedDelegate += ServerLoginCallback;
    }

    protected override void Close()
    {
        // Detaching the handler stops a later HTTP finish from calling into this closed panel.
        LoginManager.Instance().httpFinishedDelegate -= ServerLoginCallback;
    }

    void BtLogin(EventContext p_context)
    {
        AudioBuilder.Instance.Build("Sound_button_01");
        // Checks run in order (banned word with tip_67, empty account with tip_65, empty password
        // with tip_66), and only the first failure is shown.
        if (ConfigManager.wordStock.ExistBanMaskWork(_inputAccounts.text))
        {
            PromptManager.Instance.AddPromptWordID_Flash("tip_67");
            return;
        }
        if (_inputAccounts.text == string.Empty)
        {
            PromptManager.Instance.AddPromptWordID_Flash("tip_65");
            return;
        }
        if (_inputPassword.text == string.Empty)
        {
            PromptManager.Instance.AddPromptWordID_Flash("tip_66");
            return;
        }

        LoginManager.Instance().Login(_inputAccounts.text, _inputPassword.text);
    }

    void BtRegister(EventContext p_context)
    {
        AudioBuilder.Instance.Build("Sound_button_01");
        // This panel closes before the register panel is created.
        OnClosePanel();
        BasePanelManager.CreatePanel<ViewRegister>("UIRegister");
    }

    private void ServerLoginCallback()
    {
        OnClosePanel();
        Singleton<ServerConnection>.Instance.LoginSuccess();
    }
}
