/*
 * Drives a Rigidbody's horizontal velocity from a local-space direction each time Movement is
 * called, leaving vertical velocity to physics.
 */
using UnityEngine;

/// <summary>
/// 刚体移动
/// </summary>
public class MovementOfMoveRigidbody
{
    public float _speed { get; set; } //移动速度

    private Rigidbody _rigidbody;    //刚体组件
    private Vector3 _direction = Vector3.zero;
    private Vector3 _recordDir;
    private RaycastHit _hit;

    public MovementOfMoveRigidbody(Rigidbody p_rigidbody, float p_speed)
    {
        _rigidbody = p_rigidbody;
        _speed = p_speed;
    }

    /// <summary>
    /// 移动
    /// </summary>
    public void Movement(Vector3 p_dir)
    {
        //目标方向向量
        _direction = p_dir;
        if (_direction == Vector3.zero)
        {
            // On zero input, only horizontal motion stops. The current y velocity is kept, so
            // falling or jumping continues.
            _rigidbody.velocity = new Vector3(0, _rigidbody.velocity.y, 0);
            return;
        }

        _direction = _rigidbody.transform.TransformDirection(_direction);

        //刚体速率
        _rigidbody.velocity = new Vector3(_direction.x * _speed, _rigidbody.velocity.y, _direction.z * _speed);
    }
}
