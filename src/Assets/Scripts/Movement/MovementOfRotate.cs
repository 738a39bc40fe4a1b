/*
 * Turns a view with two transforms: input y yaws the crosswise transform, and input x pitches the
 * lengthways transform. The speed is read from the local gamePlayer on every call, so the
 * constructor's p_speed is unused. Pitch can be limited by SetAngleLimit, and a minimum of -1
 * means no limit. Limits are checked against the local Euler x before each step, so the angle can
 * pass a limit by up to one frame's rotation.
 */
using UnityEngine;

/// <summary>
/// 旋转
/// </summary>
public class MovementOfRotate
{
    //横向
    private Transform _crosswise;
    //纵向
    private Transform _lengthways;

    //旋转方向
    private Vector3 _direction;

    //纵向允许角度范围,不限制范围=-1
    private int _lengthwaysAngleMin = -1;
    /// <summary>
    /// The maximum is compared against the 180–360 range (pitching up), and the minimum against
    /// 0–180 (pitching down). With min 60 and max 300, the view stops 60° below and 60° above
    /// horizontal.
    /// </summary>
    private int _lengthwaysAngelMax = -1;

    /// <summary>
    /// 旋转移速
    /// </summary>
    private float _speed { get { return RoomManager.Instance.gamePlayer.rotateSpeed; } }

    public MovementOfRotate(Transform p_crosswise, Transform p_lengthways, float p_speed)
    {
        _crosswise = p_crosswise;
        _lengthways = p_lengthways;
    }

    /// <summary>
    /// 初始化角度范围限制
    /// </summary>
    public void SetAngleLimit(int p_min, int p_max)
    {
        _lengthwaysAngleMin = p_min;
        _lengthwaysAngelMax = p_max;
    }

    /// <summary>
    /// 移动方法
    /// </summary>
    public void Movement(Vector3 p_direction)
    {
        if (p_direction.y != 0)
        {
            _direction = new Vector3(0, p_direction.y, 0);
            _crosswise.Rotate(_direction * _speed * Time.deltaTime);
        }

        if (p_direction.x != 0)
        {
            _direction = new Vector3(p_direction.x, 0, 0);
            //不限制范围
            if (_lengthwaysAngleMin == -1)
            {
                _lengthways.Rotate(_direction * _speed * Time.deltaTime);
            }
            else
            {
                if (_direction.x > 0)
                {
                    //最低可见角度限制
                    if ((_lengthways.localEulerAngles.x < 180 && _lengthways.localEulerAngles.x < _lengthwaysAngleMin) ||
                        _lengthways.localEulerAngles.x > 180)
                    {
                        _lengthways.Rotate(_direction * _speed * Time.deltaTime);
                    }
                }
                else if (_direction.x < 0)
                {
                    //最高可见角度限制
                    if ((_lengthways.localEulerAngles.x < 180) ||
                        (_lengthways.localEulerAngles.x > 180 && _lengthways.localEulerAngles.x > _lengthwaysAngelMax))
                    {
                        _lengthways.Rotate(_direction * _speed * Time.deltaTime);
                    }
                }
            }
        }
    }
}
