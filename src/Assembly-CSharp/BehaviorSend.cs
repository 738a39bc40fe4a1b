/*
 * Turns the local player's actions into room and player-action requests sent to the server. Every
 * public method returns at once while ban is true. Otherwise it builds a fresh RoomRequest or
 * PlayerActionRequest, fills it with one call and sends it. Move and Stop also keep the last
 * movement direction, which GetItem replays through a MoveCommand before reporting the pickup. All
 * methods except Move and Rotate log their arguments.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// 行为发送
/// </summary>
public class BehaviorSend : Singleton<BehaviorSend>
{

	private string _logTag="BehaviorSend::";
	/// <summary>
	/// While true, every sending method below does nothing.
	/// </summary>
	private bool _ban=false;
	/// <summary>
	/// Last velocity passed to Move, reset to zero by Stop; only GetItem reads it.
	/// </summary>
	private Vector3 _moveDirection=Vector3.zero;

	public bool ban
	{
		set
		{
			_ban=value;
		}
		get
		{
			return _ban;
		}
	}

	/// <summary>
	/// 选择模型
	/// </summary>
	public void SelectModel(int p_modelId)
	{
		if(ban)
		{
			return;
		}
		Debug.Log(_logTag+"选择模型，modelId:"+p_modelId);
		RoomRequest request=new RoomRequest();
        request.SelMode(p_modelId);
		request.Send();
	}

    /// <summary>
    /// 捡到道具
    /// </summary>
    public void GetItem(int p_id)
    {
		if(ban)
		{
			return;
		}
		// Re-runs the game player's current movement with the stored direction before the pickup
		// request goes out; after a Stop that direction is zero.
		MoveCommand t_move = new MoveCommand(RoomManager.Instance.gamePlayer, _moveDirection, true);
		t_move.Execute();
        Debug.Log(_logTag + "获得道具，itemId:" + p_id);
        RoomRequest request = new RoomRequest();
        request.PickUpItem(p_id);
        request.Send();
    }

    public void UseItem(int p_id, Vector3 p_pos, List<long> targetlist = null)
    {
        if (ban)
        {
            return;
        }
        // targetlist defaults to null and is handed to the request unchanged.
        Debug.Log(_logTag + "使用道具，itemId:" + p_id + "，位置:" + p_pos);
        RoomRequest request = new RoomRequest();
        request.UseItem(p_id, p_pos, targetlist);
        request.Send();
    }

    public void BombSettle(Vector3 p_pos, List<long> p_targetlist)
    {
        if (ban)
        {
            return;
        }
        // The target ids are serialized with LitJson only to build the log line.
        Debug.Log(_logTag + "炸弹结算，位置:" + p_pos + "，击中目标:" + JsonMapper.ToJson(p_targetlist));
        RoomRequest request = new RoomRequest();
        request.Bomb(p_pos, p_targetlist);
        request.Send();
    }

	public void Move(Vector3 p_pos,Vector3 p_speed)
	{
        if (ban)
		{
			return;
		}
		// Only the velocity is kept; the position goes straight into the request.
		_moveDirection=p_speed;
        PlayerActionRequest request = new PlayerActionRequest();
        request.Move(p_pos, p_speed);
        request.Send();
    }

    public void Stop(Vector3 p_pos, Vector3 p_rotation)
    {
        if (ban)
        {
            return;
        }
		_moveDirection=Vector3.zero;
		Debug.Log(_logTag+"停止，位置:"+p_pos+"，角度:"+p_rotation);
        PlayerActionRequest request = new PlayerActionRequest();
        request.Stop(p_pos, p_rotation);
        request.Send();
    }

	public void Rotate(Vector3 p_rotation,byte p_state)
	{
        if (ban)
		{
			return;
		}
        PlayerActionRequest request = new PlayerActionRequest();
        request.Rotate(p_rotation, p_state);
        request.Send();
    }

	public void Jump(Vector3 p_pos)
	{
        if (ban)
		{
			return;
		}
		Debug.Log(_logTag+"跳跃，位置:"+p_pos);
        PlayerActionRequest request = new PlayerActionRequest();
        request.Jump(p_pos);
        request.Send();
    }

	public void Squet(byte p_state)
	{
        if (ban)
		{
			return;
		}
		// The log text gives the state's meaning: 0 squats, 1 stands up.
		Debug.Log(_logTag+"蹲下，状态(0 蹲下 1 站起):"+p_state);
        PlayerActionRequest request = new PlayerActionRequest();
        request.Down(p_state);
        request.Send();
    }

	public void Attack(long p_uid,Vector3 p_rotation,Vector3 p_pos)
	{
        if (ban)
		{
			return;
		}
		Debug.Log(_logTag+"攻击，目标:"+p_uid+"，角度:"+p_rotation+"，击中位置:"+p_pos);
        PlayerActionRequest request = new PlayerActionRequest();
        request.Atk(p_uid, p_rotation, p_pos);
        request.Send();
    }

    public void Lock(Vector3 p_pos, Vector3 p_angle, byte p_isDown)
    {
        if (ban)
		{
			return;
		}
		Debug.Log(_logTag+"锁定，位置:"+p_pos+"，角度:"+p_angle+"，状态(0.解锁，1.锁定):"+p_isDown);
        PlayerActionRequest request = new PlayerActionRequest();
        request.Lock(p_pos, p_angle, p_isDown);
        request.Send();
    }
}
