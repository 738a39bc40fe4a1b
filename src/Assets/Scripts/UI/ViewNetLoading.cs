/*
 * Shows a network-wait overlay 98 above the game UI sorting order. Create opens at most one
 * instance at a time and opens none while the prompt window reports a connection failure.
 */
using torvatra.Loading;
using DarkTonic.MasterAudio;
using UnityEngine;
using FairyGUI;
using Game;
using torvatra.Z_Loading_02;

public class ViewNetLoading : BasePanelManager
{
    static ViewNetLoading _instance;
    float _progress;
    con_Loading_02_main_1 _view;
    public static ViewNetLoading Instance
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
        // While the connection-failure prompt is up, no overlay is created.
        if (ViewWindowPrompt.Instance != null && ViewWindowPrompt.Instance.IsNetConnectFail)
        {
            return;
        }
        if (Instance == null) CreatePanel<ViewNetLoading>("netLoading..");
    }
}
