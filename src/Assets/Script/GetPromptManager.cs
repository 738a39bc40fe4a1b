/*
 * Queues item-received prompts and shows them one at a time. Add appends to a first-in-first-out
 * list. Each frame, Update checks whether the prompt panel is gone; if so, it creates the shared
 * background panel once and a prompt panel for the oldest entry. The next entry appears only after
 * the current prompt reference compares equal to null again.
 */
using System.Collections.Generic;
using UnityEngine;

public class GetPromptManager : MonoBehaviourBase
{ 
    /// <summary>
    /// 获得物品提示
    /// </summary>
    ViewGetPrompt _prompt;
    ViewGetPrompt_BG _prompt_bg;
    private static GetPromptManager _instance;
    private List<GetInformation> _getCatch = new List<GetInformation>();

    public static GetPromptManager Instance
    {
        get
        {
            return _instance;
        }
    }

    void Awake()
    {
        // The last Awake to run becomes the instance; duplicates are not checked.
        _instance = this;
    }

    void Update()
    {
        if (_getCatch.Count > 0 && _prompt == null)
        {
            if (_prompt_bg == null)
            {
                _prompt_bg = BasePanelManager.CreatePanel<ViewGetPrompt_BG>("Getprompt_Bg", true);
            }
            _prompt = BasePanelManager.CreatePanel<ViewGetPrompt>("Getprompt", true);
            _prompt.Set(_getCatch[0]);
            // Removing index 0 only after Set keeps the display order the same as the order of Add
            // calls.
            _getCatch.RemoveAt(0);
        }
    }

    /// <summary>
    /// 添加获得物品提示数据
    /// </summary>
    /// <param name="p_id"></param>
    /// <param name="p_num"></param>
    public void Add(int p_id, int p_num,System.Action p_callback = null)
    {
        _getCatch.Add(new GetInformation(p_id, p_num, p_callback));
    }

    /// <summary>
    /// 移除物品提示
    /// </summary>
    public void Remove()
    {
        if (_getCatch.Count == 0)
        {
            // The background closes only once the queue is empty, so it stays up between queued
            // prompts; it must already have been created by Update.
            _prompt_bg.OnClosePanel((0));
        }
    }
}

/// <summary>
/// Read-only record of an item id, its count and an optional callback.
/// </summary>
public class GetInformation
{
    public GetInformation(int p_id,int p_num,System.Action p_callback )
    {
        id = p_id;
        num = p_num;
        callback = p_callback;
    }

    public int id { get; private set; }
    public int num { get; private set; }
    public System.Action callback { get; private set; }
}
