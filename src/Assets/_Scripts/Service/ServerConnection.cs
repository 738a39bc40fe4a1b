/*
 * Runs the client's session after login. LoginSuccess notifies the heartbeat and the login
 * listeners, then fetches a "host:port" text over HTTP. It stores that text in NetProtocols, opens
 * the socket, and sends an EntryGameRequest once the socket connects. The public request methods
 * each create a request object of the matching kind, set one operation on it and call Send; many
 * first open ViewNetLoading, which a later response handler closes. Init registers the private
 * handlers with ProtoManager by protocol id. Each handler casts the generic Resp to its own type
 * and switches on a type code to update AccountSystem, RoomManager, GroupsManager, listeners or
 * prompts. The InTheRoom flag is set by the join and enter calls and cleared on leave, and it
 * decides whether room and player-action responses are handled.
 */
using System;
using UnityEngine;

public partial class ServerConnection : ServerDat
{
	/// <summary>
	/// The constructor does nothing; response handlers are registered separately by Init.
	/// </summary>
	public ServerConnection()
	{
	}
	
	/// <summary>
	/// Whole-second value of Time.realtimeSinceStartup taken at the last player-action response,
	/// used to tell when a new second has begun so ACTCallback can restart from zero.
	/// </summary>
	private int _recordTime;
	/// <summary>
	/// 收到登录服返回
	/// </summary>
	public void LoginSuccess()
	{
		// The heartbeat and login listeners are notified before the address lookup starts, so they
		// run even if the HTTP request or the later socket connection fails.
		Heartbeat.Instance.LoginSuccess();
		loginListener.SendEvent();

		NetTools.Log("LoginSuccess udi : "+LoginManager.Uid);

		// Starts the chain GetIP, then GetIPCallbck, then Connect, then ConnectCallBack, which
		// ends with the entry-game request.
		GetIP();
	}

	private void GetIP()
	{
		// The reply body is parsed by GetIPCallbck as "host:port".
		HttpConnection.Instance.Connect("http://" + NetProtocols.HOST + "/hideseek/GetServerIP.php?type=release",GetIPCallbck);
	}

	private void GetIPCallbck(WWW p_www)
	{
		// All spaces are removed first, so a body of "abc : 9000" becomes "abc:9000" before the
		// split.
		string s = p_www.text.Replace(" ",string.Empty);

		try{
			string[] datas = s.Split(':');

			// With fewer than two parts, for example a body with no colon, both NetProtocols
			// values keep whatever they held before; any parts after the second are ignored.
			if(datas.Length >= 2)
			{
				NetProtocols.SERVER_ADDRESS = datas[0];
				// int.Parse throws on a non-numeric port such as "abc:x". SERVER_ADDRESS has
				// already been replaced by then, so the address is updated while the port keeps
				// its old value.
				NetProtocols.SERVER_PORT = int.Parse(datas[1]);
			}

		}catch(Exception e){
			// Parse errors are only logged, and the method goes on to log the values and connect
			// as usual.
			Debug.Log(e.ToString());
		}

		Debug.Log("SERVER_ADDRESS : "+ NetProtocols.SERVER_ADDRESS);
		Debug.Log("SERVER_PORT : " + NetProtocols.SERVER_PORT);

		// Connect runs whether or not parsing succeeded, using whatever address and port
		// NetProtocols holds at this point.
		Connect();
	}

	public void Connect()
	{
		// SocketHelper reports back through ConnectCallBack on success or ConnectFailCallback on
		// failure.
		SocketHelper.GetInstance().Connect (ConnectCallBack, ConnectFailCallback);
	}

	/// <summary>
	/// 收到房间服连接成功
	/// </summary>
	public void ConnectCallBack()
	{
		NetTools.Log("ConnectCallBack");

		// Sends the uid and token stored by LoginManager, with 1 as the middle argument. The reply
		// is cast to EntryGameResp in Response, registered under id 256.
		EntryGameRequest request = new EntryGameRequest (LoginManager.Uid, 1, LoginManager.Token);
		request.Send ();
	}

	public void ConnectFailCallback()
	{
	}

	/// <summary>
	/// 收到心跳回调
	/// </summary>
	public void SendHeartbeat(long p_time)
	{
		// HeartResponse later derives Ping from the server time and client time carried in the
		// reply.
		HeartRequest heartRequest = new HeartRequest ();
		heartRequest.SetTime (p_time);
		heartRequest.Send ();
	}

	public void Logout()
	{
		Debug.Log ("注销");
		// Only the logout request is sent; InTheRoom and the other fields of this object are left
		// unchanged.
		PlayerRequest request = new PlayerRequest ();
		request.Logout ();
		request.Send ();
	}

	#region Player

	/// <summary>
	/// 改名
	/// </summary>
	/// <param name="p_name">Nickname.</param>
	public void ChangeNickname(string p_name)
	{
		// Opens the network loading panel. PlayerResponse closes it in the case that logs "CHANGE
		// NAME", which is also where the new name is applied or an error tip is shown.
		ViewNetLoading.Create ();

		PlayerRequest request = new PlayerRequest ();
		request.ChangeName (p_name);
		request.Send ();
	}

	/// <summary>
	/// 设置名字颜色
	/// </summary>
	public void SetNickNameColor(int p_colorId)
	{
		// The loading panel is closed in the PlayerResponse case that logs "SET NAMECOLOR", which
		// then applies the color locally.
		ViewNetLoading.Create ();

		PlayerRequest request = new PlayerRequest ();
		request.SetNameColor (p_colorId);
		request.Send ();
	}

	/// <summary>
	/// 设置头像
	/// </summary>
	/// <param name="p_head">Head.</param>
	public void SetHeadIcon(int p_head)
	{
		ViewNetLoading.Create ();

		PlayerRequest request = new PlayerRequest ();
		// The head id is sent in its string form, so 5 is sent as "5". The reply case that logs
		// "CHANGE HEAD" closes the panel and stores the head.
		request.ChangeHead (p_head.ToString ());
		request.Send ();
	}

	/// <summary>
	/// 设置默认分组
	/// </summary>
	/// <param name="p_id">Identifier.</param>
	public void SetRoleUse(int p_id)
	{
		ViewNetLoading.Create ();

		PlayerRequest request = new PlayerRequest ();
		// The reply case that logs "SET ROLE" closes the panel and records the role in
		// AccountSystem.
		request.SetRoleId (p_id);
		request.Send ();
	}

	/// <summary>
	/// 商店物品购买
	/// </summary>
	/// <param name="p_itemId">Item identifier.</param>
	public void BuyItem(int p_itemId)
	{
		ViewNetLoading.Create ();

		PlayerRequest request = new PlayerRequest ();
		// The reply case that logs "BUY_ITEM" closes the panel and sets the new item count.
		request.BuyItem (p_itemId);
		request.Send ();
	}

	/// <summary>
	/// 服务器购买
	/// </summary>
	/// <param name="p_goodsId">Goods identifier.</param>
	public void BuyInStores(int p_goodsId)
	{
		ViewNetLoading.Create ();

		PlayerRequest request = new PlayerRequest ();
		// The reply case that logs the orderId closes the panel. It starts SDK payment only when
		// the orderId is not "-1" and the goods' resourcetype is 0.
		request.Shopping (p_goodsId);
		request.Send ();
	}

	/// <summary>
	/// 使用道具
	/// </summary>
	/// <param name="p_item">Item.</param>
	/// <param name="p_count">Count.</param>
	public void UseItem(int p_item, int p_count = 1)
	{
		ViewNetLoading.Create ();

		PlayerRequest request = new PlayerRequest ();
		// p_count defaults to 1, so UseItem(7) uses one of item 7.
		request.UseItem (p_item, p_count);
		request.Send ();
	}

	/// <summary>
	/// 完成任务
	/// </summary>
	public void TaskFinish(int p_id)
	{
		// No loading panel is opened here, so no reply needs to close one.
		PlayerRequest request = new PlayerRequest ();
		request.TaskFinished (p_id);
		request.Send ();
	}

	/// <summary>
	/// 设置新手引导进度
	/// </summary>
	/// <param name="p_progress">P_progress.</param>
	public void SetGuideProgress(int p_progress)
	{
		ViewNetLoading.Create ();

		PlayerRequest request = new PlayerRequest ();
		request.SetGuideProgreass (p_progress);
		// The local AccountSystem progress is updated before the request is sent, without waiting
		// for any reply.
		Singleton<AccountSystem>.Instance.SetGuideProgress (p_progress);
		request.Send ();
	}

	/// <summary>
	/// 装备表情
	/// </summary>
	/// <param name="p_index">P_index.</param>
	/// <param name="p_faceId">P_face identifier.</param>
	public void EquipFace(int p_index, int p_faceId)
	{
		PlayerRequest request = new PlayerRequest ();
		request.EquipFace (p_index, p_faceId);
		request.Send ();
	}

	/// <summary>
	/// 获得段位排名数据
	/// </summary>
	/// <param name="p_grade">P_grade.</param>
	public void GetRankData(int p_grade)
	{
		PlayerRequest request = new PlayerRequest ();
		request.GetRankData (p_grade);
		request.Send ();
	}

	/// <summary>
	/// 获得自己排名数据
	/// </summary>
	public void GetRankDataSelf()
	{
		PlayerRequest request = new PlayerRequest ();
		request.GetSelfRankData ();
		request.Send ();
	}

	/// <summary>
	/// 领取月排名奖励
	/// </summary>
	public void GetRankReward()
	{
		Debug.Log (Singleton<AccountSystem>.Instance.selfRankDat.arenaGrad);
		PlayerRequest request = new PlayerRequest ();
		// The grade sent is not a parameter; it is read from the selfRankDat currently held by
		// AccountSystem.
		request.GetRankReward (Singleton<AccountSystem>.Instance.selfRankDat.arenaGrad);
		request.Send ();
	}

	#endregion


	#region 场内操作

	/// <summary>
	/// 刷新拉霸机
	/// </summary>
	public void SlotsMachineRefresh()
	{
		RoomRequest request = new RoomRequest ();
		// The updated refresh count arrives in RoomResponse case 50, which stores it on
		// RoomManager.
		request.RefreshBox ();
		request.Send ();
	}

	#endregion


	#region Chat

	/// <summary>
	/// 聊天表情
	/// </summary>
	/// <param name="p_face">P_face.</param>
	public void ChatFace(int p_face)
	{
		// Incoming chat faces from any sender are delivered through ChatResonse case 2 to
		// chatFaceListener.
		ChatRequest request = new ChatRequest ();
		request.ChatFace (p_face);
		request.Send ();
	}

	/// <summary>
	/// 聊天
	/// </summary>
	/// <param name="p_msg">P_MSG.</param>
	public void Chat(string p_msg)
	{
		ChatRequest request = new ChatRequest ();
		request.ChatNormal (p_msg);
		request.Send ();
	}

	#endregion


	#region Groups

	/// <summary>
	/// 创建组队房间
	/// </summary>
	/// <param name="p_roomName">P_room name.</param>
	/// <param name="p_roomType">P_room type.</param>
	/// <param name="p_mapId">P_map identifier.</param>
	/// <param name="p_password">P_password.</param>
	public void CreateGroupsRoom(string p_roomName, int p_roomType, string p_mapId, string p_password)
	{
		// The password is replaced by "***" in the log; the real value goes only into the request.
		Debug.Log (string.Format ("创建组队房间： 名称{0}， 模式{1}， 地图{2}， 密码{3}",p_roomName, p_roomType, p_mapId, "***"));
		TeamRequest request = new TeamRequest ();
		// The reply is GroupsResonse case 1, which stores the team as current and fires
		// createGroupsRoomListener.
		request.CreateTeam (p_roomName, p_roomType, p_mapId, p_password);
		request.Send ();
	}

	/// <summary>
	/// 解散组队房间
	/// </summary>
	public void DissolveGroupsRoom()
	{
		TeamRequest request = new TeamRequest ();
		request.DissolveTeam ();
		request.Send ();
	}

	/// <summary>
	/// 加入组队房间
	/// </summary>
	/// <param name="p_roomId">P_room identifier.</param>
	public void JoinGroupsRoom(int p_roomId, string p_password)
	{
		Debug.Log (string.Format ("加入房间：roomId={0},password={1}", p_roomId, "***"));

		// InTheRoom is set before the request goes out, so room and player-action responses that
		// follow are not dropped by their InTheRoom checks.
		InTheRoom = true;

		TeamRequest request = new TeamRequest ();
		request.JoinTeam (p_roomId, p_password);
		request.Send ();
	}

	/// <summary>
	/// 踢人
	/// </summary>
	/// <param name="p_uid">P user identifier.</param>
	public void GroupsKickPlayer(long p_uid)
	{
		TeamRequest request = new TeamRequest ();
		// Both a kick reply (case 4) and a leave reply (case 3) in GroupsResonse remove the member
		// through GroupsLeavePlayer.
		request.KickMember (p_uid);
		request.Send ();
	}

	/// <summary>
	/// 组队房间开始游戏
	/// </summary>
	public void GroupsStartGame()
	{
		// InTheRoom is set here too, because starting a team game leads into room responses that
		// would otherwise be ignored.
		InTheRoom = true;

		TeamRequest request = new TeamRequest ();
		request.StartGame ();
		request.Send ();

		Debug.Log ("组队房间开始游戏");
	}

	/// <summary>
	/// 退出组队房间
	/// </summary>
	public void ExitGroupsRoom()
	{
		// InTheRoom is cleared locally at once rather than waiting for a reply.
		InTheRoom = false;

		TeamRequest request = new TeamRequest ();
        request.LeaveTeam();
        request.Send ();
	}

	/// <summary>
	/// 获得组队列表
	/// </summary>
	public void GetGroupsList()
	{
		TeamRequest request = new TeamRequest ();
		// Always sends the fixed arguments 0 and 50; the team list that comes back is stored
		// through GroupsManager in GroupsResonse case 7.
		request.GetTeamList (0, 50);
		request.Send ();
	}

	#endregion


	#region Friend

	/// <summary>
	/// 获得好友列表
	/// </summary>
	public void FriendList()
	{
		FriendRequest request = new FriendRequest ();
		// The friend list reply is FirendResponse case 6, which replaces the friends held by
		// AccountSystem.
		request.FriendList ();
		request.Send ();
	}

	public void FriendStateList()
	{
		FriendRequest request = new FriendRequest ();
		request.FriendStateList ();
		request.Send ();
	}

	/// <summary>
	/// 搜索用户
	/// </summary>
	/// <param name="p_name">P_name.</param>
	public void FriendSearch(string p_name)
	{
		FriendRequest request = new FriendRequest ();
		request.FriendSearch (p_name);
		request.Send ();
	}

	/// <summary>
	/// 处理好友请求
	/// </summary>
	/// <param name="p_uid">P_UID.</param>
	/// <param name="p_handle">P_handle.</param>
	public void FriendHandle(long p_uid, byte p_handle)
	{
		FriendRequest request = new FriendRequest ();
		// In FirendResponse case 2, a handle of 1 adds the friend and a handle of 2 removes them;
		// any other handle changes nothing.
		request.FriendHandle (p_uid, p_handle);
		request.Send ();
	}

	/// <summary>
	/// 申请好友
	/// </summary>
	/// <param name="p_uid">P_UID.</param>
	public void FriendApply(long p_uid)
	{
		FriendRequest request = new FriendRequest ();
		request.FriendApply (p_uid);
		request.Send ();
	}

	/// <summary>
	/// 好友聊天
	/// </summary>
	/// <param name="p_uid">P_UID.</param>
	public void FriendChat(long p_uid, string p_chat)
	{
		Debug.Log ("发送聊天：" + p_uid + ">>" + p_chat);
		ChatRequest request = new ChatRequest ();
		// ChatOutGame gets 1 and 0 as its first two arguments, then the sender uid from
		// LoginManager, the target uid, the text, and an empty last argument. Friend chat that
		// comes back arrives in ChatResonse case 4.
		request.ChatOutGame (1, 0, LoginManager.Uid, p_uid, p_chat, string.Empty);
		request.Send ();
	}

	/// <summary>
	/// 邀请好友进入房间
	/// </summary>
	/// <param name="p_uid">P user identifier.</param>
	public void FriendInRoom(long p_uid)
	{
		ViewNetLoading.Create ();

		// FirendResponse case 5 closes this panel. If isinroom is false it also closes any
		// ViewLoading and shows tip_109; otherwise it opens a Loading panel if none exists.
		InTheRoom = true;

		FriendRequest request = new FriendRequest ();
		request.FriendInRoom (p_uid);
		request.Send ();
	}

	#endregion

	#region Room

	/// <summary>
	/// 创建房间
	/// </summary>
	public void CreateRoom()
	{
		Debug.Log ("创建房间");

		RoomRequest request = new RoomRequest ();
		// Always creates with the argument 0.
		request.CreateRoom (0);
		request.Send ();
	}

	/// <summary>
	/// 进入房间
	/// </summary>
	/// <param name="p_roomId">Room identifier.</param>
	public void InRoom(string p_roomId)
	{
		InTheRoom = true;

		// Moves the existing loading view to 30 before the room request is sent.
		ViewLoading.Instance.SetProgress (30);
		RoomRequest request = new RoomRequest ();
		request.InRoom (p_roomId);
		request.Send ();
	}

	/// <summary>
	/// 离开房间
	/// </summary>
	public void LeaveRoom()
	{
		RoomRequest request = new RoomRequest ();
		// InTheRoom is not cleared here; RoomResponse case 2 clears it when the leave message
		// arrives.
		request.LeaveRoom ();
		request.Send ();
	}

	#endregion

	#region Protocol

	private void MessageResponse(Resp r)
	{
		MessageResp resp = (MessageResp)r;
		NetTools.Log(resp.GetMsg());

        // A result of "none" means the word stock had no entry, so the raw message is shown; for
        // example an unknown key "tip_999" is displayed as "tip_999".
        string str = ConfigManager.wordStock.GetString(resp.GetMsg());

        if (str == "none")
            str = resp.GetMsg();

        BasePanelManager.CreatePanel<ViewGamePrompt>("GamePrompt", true).Init(str);
	}

	private void HeartResponse(Resp r)
	{
		HeartResp resp = (HeartResp)r;
		serverTime = resp.GetServertime ();
		// Ping is half the gap between the server and client times: server 1060 and client 1000
		// give serverTime 1060 and Ping 30, in whatever unit the two times share.
		Ping = ( resp.GetServertime() - resp.GetClientTime() ) / 2;
	}

	private void PlayerActionResponse(Resp r)
	{
		// Player actions are ignored entirely while InTheRoom is false.
		if (!InTheRoom)
			return;

		PlayerActionResp resp = (PlayerActionResp)r;
		NetTools.Log ("PlayerActionResponse : " + resp.GetProtocol ());

		NetTools.Log ("PlayerActionResponse type: " + resp.GetType());
		NetTools.Log ("PlayerActionResponse uid: " + resp.uid);

		// Counts actions within each wall-clock second. Responses at 12.1, 12.5 and 12.9 seconds
		// give ACTCallback 0, 1 and 2, and one at 13.0 resets it to 0. The count also includes
		// actions that are skipped by the checks below.
		if( _recordTime != (int)Time.realtimeSinceStartup)
		{
			_recordTime = (int)Time.realtimeSinceStartup;
			ACTCallback = 0;
		}else{
			ACTCallback++;
		}

        // Actions for a uid that is not in the players pool, or whose movementState is null, are
        // dropped without effect.
        if (!RoomManager.Instance.PlayersPool().ContainsKey(resp.uid))
            return;

        if (RoomManager.Instance.PlayersPool()[resp.uid].movementState == null)
            return;

		// Types 1 to 7 each build a remote command for the acting player and run it at once: 1
		// moves with the received speed, 2 moves with zero speed, 3 jumps, 4 attacks, 5 rotates, 6
		// squats and 7 locks. Type 11 only closes the loading panel, and any other type is
		// ignored.
		switch(resp.type)
		{
		case 1:
			new RemoteMoveCommand(RoomManager.Instance.PlayersPool()[resp.uid] , resp.pos , resp.speep).Execute();
			break;
		case 2:
			new RemoteMoveCommand(RoomManager.Instance.PlayersPool()[resp.uid] , resp.pos , Vector3.zero).Execute();
			break;
		case 3:
			new RemoteJumpCommand(RoomManager.Instance.PlayersPool()[resp.uid]).Execute();
			break;
		case 4:
			new RemoteAttackCommand(RoomManager.Instance.PlayersPool()[resp.uid] , resp.targetid , resp.rotation , resp.pos).Execute();
			break;
		case 5:
			new RemoteRotateCommand(RoomManager.Instance.PlayersPool()[resp.uid] , resp.rotation , resp.isdown).Execute();
			break;
		case 6:
			new RemoteSquatCommand(RoomManager.Instance.PlayersPool()[resp.uid] , resp.isdown).Execute();
			break;
		case 7:
			new RemoteLockCommand(RoomManager.Instance.PlayersPool()[resp.uid] , resp.isdown).Execute();
			break;
		case 11:
			if(ViewNetLoading.Instance)
			{
				ViewNetLoading.Instance.OnClosePanel(0.0f);
			}
			break;
		}
	}
	/// <summary>
	/// 收到房间协议回调
	/// </summary>
    private void RoomResponse(Resp r)
    {
        // Room messages are ignored while InTheRoom is false.
        if (!InTheRoom)
            return;
		// When no RoomManager instance exists, one is added to a new GameObject before any case
		// below uses RoomManager.Instance.
		if(RoomManager.Instance == null)
		{
			var obj = new GameObject();
			obj.AddComponent<RoomManager>();
		}

        RoomResp resp = (RoomResp)r;
        switch (resp.GetType())
        {
			// Entering a room stores the roomId and start time, loads the scene for the room type
			// and fires inRoomListener. It then keeps the player list in beforePlayersCache and
			// applies the room state from the server.
			case 1:
				//加入房间消息
				Debug.Log("进入房间:" + resp.GetRoomDate().GetState() + "playerList：" + resp.GetPlayerList().Count);

				roomId = resp.GetRoomDate().GetStringRoomId();

				//加载场景
				RoomManager.Instance.Load(resp.GetRoomDate().GetRoomType());


				roomTime = resp.GetRoomDate().GetStartTime();

				inRoomListener.SendEvent();
				chatFaceListener.Clear();

				RoomManager.Instance.beforePlayersCache = resp.GetPlayerList();

				RoomManager.Instance.SetRoomState(resp.GetRoomDate().GetState());

                break;
			
			case 2 :
				Debug.Log("离开房间");
				// Clearing InTheRoom here makes later room and player-action responses be ignored
				// until a join or enter call sets it again.
				InTheRoom = false;
				RoomManager.Instance.MainPlayerExit();

                break;

			case 3:
				NGUIDebug.Log(new object[] { "房间增加一个玩家:" + resp.GetUid() });
				RoomManager.Instance.PlayerEnter(new PlayerInitDat(resp.pm.uid , resp.pm.uname, resp.pm.lv , resp.pm.namecolor));

				// Only in Boss mode: a uid of exactly -1000 calls CreateBoss, and uids from -1999
				// through -1001 also get PlayerAct. For example -1500 is acted on, while -2000 or
				// -999 only get the PlayerEnter above.
				if(RoomDatRecorder.Instance.gameModel == GameModel.Boss)
				{
					if(resp.pm.uid == -1000)
					{
						RoomManager.Instance.CreateBoss();
					}else if(resp.pm.uid <= -1001 && resp.pm.uid > -2000)
					{
						RoomManager.Instance.PlayerAct( new PlayerActDat(resp.pm) );
					}
				}

			break;
			
			case 4:
				Debug.Log("房间离开一个玩家:"+resp.GetUid());
				RoomManager.Instance.PlayerExit(resp.GetUid());
			break;

			case 6:
			    NGUIDebug.Log(new object[] { "选择物体" });
			    RoomManager.Instance.PlayerChangeModel(new PlayerActDat(resp.GetUid(), resp.GetModeid()));
			break;

			// Room state codes from the server map as 15 to wait, 10 to ready, 11 to hide, 12 to
			// find, 13 to over and 14 to result; cases 10 to 13 also refresh roomTime.
			case 15:
				NGUIDebug.Log(new object[] { "进入等待" });
				RoomManager.Instance.SetRoomState(enRoomState.wait);
			break;

			case 10:
				roomTime = resp.GetTime();
				RoomManager.Instance.RefreshMap(resp.GetLevelId());
				RoomManager.Instance.SetRoomState(enRoomState.ready);
				NGUIDebug.Log(new object[] { "开始准备:time:" + roomTime});
			break;

			case 11:
				roomTime = resp.GetTime();

				// Both caches are cleared and then refilled from the same list, so the list and
				// the dictionary always hold the same players. Dictionary.Add throws if one list
				// contains the same uid twice.
				RoomManager.Instance.playersActCache.Clear();
				RoomManager.Instance.playersActCache_dic.Clear();

				for(int i = 0 ;i < resp.GetPlayerList().Count ; i++)
				{
					InRoomPlayerManager IRMCache = new InRoomPlayerManager();
					IRMCache.uid = resp.GetPlayerList()[i].uid;
					IRMCache.uname = resp.GetPlayerList()[i].uname;
					IRMCache.namecolor = resp.GetPlayerList()[i].namecolor;
					IRMCache.selectItem = resp.GetPlayerList()[i].selectItem;
					IRMCache.selrole = resp.GetPlayerList()[i].selrole;
					IRMCache.state = resp.GetPlayerList()[i].state;
					IRMCache.pos = resp.GetPlayerList()[i].pos;
					IRMCache.speep = resp.GetPlayerList()[i].speep;
					IRMCache.rotation = resp.GetPlayerList()[i].rotation;
					IRMCache.life = resp.GetPlayerList()[i].life;
					IRMCache.lv = resp.GetPlayerList()[i].lv;
					IRMCache.islock = resp.GetPlayerList()[i].islock;
					IRMCache.teamid = resp.GetPlayerList()[i].teamid;
					RoomManager.Instance.playersActCache.Add(IRMCache);
					RoomManager.Instance.playersActCache_dic.Add(IRMCache.uid , IRMCache);

					Debug.Log("Act:State" + IRMCache.state+ ":::itemId:" +IRMCache.selectItem);
				}

				// The hide state is set only after the caches are filled, so anything reacting to
				// the state change sees the new players.
				RoomManager.Instance.SetRoomState(enRoomState.hide);

				NGUIDebug.Log(new object[] { "开始躲藏模式:time:" + roomTime});
			break;

			case 12:
				roomTime = resp.GetTime();
				RoomManager.Instance.SetRoomState(enRoomState.find);
				NGUIDebug.Log(new object[] { "开始寻找模式:time:" + roomTime});
			break;

			case 13:
				roomTime = resp.GetTime();
				// The whole response is kept in settleCache, and the rewards and win type are
				// copied to RoomManager before the state moves to over.
				settleCache = resp;
				NGUIDebug.Log(new object[] { "开始结束:time:" + roomTime});
       		    RoomManager.Instance.rewardList = resp.GetRewardList();
			    RoomManager.Instance.gameResult = resp.GetWinType();
				RoomManager.Instance.SetRoomState(enRoomState.over);

			    Debug.Log("[RESULT]" + LitJson.JsonMapper.ToJson(RoomManager.Instance.rewardList));
			break;

			case 14:
				NGUIDebug.Log(new object[] { "开始结果" });
				RoomManager.Instance.SetRoomState(enRoomState.result);
			break;

			case 16:
				// Wraps the raw result data in a new RoomResultData, replacing any earlier one.
				RoomManager.Instance.roomResultData = new RoomResultData(resp.inRoomResultData);
			break;

			case 21:
				NGUIDebug.Log(new object[] { "血量变化" });
				RoomManager.Instance.HpDatCallback(resp.GetUid(), resp.life);
			break;

			case 20:
				NGUIDebug.Log(new object[] { "玩家死亡" });
				RoomManager.Instance.DeathCallback(resp.GetSourceID(), resp.GetTargetID());
			break;

			case 30:
				Debug.Log("出现道具:" + resp.GetInGameItem().confid);
				// Case 30 creates an item, 34 removes one by id, 31 records that a player got one
				// and 32 applies an item's use together with its target id.
				RoomManager.Instance.CreateItem(resp.GetInGameItem());
			break;

			case 34:
				NGUIDebug.Log(new object[] { "道具过期:" + resp.GetItemId()});
				RoomManager.Instance.DestoryItem(resp.GetItemId());
			break;

			case 31:
			NGUIDebug.Log(new object[] { resp.GetInGameItem().uid + "获得道具Callback:" + resp.GetInGameItem().confid});
			RoomManager.Instance.GetItem(resp.GetInGameItem());
			break;

			case 32:
				Debug.Log(resp.GetInGameItem().uid + "使用道具:" + resp.GetInGameItem().confid);
			RoomManager.Instance.UseItem(resp.GetInGameItem(), resp.GetTargetID());
			break;

			case 40:
			break;

			case 8:
				Debug.Log("阵营改变.....");
				// A camp change runs both PlayerAct and PlayerChangeModel with the same player
				// data, in that order.
				RoomManager.Instance.PlayerAct(new PlayerActDat(resp.pm));
				RoomManager.Instance.PlayerChangeModel(new PlayerActDat(resp.pm));
			break;

			case 100:
				// Summon is called only when a boss object exists.
				if(RoomManager.Instance.boss )
				{
					RoomManager.Instance.boss.Summon();
				}
			break;

			case 101:
				RoomManager.Instance.boss.Attack();
			break;

			case 9:
				RoomManager.Instance.PlayerAct(new PlayerActDat(resp.pm));
			break;

			case 50:
				Debug.Log("拉霸机刷新次数....."+resp.refreshBoxCount);
				// Stores the refresh count sent by the server, in reply to SlotsMachineRefresh.
				RoomManager.Instance.slotsMachineRefreshTimes = resp.refreshBoxCount;
			break;
        }
    }



    private void PlayerResponse(Resp r)
    {
        PlayerResp resp = (PlayerResp)r;
        // Unlike the room handlers, player responses are handled whether or not InTheRoom is set.
        NetTools.Log("PlayerResponse type:" + resp.type);


		switch(resp.type)
		{
		case 1:
			Debug.Log("下发玩家数据");
			Singleton<AccountSystem>.Instance.Init(resp.pd);
			break;

		case 2:
			Debug.Log("CHANGE ITEM COUNT" + "  id : " + resp.itemid  + "   count : "+ resp.itemcount);
			Singleton<AccountSystem>.Instance.SetItem(resp.itemid , resp.itemcount);
			break;

		case 3:
			NetTools.Log("CHANGE NAME :" + resp.nickname);

			if( ViewNetLoading.Instance)
				ViewNetLoading.Instance.OnClosePanel(0.0f);

			// Error code 0 applies the nickname. The tip_71 prompt is shown only when change_first
			// is already false; when it is true, the flag is cleared and no prompt appears. Code 2
			// shows tip_70, code 3 shows tip_86, and any other code only closes the panel.
			if(resp.errcode == 0)
			{
				if(Singleton<AccountSystem>.Instance.change_first == false)
				{
					PromptManager.Instance.AddPromptWordID_Flash("tip_71");
				}
				else
				{
					Singleton<AccountSystem>.Instance.change_first = false;
				}
				
				Singleton<AccountSystem>.Instance.SetNickname( resp.nickname );
			}else if(resp.errcode == 2){
				PromptManager.Instance.AddPromptWordID_Flash("tip_70");
			}else if(resp.errcode == 3){
				PromptManager.Instance.AddPromptWordID_Flash("tip_86");
			}

			break;

		case 4 :
			NetTools.Log("EXP :"+ resp.exp+"  LV : "+ resp.lv);
			Singleton<AccountSystem>.Instance.SetLvOrExp(resp.lv , resp.exp);
			break;

		case 12:
			
			if(ViewNetLoading.Instance)
				ViewNetLoading.Instance.OnClosePanel(0.0f);
			
			NetTools.Log("CHANGE HEAD :"+ resp.head);
			
			PromptManager.Instance.AddPromptWordID_Flash("tip_71");
			
			Singleton<AccountSystem>.Instance.SetHeadIcon(resp.head);
			break;

		case 7:
			Debug.Log("ItemList："+resp.itemList.Count);
				break;

		case 5:
			
			if(ViewNetLoading.Instance)
				ViewNetLoading.Instance.OnClosePanel(0.0f);
			
			Debug.Log("BUY_ITEM :"+ resp.itemid);
			
			Singleton<AccountSystem>.Instance.SetItem( resp.itemid , resp.itemcount);
			break;

		case 13:
			
			if(ViewNetLoading.Instance)
				ViewNetLoading.Instance.OnClosePanel(0.0f);
			
			Debug.Log("BuyStoreItem:"+resp.itemid + " orderId:" + resp.orderId);

			// An orderId of "-1" ends the handler right after closing the panel, so no payment
			// starts.
			if(resp.orderId == "-1")
				return;
			
			// Only goods whose resourcetype is 0 go to SDKManager.Pay with the shop's name and
			// price for that itemid; other goods do nothing further.
			if(ConfigManager.shopManager.dic[resp.itemid].resourcetype == 0)
			{
				
				SDKManager.Instance.Pay(resp.itemid.ToString() , ConfigManager.shopManager.dic[resp.itemid].goods_name, resp.orderId , ConfigManager.shopManager.dic[resp.itemid].goods_price);
			}
			
			break;

		case 6:
			
			if(ViewNetLoading.Instance)
				ViewNetLoading.Instance.OnClosePanel(0.0f);
			
			break;

		case 8:
			
			if(ViewNetLoading.Instance)
				ViewNetLoading.Instance.OnClosePanel(0.0f);
			
			
			NetTools.Log("SET NAMECOLOR :"+ resp.colorid);
			
			PromptManager.Instance.AddPromptWordID_Flash("tip_71");
			
			Singleton<AccountSystem>.Instance.SetNicknameColor(resp.colorid);

			break;
		
		case 9:
			if(ViewNetLoading.Instance)
				ViewNetLoading.Instance.OnClosePanel(0.0f);
			
			NetTools.Log("SET ROLE :"+resp.roleid);
			
			Singleton<AccountSystem>.Instance.SetRoleUse(resp.roleid);
			break;
		
		case 10:
			Singleton<AccountSystem>.Instance.SetTaskDat(resp.taskData);
			break;
		case 14:
			Singleton<AccountSystem>.Instance.EquipFace(resp.index, resp.itemid);
			break;

		case 20:
			Singleton<AccountSystem>.Instance.SetAreanRankDat(resp.list);
			break;

		case 21:
			Singleton<AccountSystem>.Instance.SetArenaDat(resp.selfRankData, resp.selfRank);
			break;

		case 23:
			BasePanelManager.CreatePanel<ViewArenaBaa>("ViewArenaBaa", true).Init(resp.lastMonthStarCount);
			break;

		case 22:
			break;

		case 30:
			if(ViewNetLoading.Instance)
				ViewNetLoading.Instance.OnClosePanel(0.0f);
			break;

		case 40:
			Singleton<AccountSystem>.Instance.GetAchieveData(resp);
			break;

		case 53:
			Notice noticeData = resp.notice;
			// The notice is copied field by field into a NoticeData whose first argument is always
			// "1", then added to NoticeDataManager.
			NoticeData noteceData = new NoticeData("1",noticeData.noticeTitle,noticeData.noticeContent,noticeData.startTime,noticeData.endTime,noticeData.timeDelay,noticeData.image,noticeData.noticetype,noticeData.interval,noticeData.starthour,noticeData.endhour);
			Singleton<NoticeDataManager>.Instance.AddNoticeData(noteceData);
			break;
		case 50:
			Singleton<AccountSystem>.Instance.GetMailData(resp);
			break;

		case 51:
			Singleton<AccountSystem>.Instance.GetMailGift(resp.itemid);
			break;
		case 52:
			Singleton<AccountSystem>.Instance.RemoveMail(resp.itemid);
			break;
		}
    }

	private void ChatResonse(Resp p_resp)
	{
		ChatResp resp = (ChatResp)p_resp;
		
		// Chat type 1 goes to chatListener with the sender and text, 2 goes to chatFaceListener
		// with the face parameter, and 4 goes to AccountSystem as friend chat; other types are
		// ignored.
		switch(resp.chattype)
		{
		case 1:
			chatListener.SendEvent(resp.sourceid, resp.msg);
			break;
		case 2:
			chatFaceListener.SendEvent(resp.sourceid, resp.param);
			break;
		case 4:
			Singleton<AccountSystem>.Instance.AddFriendChatDat(resp.datas);
			break;
		}
	}

	private void GroupsResonse(Resp p_resp)
	{
		TeamResp resp = (TeamResp)p_resp;

		switch (resp.type) {
		case 1:
			Debug.Log (string.Format ("组队房间创建返回： 名称{0}， 模式{1}， 地图{2}， 密码{3}", resp.team.name, resp.team.roomtype, resp.team.mapid, "***"));
			// Create (case 1) and join (case 2) both replace the current team in GroupsManager,
			// then fire their own listener.
			Singleton<GroupsManager>.Instance.SetGroupsCurrent (resp.team);
			createGroupsRoomListener.SendEvent ();
			break;
		case 7:
			Debug.Log ("组队房间列表返回");
			for(int i = 0; i < resp.teamlist.Count; ++i)
			{
				Debug.Log (string.Format ("房间列表：Id={0},name={1}, password={2}, mapid={3}, leadid={4} memberCount={5}", 
				                          resp.teamlist[i].id, 
				                          resp.teamlist[i].name, 
				                          "***", 
				                          resp.teamlist[i].mapid, 
				                          resp.teamlist[i].leadid, 
				                          resp.teamlist[i].memberList.Count));
			}			                          
			Singleton<GroupsManager>.Instance.SetGroupsRoomList (resp.teamlist);
			break;
		case 6:
			Singleton<GroupsManager>.Instance.GroupsInPlayer (resp.tm);
			Debug.Log ("组队房间玩家进入返回");
			break;
		case 3:
			Debug.Log ("组队房间玩家离开返回");
			Singleton<GroupsManager>.Instance.GroupsLeavePlayer (resp.memberid);
			break;
		case 4:
			Debug.Log ("组队房间踢人返回");
			Singleton<GroupsManager>.Instance.GroupsLeavePlayer (resp.memberid);
			break;
		case 2:
			Debug.Log (string.Format ("组队房间加入返回： 名称{0}， 模式{1}， 地图{2}， 密码{3}， 房主{4}", resp.team.name, resp.team.roomtype, resp.team.mapid, "***", resp.team.leadname));
			Singleton<GroupsManager>.Instance.SetGroupsCurrent (resp.team);
			joinGroupsRoomListener.SendEvent ();
			break;

		case 12:
			// The enum's default value, its zero member, shows tip_66; teaminexistence shows
			// tip_84 and kickmember shows tip_83. Other codes show nothing.
			if(resp.errorCode == default(TeamResp.enJoinTeamErrorCode))
			{
				PromptManager.Instance.AddPromptWordID_Flash("tip_66");
				
			}else if(resp.errorCode == TeamResp.enJoinTeamErrorCode.teaminexistence){
				
				PromptManager.Instance.AddPromptWordID_Flash("tip_84");
			}else if(resp.errorCode == TeamResp.enJoinTeamErrorCode.kickmember){
				PromptManager.Instance.AddPromptWordID_Flash("tip_83");
			}
			break;

		case 11:
			Debug.Log ("组队房间开始游戏返回");

			// A Loading panel is opened only when none is already showing, so repeated start
			// messages do not stack panels.
			if(ViewLoading.Instance == null)
			{
				BasePanelManager.CreatePanel<ViewLoading>("Loading" , true);
			}

			break;
		case 5:
			Debug.Log ("组队房间解散返回");
			GroupsManager.groupsRoomDissolve.SendEvent ();
			break;
		}
	}

	private void FirendResponse(Resp p_resp)
	{
		FriendResp resp = (FriendResp)p_resp;

		switch (resp.type) {
		case 6:
			Singleton<AccountSystem>.Instance.SetFriends(resp.friendList);
			break;
		case 1:
			Singleton<AccountSystem>.Instance.SetFriends_recommend(resp.baseList);
			break;
		case 2:
			// Handle 2 removes the friend and handle 1 adds them; other values do nothing.
			if(resp.handle == 2)
			{
				Singleton<AccountSystem>.Instance.RemoveFriend(resp.id);
			}else if(resp.handle == 1){
				Singleton<AccountSystem>.Instance.AddFriend(resp.id);
			}
			break;
		case 3:
			// Shows tip_110 and drops that user from the recommended list.
			PromptManager.Instance.AddPromptWordID_Flash("tip_110");
			Singleton<AccountSystem>.Instance.RemoveRecommendFriend(resp.id);
			break;
		case 4:
			break;
		case 5:
			if(ViewNetLoading.Instance)
				ViewNetLoading.Instance.OnClosePanel(0.0f);

			// When the invited friend is not in a room, any loading view is closed and tip_109 is
			// shown; otherwise a Loading panel is opened if none exists.
			if(resp.isinroom == false)
			{
				if(ViewLoading.Instance != null)
					ViewLoading.Instance.OnClosePanel(0.0f);

				PromptManager.Instance.AddPromptWordID_Flash("tip_109");
			}else{

				if(ViewLoading.Instance == null)
				{
					BasePanelManager.CreatePanel<ViewLoading>("Loading" , true);
				}
			}
			break;

		case 7:
			Singleton<AccountSystem>.Instance.SetFriendState(resp.friendStateList);
			break;
		}
		
	}

    private void Response(Resp resp)
    {
		NetTools.Log("resp : " + resp.GetProtocol ());

		// Every message registered under id 256 is cast to EntryGameResp. A negative serverTime
		// calls LogQuit_time(2).
		EntryGameResp response = (EntryGameResp)resp;

		if(response.serverTime < 0L)
		{
			SDKManager.Instance.LogQuit_time(2);
		}
    }

    #endregion
    /// <summary>
    /// 初始化协议回调
    /// </summary>
    public void Init()
    {
        // Maps each protocol id to one handler. GetActivityResp, registered under 1536, is
        // declared with the activity requests on this same class.
        ProtoManager.Instance.AddRespDelegate(256, Response);
        ProtoManager.Instance.AddRespDelegate(512, RoomResponse);
		ProtoManager.Instance.AddRespDelegate(768 , PlayerActionResponse);
		ProtoManager.Instance.AddRespDelegate(0, HeartResponse);
		ProtoManager.Instance.AddRespDelegate(65536, MessageResponse);
		ProtoManager.Instance.AddRespDelegate (1024, PlayerResponse);
		ProtoManager.Instance.AddRespDelegate (1280, ChatResonse);
		ProtoManager.Instance.AddRespDelegate (1792, GroupsResonse);
		ProtoManager.Instance.AddRespDelegate (2048, FirendResponse);
		ProtoManager.Instance.AddRespDelegate (1536, GetActivityResp);
    }

}
