// Account login over HTTP with the login server: register, login, platform uid exchange; keeps uid, token and the last name/password.
using System;
using LitJson;
using UnityEngine;

public class LoginManager
{
    /// <summary> 登录服返回 </summary>
    public class LoginAnswer
    {
        /// <summary>
        /// A code of 0 means success and lets LoginCallback store the answer; any other code stops
        /// there, and msg is passed to AddPromptWordID_Flash.
        /// </summary>
        public int code;
        public string msg;
        public long uid;
        public string token;
        public string uname;
    }

    private static LoginManager _instance;
    public static LoginManager Instance()
    {
        if (_instance == null)
            _instance = new LoginManager();
        return _instance;
    }

    /// <summary>
    /// These three static values are written only by LoginCallback after a successful answer to
    /// Login, Regist or ExchangeUID, so they keep the last success until the next one.
    /// </summary>
    public static long Uid { get; private set; }
    public static string Token { get; private set; }
    public static string UName { get; private set; }

    /// <summary> 登录服登录成功 </summary>
    public Action httpFinishedDelegate;

    /// <summary>
    /// The name and password of the latest Login or Regist call are kept here so that LoginCallback
    /// can write them to PlayerPrefs once the server accepts them.
    /// </summary>
    private string _name = string.Empty;
    private string _password = string.Empty;
    /// <summary> 平台登录 </summary>
    private bool _exchange;

    public static string GetUNameRecord()
    {
        return PlayerPrefs.GetString("uname", string.Empty);
    }

    public static string GetPWRecord()
    {
        return PlayerPrefs.GetString("password", string.Empty);
    }

    public void Login(string p_name, string p_password)
    {
        Send("Login.php", p_name, p_password);
    }

    public void Regist(string p_name, string p_password)
    {
        Send("Regist.php", p_name, p_password);
    }

    /// <summary> 平台uid换取游戏账号，成功后直接连接游戏服（没有登录界面接手） </summary>
    public void ExchangeUID(string p_uid)
    {
        // The flag is read only when the answer arrives, so it reflects whichever request was
        // started last.
        _exchange = true;
        // The uid travels in the query string, so it is escaped first; a '&' in it would otherwise
        // split off as another parameter.
        HttpConnection.Instance.Connect("http://" + NetProtocols.HOST + "/hideseek/ExchangeUID.php?uid=" + Uri.EscapeDataString(p_uid), LoginCallback);
    }

    private void Send(string p_page, string p_name, string p_password)
    {
        _exchange = false;
        _name = p_name;
        _password = p_password;
        WWWForm l_form = new WWWForm();
        l_form.AddField("uname", p_name);
        l_form.AddField("password", p_password);
        HttpConnection.Instance.Connect("http://" + NetProtocols.HOST + "/hideseek/" + p_page, LoginCallback, l_form);
    }

    private void LoginCallback(WWW p_www)
    {
        // On a transport error nothing is stored and httpFinishedDelegate is not called.
        if (!string.IsNullOrEmpty(p_www.error))
        {
            NetTools.Log("login error: " + p_www.error);
            PromptManager.Instance.NetConnectFail();
            return;
        }
        LoginAnswer answer = JsonMapper.ToObject<LoginAnswer>(p_www.text);
        if (answer.code != 0)
        {
            PromptManager.Instance.AddPromptWordID_Flash(answer.msg);
            return;
        }
        Uid = answer.uid;
        Token = answer.token;
        UName = answer.uname;
        // Only name and password logins update the record that GetUNameRecord and GetPWRecord
        // read, so an exchange leaves the saved account as it was.
        if (!_exchange)
        {
            PlayerPrefs.SetString("uname", _name);
            PlayerPrefs.SetString("password", _password);
            PlayerPrefs.Save();
        }
        // Uid, Token and UName are already set at this point, so listeners can read them.
        if (httpFinishedDelegate != null)
            httpFinishedDelegate();
        if (_exchange)
            Singleton<ServerConnection>.Instance.LoginSuccess();
    }
}
