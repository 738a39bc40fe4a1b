/*
 * Runs the startup cover in order: config download, then map download, then a tap to log in.
 * ViewInit registers callbacks and starts ConfigUpdate.CheckConfig. CheckConfig and CheckMapConfig
 * either start an update or report completion directly through their progress handlers. Once its
 * count reaches zero, DownloadConfig loads ConfigManager data and starts the map check, and
 * DownloadMapConfig then enables the tap that runs BtLoginCallback.
 */
using FairyGUI;
using UnityEngine;
using torvatra.Menu;

/// <summary>
/// 封面界面
/// </summary>
public class ViewCover : BasePanelManager
{

    protected override PackageDat package
    {
        get
        {
            return new PackageDat("Menu", "menu_main", "UI/Menu");
        }
    }

    public static ViewCover Instance
    {
        get;
        private set;
    }

    /// <summary>
    /// 封面界面视图
    /// </summary>
    private con_menu_main _coverView;
    /// <summary>
    /// 初始化
    /// </summary>
    protected override void ViewInit()
    {
        Instance = this;

        //初始化界面视图
        _coverView = m_mainUI as con_menu_main;
        // ServerLoginCallback removes itself the first time it is invoked, so it handles only one
        // HTTP finish.
        LoginManager.Instance().httpFinishedDelegate += ServerLoginCallback;
        ConfigUpdate.Instance.AddCheckEvent(CheckConfig);
        ConfigUpdate.Instance.AddUpdatePropressEvent(DownloadConfig);
        MapUpdate.Instance.AddCheckEvent(CheckMapConfig);
        MapUpdate.Instance.AddUpdatePropressEvent(DownloadMapConfig);
        _coverView.m_font_loading.text = "loading...";
        _coverView.m_version.text = "1.5.0.2";
        // The registrations above must come before this call so the check and progress events
        // reach this panel.
        ConfigUpdate.Instance.CheckConfig();

        AudioBuilder.Instance.BuildBg("Music_Scenes_01");

        PlayOpenPanelAni(0);
        // Invoke finds the method by name, so renaming ShowNotice stops the notice panel from
        // opening.
        Invoke("ShowNotice", 0.1f);
    }

    private void ShowNotice()
    {
        CreatePanel<ViewGongGao>("ViewGongGao");
    }

    protected override void Close()
    {
        ConfigUpdate.Instance.RemoveCheckEvent(CheckConfig);
        ConfigUpdate.Instance.RemoveUpdatePropressEvent(DownloadConfig);
        MapUpdate.Instance.RemoveCheckEvent(CheckMapConfig);
        MapUpdate.Instance.RemoveUpdatePropressEvent(DownloadMapConfig);
    }

    void BtLoginCallback()
    {
        AudioBuilder.Instance.Build("Sound_button_01", false);
        // In the editor, or when defultLogin is set, the local login panel is used; otherwise the
        // SDK login is called.
        if (!Application.isEditor && !SDKManager.Instance.defultLogin)
        {
            //调用Uplogin
            SDKManager.Instance.Login();
        }
        else
        {
            //调用本地的登陆界面
            CreatePanel<ViewLogin>("UILogin");
        }
    }

    void CheckConfig()
    {
        if (ConfigUpdate.Instance.updateCount > 0)
        {
            ConfigUpdate.Instance.UpdateConfig();
        }
        else
        {
            // With no updates, completion is reported as 0 remaining of 1, so the same path loads
            // the config.
            DownloadConfig(string.Empty, 0, 1);
        }
    }

    void DownloadConfig(string p_name, int p_count, int p_totalCount)
    {
        // True only when p_count is 0, meaning nothing is left. Progress shows total minus
        // remaining, so 3 left of 10 prints (7/10).
        if (p_count + p_totalCount == p_totalCount)
        {
            _coverView.m_font_loading.text = string.Empty;
            ConfigManager.LoadData();
            MapUpdate.Instance.CheckConfig();
        }
        else
        {
            string word = ConfigManager.wordStock.GetString("tip_18");
            // This lookup runs before ConfigManager.LoadData, so a "none" result is replaced by
            // fixed text.
            if (word == "none")
            {
                word = "loading...";
            }
            _coverView.m_font_loading.text = string.Format(word + " {0}({1}/{2})", p_name, p_totalCount - p_count, p_totalCount);
        }
    }

    void CheckMapConfig()
    {
        if (MapUpdate.Instance.updateCount > 0)
        {
            MapUpdate.Instance.UpdateConfig();
        }
        else
        {
            DownloadMapConfig(string.Empty, 0, 1);
        }
    }

    void DownloadMapConfig(string p_name, int p_count, int p_totalCount)
    {
        if (p_count + p_totalCount == p_totalCount)
        {
            _coverView.m_font_loading.text = "点击屏幕开始游戏";
            // The tap to log in is wired up only after both downloads finish.
            _coverView.onClick.Add(BtLoginCallback);
        }
        else
        {
            // No "none" check is needed here because LoadData has already run before the map stage
            // starts.
            _coverView.m_font_loading.text = string.Format(ConfigManager.wordStock.GetString("tip_19") + " {0}({1}/{2})", p_name, p_totalCount - p_count, p_totalCount);
        }
    }


    void ServerLoginCallback()
    {
        LoginManager.Instance().httpFinishedDelegate -= ServerLoginCallback;
    }
}
