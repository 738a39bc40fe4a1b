/*
 * Shows the room countdown in its own panel, sorted 10 above the game UI panel controller's order.
 * The server's room time event stores the countdown in _timer. The UpdateTime coroutine then
 * re-reads it every 0.3 seconds while the room is in ready, hide or result and _timer is positive,
 * and otherwise clears the text. Update plays a sound each time _timer takes a new positive value.
 */
using torvatra.Game;
using FairyGUI;
using System.Collections;
using UnityEngine;
public class ViewGameingTime : BasePanelManager
{
    private int _timer;

    private con_game_time _timeView;
    /// <summary>
    /// The last countdown value a sound was played for, used by Update to play once per change.
    /// </summary>
    private long _timer_audio;

    protected override PackageDat package
    {
        get
        {
            return new PackageDat("Game", "game_time", new string[] { "UI/Game" });
        }
    }
    public ViewGameingTime()
    {
    }

    protected override void ViewInit()
    {
        this._timeView = (con_game_time)this.m_mainUI;
        // Sorted 10 above the controller's order, so the countdown draws over the game HUD.
        this.m_mainView.SetSortingOrder(Singleton<GameUIPanelController>.Instance.sortingOrder + 10, true);
        StartCoroutine(this.UpdateTime());
        Singleton<ServerConnection>.Instance.AddRoomTimeEvent(this.TimeChange);
    }

    private void TimeChange()
    {
        // The coroutine only polls while _timer > 0. Until this event sets a positive value, no
        // number is shown.
        this._timer = Singleton<ServerConnection>.Instance.GetRoomCountDown();
    }

    private bool ShowTime()
    {
         if (RoomManager.Instance.roomState == enRoomState.ready || RoomManager.Instance.roomState == enRoomState.hide || RoomManager.Instance.roomState == enRoomState.result)
         {
             return true;
         }
        return false;
    }

    private IEnumerator UpdateTime()
    {
        while (true)
        {
            // Also stops polling once a read returns 0 or less, until the next time event.
            if (this.ShowTime() && this._timer > 0)
            {
                this._timer = Singleton<ServerConnection>.Instance.GetRoomCountDown();
                this._timeView.m_font_time_num2.text = this._timer.ToString();
                yield return new WaitForSeconds(.3f);
                continue;
            }
            else
            {
                if (!string.IsNullOrEmpty(this._timeView.m_font_time_num2.text))
                {
                    this._timeView.m_font_time_num2.text = string.Empty;
                }
                yield return null;
            }
        }
    }

    private void Update()
    {
        // Plays once per change. For example, 5 then 4 plays twice, while repeated reads of 4 play
        // nothing more.
        if (this._timer > 0 && this._timer_audio != this._timer)
        {
            this._timer_audio = this._timer;
            AudioBuilder.Instance.Build("Sound_ui_01", false);
        }
    }
}
