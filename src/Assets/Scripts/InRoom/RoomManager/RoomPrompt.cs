/*
 * Collects room prompts into an upper list (pos 0) and a lower list (any other pos). It filters
 * them by the current upper prompt and the game mode, and moves priority ids to the front.
 * PromptDat works out from its wordStockId a display time, the room states it belongs to, and its
 * text and outline colours. RoomPrompt registers itself as the static Instance in Awake.
 */
using System.Collections.Generic;
using UnityEngine;

public class RoomPrompt : MonoBehaviourBase
{
    /// <summary>
    /// Stays null until an Awake runs, and the most recent Awake replaces it.
    /// </summary>
    private static RoomPrompt _instance;
    public List<PromptDat> promptsUp = new List<PromptDat>();
    public List<PromptDat> promptsDown = new List<PromptDat>();
    public RoomPrompt() { }
    public void Clear()
    {
        promptsUp.Clear();
        promptsDown.Clear();
    }
    public void AddPrompt(int p_pos, string p_wordStockId, string p_str)
    {
        // While the room's current upper prompt is tip_100, every new prompt is dropped, whatever
        // list it would go to.
        if (RoomManager.Instance._curPromptUp != null)
        {
            if (RoomManager.Instance._curPromptUp.wordStockId == "tip_100")
            {
                return;
            }
        }

        // In Boss mode only upper prompts are dropped; lower ones still go through.
        if (RoomDatRecorder.Instance.gameModel == GameModel.Boss && p_pos == 0)
        {
            return;
        }

        // Only 0 selects the upper list; 1, -1 or any other value goes to the lower list.
        List<PromptDat> promptList = p_pos == 0 ? promptsUp : promptsDown;

        // These five ids go to the front, so repeated inserts put the newest first: adding tip_28
        // and then tip_29 gives [tip_29, tip_28, ...].
        if (p_wordStockId == "tip_28" || p_wordStockId == "tip_29" || p_wordStockId == "tip_30" || p_wordStockId == "tip_100" || p_wordStockId == "tip_101")
        {
            promptList.Insert(0, new PromptDat(p_pos, p_wordStockId, p_str));
        }
        else
        {
            promptList.Add(new PromptDat(p_pos, p_wordStockId, p_str));
        }
    }
    public static RoomPrompt Instance
    {
        get
        {
            return _instance;
        }
    }

    private void Awake()
    {
        _instance = this;
    }
}

public class PromptDat
{ 
    private static Dictionary<string, int> ee;
    public int pos { get; private set; }
    public string wordStockId { get; private set; }
    public string text { get; private set; }
    public int showTime { get; private set; }
    public Color textColor { get; private set; }
    public Color outlineColor { get; private set; }
    /// <summary>
    /// showInStates is filled only for tip_99, tip_100 and tip_101 and stays null for all other
    /// ids, which rely on showInState alone.
    /// </summary>
    public enRoomState showInState { get; private set; }
    public List<enRoomState> showInStates { get; private set; }
    public PromptDat(int p_pos, string p_wordStockId, string p_text)
    {
        pos = p_pos;
        wordStockId = p_wordStockId;
        text = p_text;
        // Each listed id gets showTime 0. Any other id, including tip_25 and tip_26 coloured
        // below, gets showTime 4 and state wait.
        switch (p_wordStockId)
        {
            case "tip_15":
                showInState = enRoomState.ready;
                showTime = 0;
                break;
            case "tip_16":
                showInState = enRoomState.hide;
                showTime = 0;
                break;
            case "tip_17":
                showInState = enRoomState.hide;
                showTime = 0;
                break;
            case "tip_20":
                showInState = enRoomState.hide;
                showTime = 0;
                break;
            case "tip_21":
                showInState = enRoomState.hide;
                showTime = 0;
                break;
            case "tip_31":
                showInState = enRoomState.wait;
                showTime = 0;
                break;
            case "tip_99":
                showInState = enRoomState.over;
                showInStates = new List<enRoomState>();
                showInStates.Add(enRoomState.over);
                showInStates.Add(enRoomState.result);
                showTime = 0;
                break;
            case "tip_100":
                showInState = enRoomState.ready;
                showInStates = new List<enRoomState>();
                showInStates.Add(enRoomState.ready);
                showInStates.Add(enRoomState.hide);
                showInStates.Add(enRoomState.find);
                showTime = 0;
                break;
            case "tip_101":
                showInState = enRoomState.ready;
                showInStates = new List<enRoomState>();
                showInStates.Add(enRoomState.ready);
                showInStates.Add(enRoomState.hide);
                showInStates.Add(enRoomState.find);
                showTime = 0;
                break;
            default:
                showTime = 4;
                showInState = enRoomState.wait;
                break;
        }


        // These id checks come before the pos check, so tip_16 and tip_26 take these colours even
        // in the upper list. Color takes 0 to 1 floats, so channels are divided by 255f: 82 / 255f
        // is about 0.32, while integer division would give 0.
        if (p_wordStockId == "tip_16" || p_wordStockId == "tip_26")//藏方表情
        {
            textColor = new Color(1, 82 / 255f, 53 / 255f);
            outlineColor = new Color(104 / 255f, 21 / 255f, 17 / 255f);
        }
        else if (p_wordStockId == "tip_17" || p_wordStockId == "tip_25")//找方表情
        {
            textColor = new Color(97 / 255f, 242 / 255f, 1f);
            outlineColor = new Color(3 / 255f, 67 / 255f, 173 / 255f);
        }
        else if (pos == 0)
        {
            textColor = new Color(1, 243 / 255f, 139 / 255f);
            outlineColor = new Color(192 / 255f, 101 / 255f, 22 / 255f);
        }
        else
        {
            textColor = Color.white;
            outlineColor = Color.black;
        }
    }
}
