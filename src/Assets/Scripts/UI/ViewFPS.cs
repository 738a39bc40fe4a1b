/*
 * Shows the frame rate at sorting order 9999. Update counts frames and elapsed time, and once at
 * least a second has passed it writes their ratio and restarts both.
 */
using FairyGUI;
using UnityEngine;

/// <summary>
/// 帧率显示
/// </summary>
public class ViewFPS : BasePanelManager
{
    protected override PackageDat package
    {
        get { return new PackageDat("Common", "common_fps", "UI/Common"); }
    }

    private GTextField _font;
    private int _frames;
    private float _time;

    protected override void ViewInit()
    {
        _font = m_mainUI.GetChild("font_fps").asTextField;
        m_mainView.SetSortingOrder(9999, true);
    }

    void Update()
    {
        _frames++;
        _time += Time.deltaTime;
        if (_time >= 1)
        {
            // For example, 61 frames in 1.02 seconds shows FPS:60.
            _font.text = "FPS:" + Mathf.RoundToInt(_frames / _time);
            _frames = 0;
            _time = 0;
        }
    }
}
