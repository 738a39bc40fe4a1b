using UnityEngine;
 
/// <summary>
/// 角色状态基类
/// </summary>
public class CharacterState 
{
	/// <summary>
	/// Every hook here is an empty default, so a derived state overrides only the inputs it reacts
	/// to.
	/// </summary>
	public CharacterState()
	{
	}

	/// <summary>
	/// 输入指令
	/// </summary>
	public virtual CharacterState CommandInput(CommandType p_type)
	{
		// The base returns null for every command type, so callers of CommandInput must handle a
		// null result.
		return null;
	}

	/// <summary>
	/// 状态机入口
	/// </summary>
	/// <param name="p_player">P_player.</param>
	public virtual void Enter (GamePlayer p_player)
	{
	}
	/// <summary>
	/// 每帧刷新
	/// </summary>
	/// <param name="p_player">P_player.</param>
	public virtual void Refresh(GamePlayer p_player)
	{
	}

	/// <summary>
	/// 状态机出口
	/// </summary> 
	/// <param name="p_player">P_player.</param>
	public virtual void Exit (GamePlayer p_player)
	{
	}

	/// <summary>
	/// 移动
	/// </summary>
	/// <param name="p_direction"></param>
	/// <param name="p_sendDat"></param>
	public virtual void Move(Vector3 p_direction,bool p_sendDat)
	{
	}

	/// <summary>
	/// 远程角色移动
	/// </summary>
	///  <param name="p_position"></param>
	/// <param name="p_direction"></param>
	public virtual void RemoteMove(Vector3 p_position,Vector3 p_direction)
	{
	}
	
    /// <summary>
    /// 旋转
    /// </summary>
    /// <param name="p_direction"></param>
    /// <param name="p_sendDat"></param>
    public virtual void Rotate(Vector3 p_direction, bool p_sendDat)
    {
    }

    /// <summary>
    /// 远程角色旋转
    /// </summary>
    /// <param name="p_rotation"></param>
    public virtual void RemoteRotate(Vector3 p_rotation, byte p_state)
    {
    }

	/// <summary>
	/// 允许输入时相机方向
	/// </summary>
	/// <param name="p_direction"></param>
	public virtual void CameraMove(Vector3 p_direction)
	{
	}

	/// <summary>
	/// 跳跃
	/// </summary>
	public virtual void Jump()
	{
	}

	/// <summary>
	/// 远程角色跳跃
	/// </summary>
	public virtual void RemoteJump()
	{
	}

	/// <summary>
	/// 蹲下
	/// </summary>
	public virtual void Squat(int p_state)
	{
	}
	
	/// <summary>
	/// 远程角色蹲下
	/// </summary>
	public virtual void RemoteSquat(int p_state)
	{
	}

    /// <summary>
    /// 攻击
    /// </summary>
    public virtual void Attack(long p_uid, GameObject p_obj, Vector3 p_hitPos)
    {
    }
	
	/// <summary>
	/// 远程角色攻击
	/// </summary>
	public virtual void RemoteAttack(long p_targetId,Vector3 p_rotation,Vector3 p_hitPos)
	{
	}

	/// <summary>
	/// 锁定
	/// </summary>
	public virtual void Lock(GamePlayer p_player,int p_state)
	{
	}
	
	/// <summary>
	/// 远程角色锁定
	/// </summary>
	public virtual void RemoteLock(int p_state)
	{
	}

    /// <summary>
    /// 切换镜头
    /// </summary>
    public virtual void CameraAngelCut(int p_state)
    {
    }

    /// <summary>
    /// 死亡
    /// </summary>
    public virtual void Death()
    {
    }

    //告知目标的消息
    public virtual void EnableArrowPrompt(Transform p_target, float p_time)
    {
    }

    /// <summary>
    /// Also empty by default; a state that needs Update or LateUpdate work overrides these.
    /// </summary>
    public virtual void OnUpdate()
    {

    }

    public virtual void OnLateUpdate()
    {

    }

    /// <summary>
    /// 操作水平速度
    /// </summary>
    /// <param name="p_p"></param>
    public virtual void SetMoveSpeedAD(float p_p)
    {

    }
    /// <summary>
    /// 操作垂直速度
    /// </summary>
    /// <param name="p_p"></param>
    public virtual void SetMoveSpeedRE(float p_p)
    {

    }
    
}
