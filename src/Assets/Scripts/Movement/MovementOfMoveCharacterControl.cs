/*
 * Moves a CharacterController by a direction scaled by speed and frame time. With p_local true,
 * the direction is treated as local and turned into world space. With false, it is a world
 * direction and the character first turns to face it on the horizontal plane. The stored _gravity
 * is not used in the shown code.
 */
using UnityEngine;

/// <summary>
/// 角色控制器移动
/// </summary>
public class MovementOfMoveCharacterControl
{
    public float _speed { get; set; } //移动速度

    private CharacterController _mover; //角色控制组件
    private float _gravity;           //角色重力

    public MovementOfMoveCharacterControl(CharacterController p_mover, float p_speed, float p_gravity = 0)
    {
        _mover = p_mover;
        _speed = p_speed;
        _gravity = p_gravity;
    }

    private Vector3 _lookDir;
    /// <summary>
    /// 移动
    /// </summary>
    public void Movement(Vector3 p_direction, bool p_local = true)
    {
        if (p_direction == Vector3.zero) return;

        //方向计算
        if (p_local)
        {
            p_direction = _mover.transform.TransformDirection(p_direction);
        }
        else
        {
            // The look point keeps the character's own height, so turning never tilts it up or
            // down.
            _lookDir = new Vector3((_mover.transform.position + p_direction).x,
                                                     _mover.transform.position.y,
                                                    (_mover.transform.position + p_direction).z);
            _mover.transform.LookAt(_lookDir);
        }

        //位置修正
        if (_mover.transform.position.y < -0.3)
        {
            // A character that falls below y = -0.3 is snapped back to y = 0 before moving.
            _mover.transform.position = new Vector3(_mover.transform.position.x, 0, _mover.transform.position.z);
        }

        //按照该方向移动
        _mover.Move(p_direction * _speed * Time.deltaTime);
    }
}
