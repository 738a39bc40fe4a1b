/*
 * Builds the same overlay package as ViewNetLoading, but as a separate type with its own static
 * instance. Its Create opens the overlay whenever none exists, without checking for a connection
 * failure.
 */
using torvatra.Loading;
using DarkTonic.MasterAudio;
using UnityEngine;
using FairyGUI;
using Game;
using torvatra.Z_Loading_02;

public class ViewNetLoading_Heartbeat : BasePanelManager
{
    static ViewNetLoading_Heartbeat _instance;
    float _progress;
    con_Loading_02_main_1 _view;
    public static ViewNetLoading_Heartbeat Instance
    {
        get
        {
            return _instance;
        }
    }
    protected override PackageDat package
    {
        get { return new PackageDat("Z_Loading_02", "Loading_02_main_1", new string[] { "UI/Z_Loading_02" }); }
    }

    protected override void ViewInit()
    {
        _instance = this;
        m_mainView.SetSortingOrder(Singleton<GameUIPanelController>.Instance.sortingOrder + 98);
    }

    public static void Create()
    {
        // Instance is only set in ViewInit, so repeated calls before then can each create a panel.
        if (Instance == null) CreatePanel<ViewNetLoading_Heartbeat>("netLoading..");
    }
}
