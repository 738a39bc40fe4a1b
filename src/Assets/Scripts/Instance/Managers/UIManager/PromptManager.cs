/*
 * Queues two kinds of player-facing messages: modal prompt windows built from PromptInformation,
 * and short flash texts. Update shows at most one of each per frame. Messages come in through
 * AddPrompt and AddPrompt_Flash, either directly or from the resource-shortage checks and the
 * connection-failure helpers. Each queue drops a message whose text equals the item last shown or
 * one already waiting. The last shown item keeps acting as that duplicate guard until
 * CurrentPromptClear or CurrentPromptClear_flash resets it. The static Instance is assigned in
 * Awake and stays null before then.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
public class PromptManager : MonoBehaviourBase
{

	private PromptInformation _currentPrompt;//当前提示框
	private static PromptManager _instance;
	private List<PromptInformation> _promptsPool = new List<PromptInformation> ();
	private List<string> _promptsPool_flash = new List<string>();
	private string _currentPrompt_flash = string.Empty;
	public void CurrentPromptClear(){
		_currentPrompt = null;
	}
	public void CurrentPromptClear_flash(){
		_currentPrompt_flash = string.Empty;
	}
	public void NetConnectFail(){
		// Uses the word-stock text for "tip_32" unless the lookup returns "none", in which case
		// the built-in fallback text is shown; dismissing the prompt runs ResetConnectCallback,
		// which restarts the application.
		AddPrompt (new PromptInformation(true, ConfigManager.wordStock.GetString("tip_32") == "none" ? "网络连接失败，请检查网络设置" : ConfigManager.wordStock.GetString("tip_32"), ResetConnectCallback));
	}
	public void HeabeatConnectFail(){
		AddPrompt(new PromptInformation(true, ConfigManager.wordStock.GetString("tip_33") == "none" ? "连接中断，请重新登录" : ConfigManager.wordStock.GetString("tip_33"), ResetConnectCallback));
	}

	private void Cover()
	{
		// The UI pool is cleared before the cover panel is created, so the cover is built after
		// the pool is emptied.
		BindAll.ClearUIPool();
		BasePanelManager.CreatePanel<ViewCover>("UICover", true);
	}

	//判断是否钻石资源不足
	public bool LackOfDiamondNumber(int p_num){
		// The comparison is strictly less-than, so an equal balance passes: 50 diamonds with p_num
		// 50 returns false and queues nothing.
		if(Singleton<AccountSystem>.Instance.numberOfDiamond < p_num){
			AddPrompt(new PromptInformation(PromptType.lackOfDiamond));
			return true;
		}
		return false;
	}
	//判断是否金币资源不足
	public bool LackOfGoldCoinNumber(int p_num){
		if(Singleton<AccountSystem>.Instance.numberOfGold < p_num){
			AddPrompt(new PromptInformation(PromptType.lackOfGold));
			return true;
		}
		return false;
	}

	//判断是否师德点资源不足
	public bool LackOfMedalNumber(int p_num){
		if(Singleton<AccountSystem>.Instance.numberOfMedal < p_num){
			// A medal shortage shows a flash text instead of a prompt window.
			AddPromptWordID_Flash ("tip_112");
			return true;
		}
		return false;
	}

	//根据id判断资源数量是否满足
	public bool LackOfResourceNumber(int p_id, int p_num){
		// Id 101 checks diamonds, 102 checks gold and 104 checks medals; any other id returns
		// false without queuing a prompt.
		if (p_id == 101)
        {
            return LackOfDiamondNumber (p_num);
		}else if(p_id == 102){
			return LackOfGoldCoinNumber (p_num);
		}else if(p_id == 104){
			return LackOfMedalNumber (p_num);
		}
		return false;
	}

	//根据string tag判断是否资源数量满足
	public bool LackOfResourceNumber(string p_tag, int p_num){
		if (p_tag == "3")
        {
			return LackOfDiamondNumber (p_num);
		}else if(p_tag == "2"){
			return LackOfGoldCoinNumber (p_num);
		}else if(p_tag == "7"){
			return LackOfMedalNumber (p_num);
		}
		return false;
	}

	public bool LackOfResourceNumber(UnlockType p_type,int p_num)
	{
		if(p_type == UnlockType.diamond){
			return LackOfDiamondNumber (p_num);
		}else if(p_type == UnlockType.goldCoin){
			return LackOfGoldCoinNumber (p_num);
		}else if(p_type == UnlockType.medal){
			return LackOfMedalNumber (p_num);
		}
		return false;
	}

	public void AddPrompt(PromptInformation p_prompt)
	{
		// Duplicates are detected by text only, so two prompts with equal text but different
		// callbacks collapse into the first.
		if (_currentPrompt != null && p_prompt.text == _currentPrompt.text)
		{
			return;
		}
		
		for ( int i = 0 ; i < _promptsPool.Count; i++)
		{
			if (_promptsPool[i].text == p_prompt.text)
			{
				return;
			}
		}
		
		_promptsPool.Add (p_prompt);
	}

	//根据字段key添加提示
	public void AddPromptWordID_Flash(string p_id){
		AddPrompt_Flash (ConfigManager.wordStock.GetString (p_id));
	}

	public void AddPrompt_Flash(string p_prompt)
	{
		if (_currentPrompt_flash == p_prompt)
		{
			return;
		}
		
		if (_promptsPool_flash.Contains (p_prompt))
		{
			return;
		}
		
		_promptsPool_flash.Add (p_prompt);
	}

	public  void ResetConnectCallback()
	{
		SDKManager.Instance.RestartApplication();
	}

	void Update()
	{
		//弹窗
		if (_promptsPool.Count > 0)
		{
			// The queue is first in, first out, and only its head is shown each frame, so three
			// queued prompts appear over three consecutive frames.
			_currentPrompt = _promptsPool[0];
			ViewWindowPrompt.Create (_promptsPool [0]);
			_promptsPool.RemoveAt (0);
		}

		//提示文本
		if (_promptsPool_flash.Count > 0)
		{
			_currentPrompt_flash = _promptsPool_flash[0];
			ViewGamePrompt.Create(_currentPrompt_flash);
			_promptsPool_flash.RemoveAt(0);
		}

	}


	public static PromptManager Instance { get{ return _instance; } }


	void Awake(){
		_instance = this;
	}

}
