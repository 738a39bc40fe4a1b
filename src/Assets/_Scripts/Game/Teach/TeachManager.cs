/*
 * Runs the scripted tutorial. It opens the tutorial panel and builds a local room by feeding
 * RoomManager map loads, state changes, and player enter and act data for the player and for NPC
 * ids 110 and 120. It then replays fixed player and NPC actions as timed coroutines.
 * StartTeachLevel loads the hide-stage map first. The hide-stage sequences report through a
 * callback when they end. MoveStop and RotateStop lock the joystick, and ControlReset unlocks it
 * one second after the last call. The static Instance is set in Awake.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Easy;
using DG.Tweening;
public class TeachManager : MonoBehaviour
{
    public ViewTeach m_TeachUI;
    /// <summary>
    /// Creates the panel only once; later calls return early and keep the first existName.
    /// </summary>
    public void Init(bool existName)
    {
        if (m_TeachUI != null)
        {
            return;
        }
        m_TeachUI = BasePanelManager.CreatePanel<ViewTeach>("TeachManagerUI", true);
        m_TeachUI.existName = existName;
        m_TeachUI.Init();

        Debug.Log(m_TeachUI == null);
    }



    public void StartTeachLevel()
    {

        if (RoomManager.Instance == null)
        {
            // Adds a bare RoomManager when none exists, because every later step goes through
            // RoomManager.Instance.
            new GameObject().AddComponent<RoomManager>();
        }
        // Invoke finds the method by name, so renaming StartTeachLevel_Invoke breaks this call
        // without a compile error.
        Invoke("StartTeachLevel_Invoke", 0.1f);

    }
    void StartTeachLevel_Invoke()
    {
        ServerDat.inRoomListener.SendEvent();
        // Sets the mode before the map loads, so config lookups such as ServerDat.GetRoomCountDown
        // read the Teach entry.
        RoomDatRecorder.Instance.gameModel = GameModel.Teach;
        BindAll.uiPool.Remove(m_TeachUI);//教学界面不随加载界面清理
        BasePanelManager.CreatePanel<ViewLoading>("Loading", true);
        LoadTeachMap_Hide();//先默认藏身教学关
    }

    public void EndTeachLevel()
    {
        RoomManager.Instance.MainPlayerExit();
    }

    public void MoveStop()
    {
        if (RoomManager.Instance.viewOfGameUI)
        {
            //摇杆禁用
            RoomManager.Instance.viewOfGameUI.BanInput();
            //停止移动
            new MoveCommand(RoomManager.Instance.gamePlayer, Vector3.zero, false).Execute();
        }
        //移除
        if (IsInvoking("ControlReset"))
        {
            CancelInvoke("ControlReset");
        }
        // Cancelling first keeps only one reset pending, so repeated calls extend the lock to one
        // second after the last call. The reset is scheduled even when no game UI exists.
        Invoke("ControlReset", 1f);
    }

    public void ControlReset()
    {
        //摇杆启用
        if (RoomManager.Instance.viewOfGameUI)
        {
            RoomManager.Instance.viewOfGameUI.ResetInput();
        }
    }

    /// <summary>
    /// 角色朝向
    /// </summary>
    public void RotateStop()
    {
        //摇杆禁用
        if (RoomManager.Instance.viewOfGameUI)
        {
            RoomManager.Instance.viewOfGameUI.BanInput();
            //停止角色朝向
            new RotateCommand(RoomManager.Instance.gamePlayer, Vector3.zero, false).Execute();
        }

        //移除
        if (IsInvoking("ControlReset"))
        {
            CancelInvoke("ControlReset");
        }
        Invoke("ControlReset", 1f);
    }

    public void LoadTeachMap_Find()
    {
        // Passes through wait before find, unlike LoadTeachMap_Hide, which sets find directly.
        RoomManager.Instance.SetRoomState(enRoomState.wait);
        //加载地图
        RoomManager.Instance.Load("room_tutorial2");
        //创造房间
        RoomManager.Instance.SetRoomState(enRoomState.find);
        //玩家入房
        RoomManager.Instance.PlayerEnter(new PlayerInitDat(LoginManager.Uid, Singleton<AccountSystem>.Instance.nickName, 1, Singleton<AccountSystem>.Instance.nameColor));
        //玩家位置更新
        RoomManager.Instance.PlayerAct(new PlayerActDat(Singleton<AccountSystem>.Instance.lv, LoginManager.Uid, Singleton<AccountSystem>.Instance.nickName, 2003001, new Vector3(7, 0, -15), 180f, enInGamePlayerState.find));
        //NPC入房
        RoomManager.Instance.PlayerEnter(new PlayerInitDat(110, "专业吃shi20年", 1, Singleton<AccountSystem>.Instance.nameColor));
        //NPC位置更新
        RoomManager.Instance.PlayerAct(new PlayerActDat(1, 110, "专业吃shi20年", 1001075, new Vector3(8f, 0, -25.5f), 0f, enInGamePlayerState.hide));
    }

    public void PlayAtkFail()
    {
        StartCoroutine(AtkFail());
    }
    public IEnumerator AtkFail()
    {
        new RemoteAttackCommand(RoomManager.Instance.PlayersPool()[LoginManager.Uid], 0, Vector3.zero, new Vector3(8.2f, 0, -16.5f)).Execute();
        yield return new WaitForSeconds(0.5f);
        // Half a second after the attack starts, the player's hp is lowered by exactly 1.
        RoomManager.Instance.HpDatCallback(LoginManager.Uid, RoomManager.Instance.PlayersPool()[LoginManager.Uid].hp - 1);
    }

    public void PlayAtkWin()
    {
        StartCoroutine(AtkWin());
    }
    public IEnumerator AtkWin()
    {
        new RemoteAttackCommand(RoomManager.Instance.PlayersPool()[120], 0, Vector3.zero, new Vector3(8.2f, 0, -16.5f)).Execute();
        yield return new WaitForSeconds(0.5f);
        // Names are rewritten before DeathCallback receives the player and NPC 110.
        RoomManager.Instance.PlayersPool()[LoginManager.Uid].uname = Singleton<AccountSystem>.Instance.nickName;
        RoomManager.Instance.PlayersPool()[110].uname = "专业吃shi20年";
        RoomManager.Instance.DeathCallback(LoginManager.Uid, 110);//结算
        // Three seconds later it shows the same win panel and SetResult(1) as LevelOneWin.
        yield return new WaitForSeconds(3);
        AudioBuilder.Instance.Build("Sound_ui_03", false);
        RoomManager.Instance.viewResult = BasePanelManager.CreatePanel<ViewResult>("uihiderwin", true);
        RoomManager.Instance.viewResult.GetComponent<ViewResult>().SetResult(1);
    }

    /// <summary>
    /// 加载藏身教学关
    /// </summary>
    public void LoadTeachMap_Hide()
    {
        //加载地图
        RoomManager.Instance.Load("room_tutorial");
        //创造房间
        RoomManager.Instance.SetRoomState(enRoomState.find);
        //玩家入房
        RoomManager.Instance.PlayerEnter(new PlayerInitDat(LoginManager.Uid, LoginManager.UName, 1, Singleton<AccountSystem>.Instance.nameColor));
        //玩家位置更新
        RoomManager.Instance.PlayerAct(new PlayerActDat(Singleton<AccountSystem>.Instance.lv, LoginManager.Uid, Singleton<AccountSystem>.Instance.nickName, 1001017, new Vector3(9, 0, -22.9f), 0f, enInGamePlayerState.hide));
        //NPC入房
        RoomManager.Instance.PlayerEnter(new PlayerInitDat(110, "瑟瑟发抖的盆栽", 1, Singleton<AccountSystem>.Instance.nameColor));
        //NPC位置更新
        RoomManager.Instance.PlayerAct(new PlayerActDat(1, 110, "瑟瑟发抖的盆栽", 1003063, new Vector3(9.49f, 0, -17.33f), 0f, enInGamePlayerState.hide));
        //NPC入房
        RoomManager.Instance.PlayerEnter(new PlayerInitDat(120, "女仆凯瑟琳", 1, Singleton<AccountSystem>.Instance.nameColor));
        //NPC位置更新
        RoomManager.Instance.PlayerAct(new PlayerActDat(1, 120, "女仆凯瑟琳", 2004001, new Vector3(16, 0, -12), 0f, enInGamePlayerState.find));
    }

    /// <summary>
    /// 播放npc攻击NPC战斗结果
    /// </summary>
    public void PlayNpcAtkWin_Hide(ViewTeach.CallBack_Void cb)
    {
        StartCoroutine(NpcAtkWin_Hide(cb));
    }
    /// <summary>
    /// npc攻击NPC战斗结果
    /// </summary>
    public IEnumerator NpcAtkWin_Hide(ViewTeach.CallBack_Void cb)
    {
        yield return new WaitForSeconds(3);
        //移动到老玩家那里
        new RemoteMoveCommand(RoomManager.Instance.PlayersPool()[120], RoomManager.Instance.PlayersPool()[120].mTransform.position, new Vector3(0.0001f, 0, 0)).Execute();
        iTween.MoveTo(RoomManager.Instance.PlayersPool()[120].gameObject, iTween.Hash("time", 5, "path", new Vector3[] { new Vector3(10, 0, -13), new Vector3(10, 0, -17) }, "orienttopath", true, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(5.2f);
        new RemoteMoveCommand(RoomManager.Instance.PlayersPool()[120], RoomManager.Instance.PlayersPool()[120].mTransform.position, Vector3.zero).Execute();
        // Faces NPC 110's spawn point from LoadTeachMap_Hide at the NPC's own height, so it turns
        // only around the vertical axis.
        RoomManager.Instance.PlayersPool()[120].mTransform.LookAt(new Vector3(9.49f, RoomManager.Instance.PlayersPool()[120].mTransform.position.y, -17.33f));
        new RemoteAttackCommand(RoomManager.Instance.PlayersPool()[120], 0, Vector3.zero, RoomManager.Instance.PlayersPool()[110].mTransform.position).Execute();
        yield return new WaitForSeconds(1f);
        // The whole run takes about 15.2 s before cb fires: 3 + 5.2 + 1 + 1 + 5.
        RoomManager.Instance.DeathCallback(120, 110);//结算
        yield return new WaitForSeconds(1f);
        new RemoteMoveCommand(RoomManager.Instance.PlayersPool()[120], RoomManager.Instance.PlayersPool()[120].mTransform.position, new Vector3(0.0001f, 0, 0)).Execute();
        // Walks back to 120's spawn point at (16, 0, -12) over another 5 s tween.
        iTween.MoveTo(RoomManager.Instance.PlayersPool()[120].gameObject, iTween.Hash("time", 5, "path", new Vector3[] { new Vector3(10, 0, -13), new Vector3(16, 0, -12) }, "orienttopath", true, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(5f);
        new RemoteMoveCommand(RoomManager.Instance.PlayersPool()[120], RoomManager.Instance.PlayersPool()[120].mTransform.position, Vector3.zero).Execute();
        // cb is skipped when null. If this object is disabled or destroyed mid-run, Unity stops
        // the coroutine and cb never runs.
        if (cb != null)
        {
            cb();
        }
    }
    public void PlayNpcAtkFail_Hide(ViewTeach.CallBack_Void cb)
    {
        StartCoroutine(NpcAtkFail_Hide(cb));
    }
    public IEnumerator NpcAtkFail_Hide(ViewTeach.CallBack_Void cb)
    {
        yield return new WaitForSeconds(3);
        //移动到老玩家那里
        new RemoteMoveCommand(RoomManager.Instance.PlayersPool()[120], RoomManager.Instance.PlayersPool()[120].mTransform.position, new Vector3(0.0001f, 0, 0)).Execute();
        // Uses the same walk-in as NpcAtkWin_Hide, but it ends at (8.944, 0, -15.46), and the
        // later attack targets a fixed point rather than another player's position.
        iTween.MoveTo(RoomManager.Instance.PlayersPool()[120].gameObject, iTween.Hash("time", 5, "path", new Vector3[] { new Vector3(10, 0, -13), new Vector3(8.944f, 0, -15.46f) }, "orienttopath", true, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(5.2f);
        new RemoteMoveCommand(RoomManager.Instance.PlayersPool()[120], RoomManager.Instance.PlayersPool()[120].mTransform.position, Vector3.zero).Execute();
        RoomManager.Instance.PlayersPool()[120].mTransform.LookAt(new Vector3(8.92f, RoomManager.Instance.PlayersPool()[120].mTransform.position.y, -16.42f));
        yield return new WaitForSeconds(1f);
        new RemoteAttackCommand(RoomManager.Instance.PlayersPool()[120], 0, Vector3.zero, new Vector3(8.92f, 0, -16.42f)).Execute();
        yield return new WaitForSeconds(0.5f);
        // About 12.7 s pass before cb fires: 3 + 5.2 + 1 + 0.5 + 3.
        RoomManager.Instance.DeathCallback(120, 120);//结算
        yield return new WaitForSeconds(3);
        if (cb != null)
        {
            cb();
        }
    }


    public void LevelOneWin()
    {
        // Repeats the result step at the end of AtkWin, without the death step before it.
        AudioBuilder.Instance.Build("Sound_ui_03", false);
        RoomManager.Instance.viewResult = BasePanelManager.CreatePanel<ViewResult>("uihiderwin", true);
        RoomManager.Instance.viewResult.GetComponent<ViewResult>().SetResult(1);
    }


    public static TeachManager Instance
    {
        get { return instance; }
    }
    private static TeachManager instance;

    private void Awake()
    {
        // The last TeachManager to wake becomes Instance; it stays null until one does.
        instance = this;
    }

    public void OpenAttack()
    {
        if (RoomManager.Instance.viewOfGameUI)
        {
            RoomManager.Instance.viewOfGameUI.EnableAtk(true);
        }
    }

    public void CloseAttack()
    {
        if (RoomManager.Instance.viewOfGameUI)
        {
            RoomManager.Instance.viewOfGameUI.EnableAtk(false);
        }
    }

    public void RegisterOnClick_1()
    {
    }

    public void RegisterOnClick_2()
    {
        // Acts only when a ViewVs instance exists.
        if (ViewVs.Instance)
        {
            ViewVs.Instance.SetTeachState();
        }
    }

    public void OnNextButtonClick()
    {
        // Does nothing until Init has created the panel.
        if (m_TeachUI == null)
        {
            return;
        }
        m_TeachUI.OnOverCall();
    }
}
