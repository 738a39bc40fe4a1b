/*
 * Moves a camera straight up or down in world space. The speed is read from the local gamePlayer
 * on every move, and the constructor's p_speed is not stored. Movement skips zero input and any
 * step the height bounds forbid.
 */
using UnityEngine;

/// <summary>
/// 相机上下移动
/// </summary>
public class MovementOfCameraHeight
{
    private Transform _camera;
    private float _speed { get { return RoomManager.Instance.gamePlayer.cameraHeightSpeed; } } //移动速度

    public MovementOfCameraHeight(Transform p_camera, float p_speed)
    {
        _camera = p_camera;
    }

    /// <summary>
    /// 是否可移动
    /// </summary>
    private bool CanCameraHeightMove(Vector3 p_direction)
    {
        bool p_can = true;
        if (p_direction == Vector3.up)
        {
            // Up is blocked above y = 15 and down below y = 0.2, and other directions always pass.
            // The check uses the position before the step, so the camera can end up past a bound
            // by one frame's movement.
            if (_camera.position.y > 15)
            {
                p_can = false;
            }
        }
        else if (p_direction == Vector3.down)
        {
            if (_camera.position.y < 0.2f)
            {
                p_can = false;
            }
        }
        return p_can;
    }

    /// <summary>
    /// 移动
    /// </summary>
    public void Movement(Vector3 p_direction)
    {
        if (p_direction == Vector3.zero) return;

        if (!CanCameraHeightMove(p_direction)) return;
        _camera.Translate(p_direction * _speed * Time.deltaTime, Space.World);
    }
}
