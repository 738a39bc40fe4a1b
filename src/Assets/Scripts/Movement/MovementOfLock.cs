/*
 * Reports whether movement in an axis direction is blocked by contacts on four side trigger boxes.
 * The private trigger callbacks add colliders to a per-side list on enter and remove them on exit.
 * Locking then checks the list for the requested side, and inputLock blocks every direction. In
 * the shown code, Init only logs the parent's name.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 移动位锁
/// </summary>
public class MovementOfLock : MonoBehaviourBase
{
    //前侧阻力体
    private BoxCollider _sideFront = null;
    //后侧阻力体
    private BoxCollider _sideRear = null;
    //左侧阻力体
    private BoxCollider _sideLeft = null;
    //右侧阻力体
    private BoxCollider _sideRight = null;

    //前侧阻力体碰触列表
    private List<Collider> _fontColliders = new List<Collider>();
    //后侧阻力体碰触列表
    private List<Collider> _rearColliders = new List<Collider>();
    //左侧阻力体碰触列表
    private List<Collider> _leftColliders = new List<Collider>();
    //右侧阻力体碰触列表
    private List<Collider> _rightColliders = new List<Collider>();


    /// <summary>
    /// When true, Locking reports every direction as blocked, whatever the side lists hold.
    /// </summary>
    public bool inputLock { get; set; }

    /// <summary>
    /// 初始化移动位锁
    /// </summary>
    public void Init(Transform p_parent, Vector3 p_size, Vector3 p_center)
    {
        Debug.Log("SET SideCollider:" + p_parent.name);
    }

    /// <summary>
    /// 检测移动方向阻力体碰触是否存在阻挡
    /// </summary>
    public bool Locking(Vector3 p_direction)
    {
        bool p_lock = false;

        // The vertical part is dropped first, but only exact unit axis directions match. For
        // example, (0, 0, 1) checks the front list, while (1, 0, 1) or (0, 0, 0.5) match no side
        // and return false.
        p_direction.y = 0f;
        if (inputLock)
        {
            p_lock = true;
        }
        else if (p_direction == Vector3.forward && _fontColliders.Count > 0)
        {
            p_lock = true;
        }
        else if (p_direction == Vector3.back && _rearColliders.Count > 0)
        {
            p_lock = true;
        }
        else if (p_direction == Vector3.left && _leftColliders.Count > 0)
        {
            p_lock = true;
        }
        else if (p_direction == Vector3.right && _rightColliders.Count > 0)
        {
            p_lock = true;
        }

        return p_lock;
    }

	/// <summary>
	/// Filters contacts: colliders tagged "Item" and colliders whose nearest parent MovementOfLock
	/// is this one (the character's own body) never count as blockers.
	/// </summary>
	private bool SidesTriggerEnter(Collider p_other)
	{
		bool p_can = true;

		if (p_other.CompareTag ("Item")) 
		{
			p_can = false;
		}

		MovementOfLock p_lock = p_other.GetComponentInParent<MovementOfLock> ();
		if (p_lock != null) {
			if (p_lock.transform == this.transform) {
				p_can = false;
			}
		}

		return p_can;
	}

    #region 前侧事件
    /// <summary>
    /// 前侧阻力体碰触
    /// </summary>
    private void OnSidesFontTriggerEnter(Collider p_collider)
    {
		if (!SidesTriggerEnter (p_collider)) 
		{
			return;
		}

        // No duplicate check is made, so a collider that enters twice is listed twice, and each
        // exit removes only one occurrence.
        _fontColliders.Add(p_collider);
    }

    /// <summary>
    /// 前侧阻力体结束碰触
    /// </summary>
    private void OnSidesFontTriggerExit(Collider p_collider)
    {
        // Exits are not filtered. Removing a collider that was never added does nothing.
        _fontColliders.Remove(p_collider);
    }
    #endregion

    #region 后侧事件
    /// <summary>
    /// 后侧阻力体碰触
    /// </summary>
    private void OnSidesRearTriggerEnter(Collider p_collider)
    {
		if (!SidesTriggerEnter (p_collider)) 
		{
			return;
		}

        _rearColliders.Add(p_collider);
    }

    /// <summary>
    /// 后侧阻力体结束碰触
    /// </summary>
    private void OnSidesRearTriggerExit(Collider p_collider)
    {
        _rearColliders.Remove(p_collider);
    }
    #endregion

    #region 左侧事件
    /// <summary>
    /// 左侧阻力体碰触
    /// </summary>
    private void OnSidesLeftTriggerEnter(Collider p_collider)
    {
		if (!SidesTriggerEnter (p_collider)) 
		{
			return;
		}

        _leftColliders.Add(p_collider);
    }

    /// <summary>
    /// 左侧阻力体结束碰触
    /// </summary>
    private void OnSidesLeftTriggerExit(Collider p_collider)
    {
        _leftColliders.Remove(p_collider);
    }
    #endregion

    #region 右侧事件
    /// <summary>
    /// 右侧阻力体碰触
    /// </summary>
    private void OnSidesRightTriggerEnter(Collider p_collider)
    {
		if (!SidesTriggerEnter (p_collider)) 
		{
			return;
		}

        _rightColliders.Add(p_collider);
    }

    /// <summary>
    /// 右侧阻力体结束碰触
    /// </summary>
    private void OnSidesRightTriggerExit(Collider p_collider)
    {
        _rightColliders.Remove(p_collider);
    }
    #endregion
}
