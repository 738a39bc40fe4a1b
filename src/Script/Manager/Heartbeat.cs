///////
/// 心跳包
///////
using UnityEngine;

/// <summary>
/// Runs the heartbeat only after login: each second it sends a beat and, if the socket is down or
/// the server time has not changed since the last beat, shows a delayed loading panel and then a
/// restart prompt.
/// </summary>
public class Heartbeat : GlobalBase
{
    /// <summary> 实例对象 </summary>
    private static Heartbeat _instance = null;
    public static Heartbeat Instance { get { return _instance; } }

    /// <summary> 实例化Heartbeat </summary>
    public override void Init()
    {
        // The first instance becomes the singleton; a later duplicate destroys only this
        // component.
        if (_instance == null)
            _instance = this;
        else
            Destroy(this);

        // Until LoginSuccess fires, Update does nothing.
        ServerDat.loginListener.AddListener(LoginSuccess, false);
    }

    /// <summary> 内部计时器 </summary>
    private float _timer = 0;
    /// <summary> 是否已经登录 </summary>
    private bool _logined = false;
    /// <summary> 连接失败提示 </summary>
    private bool _connectFailPrompt = false;
    /// <summary>心跳包时间</summary>
    private float _cd = 1f;
    /// <summary> 用户检测 </summary>
    private long t_timeRecord = -1;


    #region private function
    /// <summary> Update </summary>
    private void Update()
    {
        // The restart paths clear _logined, so the loop stops after a failure prompt until login
        // succeeds again.
        if (_logined)
        {
            _timer += Time.deltaTime;
            Singleton<ServerConnection>.Instance.clientTimer = Singleton<ServerConnection>.Instance.clientTimer + Time.deltaTime;
            // _timer is reset to 0, not reduced by _cd, so any overshoot is dropped; with _cd of 1
            // this is roughly one beat per second.
            if (_timer >= _cd)
            {
                //心跳弱
                if (SocketHelper.GetInstance().isConnect() == false || (t_timeRecord != -1 && t_timeRecord == Singleton<ServerConnection>.Instance.serverTime))
                {
                    //有网但心跳异常时延时提示
                    if (Application.internetReachability != NetworkReachability.NotReachable)
                    {
                        // The flag records that a failure was seen, so the recovery branch knows
                        // to close the loading panel.
                        if (!_connectFailPrompt)
                        {
                            _connectFailPrompt = true;
                        }
                        // The guards keep these timers from restarting every second, so their
                        // delays count from the first failed check.
                        if (!IsInvokingFunc(EnableLoading))
                        {
                            InvokeFunc(EnableLoading, ConfigManager.constantManager.GetValue("detect_1"));
                        }
                        if (!IsInvokingFunc(RestartApp))
                        {
                            InvokeFunc(RestartApp, ConfigManager.constantManager.GetValue("detect"));
                        }
                    }
                    //无网时立即提示
                    else
                    {
                        // With no network, the prompt appears at once instead of after a delay.
                        NotNetRestartApp();
                    }
                }
                else
                {
                    // Recovery: the server time moved or the socket reconnected.
                    if (_connectFailPrompt)
                    {
                        _connectFailPrompt = false;
                        if (IsInvokingFunc(EnableLoading))
                        {
                            CancelInvokeFunc(EnableLoading);
                        }
                        if (ViewNetLoading.Instance)
                        {
                            ViewNetLoading.Instance.OnClosePanel(0);
                        }
                    }
                    // A pending restart is cancelled on any healthy check.
                    if (IsInvokingFunc(RestartApp))
                    {
                        CancelInvokeFunc(RestartApp);
                    }
                }
                // The server time is saved before sending, so the next check can tell whether a
                // reply updated it; the -1 start value skips that comparison on the first check.
                _timer = 0;
                t_timeRecord = Singleton<ServerConnection>.Instance.serverTime;
                Singleton<ServerConnection>.Instance.SendHeartbeat(Singleton<ServerConnection>.Instance.clientTime);
            }
        }
    }

    /// <summary> 启用Loading提示界面 </summary>
    private void EnableLoading()
    {
        // Checking first avoids creating a second loading panel.
        if (ViewNetLoading.Instance == null)
        {
            ViewNetLoading.Create();
        }
    }

    /// <summary> 链接超时开启重启页面 </summary>
    private void RestartApp()
    {
        _logined = false;
        if (ViewNetLoading_Heartbeat.Instance) ViewNetLoading_Heartbeat.Instance.OnClosePanel(0);
        //关闭可能出现的风火轮窗口
        if (ViewNetLoading.Instance) ViewNetLoading.Instance.OnClosePanel(0);
        //心跳失败
        PromptManager.Instance.HeabeatConnectFail();
    }

    /// <summary> 无网重启页面 </summary>
    private void NotNetRestartApp()
    {
        _logined = false;
        if (ViewNetLoading_Heartbeat.Instance) ViewNetLoading_Heartbeat.Instance.OnClosePanel(0);
        //关闭可能出现的风火轮窗口
        if (ViewNetLoading.Instance) ViewNetLoading.Instance.OnClosePanel(0);
        //无网提示
        PromptManager.Instance.NetConnectFail();
    }

    /// <summary>
    /// Public because it is registered as the login listener in Init.
    /// </summary>
    public void LoginSuccess()
    {
        _logined = true;
    }
    #endregion
}
