/*
 * Holds per-room player data on a Unity component: two prompt lists, a bursting flag, a player
 * state and several callback hooks. ClearDat clears the init flag and then runs PrepareDat, which
 * clears bursting, sets the background pitch back to 1 and empties both prompt lists. Item-info
 * and select-model-times subscribers are called as soon as they are added.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class RoomDat : MonoBehaviour
{
	public RoomResp findPlayersCache;

	public List<PromptDat> promptsUp = new List<PromptDat>();

	public List<PromptDat> promptsDown = new List<PromptDat>();

	protected bool _onInitComplete = false;

	public bool bursting
	{
		get;
		protected set;
	}

	private Action _selectModelEvent;

	public Action<int, int> hpChangeEvent;

	private Action itemInfoEvent;
	private Action selectModelTimesEvent;

	public enInGamePlayerState curState
	{
		get;
		protected set;
	}

	protected void ClearDat()
	{
		_onInitComplete = false;
		PrepareDat();
	}

	protected void PrepareDat()
	{
		bursting = false;
		AudioBuilder.Instance.SetBgPitch(1);

		promptsUp.Clear();
		promptsDown.Clear();
	}

	public void AddPrompt(int p_pos, string p_wordStockId, string p_str)
	{
		// Position 0 goes to promptsUp and any other value goes to promptsDown. The three listed
		// word-stock ids go to the front of the list instead of the end, so "tip_29" added after
		// two prompts ends up at index 0.
		List<PromptDat> ps = p_pos == 0 ? promptsUp : promptsDown;

		if (p_wordStockId == "tip_28" ||
		    p_wordStockId == "tip_29" ||
		    p_wordStockId == "tip_30")
		{
			ps.Insert(0, new PromptDat(p_pos, p_wordStockId, p_str));
		}
		else
		{
			ps.Add(new PromptDat(p_pos, p_wordStockId, p_str));
		}
	}

	public Action characterDieEvent { get; set; }

	public void SendCharacterDieEvent()
	{
		if (characterDieEvent != null)
		{
			characterDieEvent();
		}
	}

	public void AddSelectModelEvent(Action p_action)
	{
		_selectModelEvent += p_action;
	}

	public void RemoveSelectModelEvent(Action p_action)
	{
		_selectModelEvent -= p_action;
	}

	public void SendSelectModelEvent()
	{
		if (_selectModelEvent != null)
		{
			_selectModelEvent();
		}
	}

	public void SendHpEvent(int p_curHp, int p_maxHp)
	{
		if (hpChangeEvent != null)
		{
			hpChangeEvent(p_curHp, p_maxHp);
		}
	}

	public void AddItemInfoEvent(Action p_action)
	{
		// This calls every current subscriber, not only the new one.
		itemInfoEvent += p_action;

		SendItemInfoEvent();
	}

	public void RemoveItemInfoEvent(Action p_action)
	{
		itemInfoEvent -= p_action;
	}

	private void SendItemInfoEvent()
	{
		if (itemInfoEvent != null)
		{
			itemInfoEvent();
		}
	}


	public void AddSelectModelTimesEvent(Action p_action)
	{
		selectModelTimesEvent += p_action;

		SendSelectModelTimesEvent();
	}

	public void RemoveSelectModelTimesEvent(Action p_action)
	{
		selectModelTimesEvent -= p_action;
	}

	private void SendSelectModelTimesEvent()
	{
		if (selectModelTimesEvent != null)
		{
			selectModelTimesEvent();
		}
	}
}
