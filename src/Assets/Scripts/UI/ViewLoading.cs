/*
 * Shows the loading panel. Its bar climbs toward the target set by SetProgress at 33 percent per
 * second, and the panel closes itself once the bar has caught up with a target of exactly 100.
 */
using torvatra.Loading;
using DarkTonic.MasterAudio;
using UnityEngine;
using FairyGUI;
using Game;

public class ViewLoading : BasePanelManager
{
    static ViewLoading _instance;
    float _progress;
    con_loading_main _view;
    public static ViewLoading Instance
    {
        get
        {
            return _instance;
        }
    }
    protected override PackageDat package
    {
        get { return new PackageDat("Loading", "loading_main", new string[] { "UI/Loading" }); }
    }

    protected override void ViewInit()
    {
        _instance = this;

        _view = (con_loading_main)m_mainUI;
        _view.m_loading_jdt.value = _progress;

        // The panel is drawn 99 above the game UI panel's sorting order.
        m_mainView.SetSortingOrder(Singleton<GameUIPanelController>.Instance.sortingOrder + 99);

        if (RoomDatRecorder.Instance.gameModel != GameModel.None)
        {
            BindAll.ClearUIPool();
        }
    }

    void Update()
    {
        if (_view.m_loading_jdt.value < _progress)
        {
            // At 60 frames per second, each frame adds 0.55, so going from 0 to 100 takes about 3
            // seconds.
            _view.m_loading_jdt.value += 33 * Time.deltaTime;
            _view.m_font_num.text = (int)_view.m_loading_jdt.value + "%";
        }
        else
        {
            if (_progress == 100)
            {
                OnClosePanel();
            }
        }
    }

    public void SetProgress(int p_progress)
    {
        // Progress only moves forward; a lower value than the current target is ignored.
        if (_progress > p_progress) return;
        _progress = p_progress;
    }
}
