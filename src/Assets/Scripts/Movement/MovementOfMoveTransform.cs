using UnityEngine;

/// <summary>
/// 用Transform坐标计算方式位移
/// </summary>
public class MovementOfMoveTransform
{
    /// <summary>
    /// transform
    /// </summary>
    private Transform _mover;
    /// <summary>
    /// 移动速度
    /// </summary>
    public float _speed;

    public MovementOfMoveTransform(Transform p_mover, float p_speed)
    {
        _mover = p_mover;
        _speed = p_speed;
    }

    /// <summary>
    /// 移动
    /// </summary>
    public void Movement(Vector3 p_direction)
    {
        if (p_direction == Vector3.zero) return;

        // Translate with no space argument moves in local space, so input is relative to the
        // mover's facing, scaled per second.
        _mover.Translate(p_direction * _speed * Time.deltaTime);
    }
}
