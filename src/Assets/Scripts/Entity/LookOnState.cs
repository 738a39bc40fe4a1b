/*
 * Free spectator camera. Enter builds camera-height, move and rotate helpers on the player
 * transform and fixes the camera high and tilted down. Move, Rotate and CameraMove only store
 * directions, which OnUpdate applies each frame. Movement is kept near the world origin.
 */
using UnityEngine;
using FairyGUI;
using DG.Tweening;
using Telvonor;

public class LookOnState : CharacterState
{
    private MovementOfCameraHeight _cameraHeight;
    private MovementOfMoveTransform _move;
    private MovementOfRotate _rotate;

    private Vector3 _cameraDirection = Vector3.zero;
    private Vector3 _moveDirection = Vector3.zero;
    private Vector3 _rotateDirection = Vector3.zero;

    private GamePlayer _player;

    public override CharacterState CommandInput(CommandType p_type)
    {
        return base.CommandInput(p_type);
    }

    public override void Enter(GamePlayer p_player)
    {
        _player = p_player;

        _cameraHeight = new MovementOfCameraHeight(p_player.mCamera, p_player.cameraHeightSpeed);
        _move = new MovementOfMoveTransform(p_player.mTransform, p_player.cameraMoveSpeed);
        _rotate = new MovementOfRotate(p_player.mTransform, p_player.mCamera, p_player.rotateSpeed);

        _rotate.SetAngleLimit(80, 280);
        // Camera sits 8 up and 1 back, pitched 50 degrees down.
        p_player.mCamera.localPosition = new Vector3(0, 8, -1);
        p_player.mCamera.localRotation = Quaternion.Euler(50, 0, 0);
        p_player.SetTransform();
    }

    public override void Move(Vector3 p_direction,bool p_sendDat) { _moveDirection = p_direction; }
    public override void Rotate(Vector3 p_direction, bool p_sendDat) { _rotateDirection = p_direction; }
    public override void CameraMove(Vector3 p_direction) { _cameraDirection = p_direction; }

    public override void OnUpdate()
    {
        _cameraHeight.Movement(_cameraDirection);

        float currentDir = Vector3.Distance(_player.mTransform.position, Vector3.zero);
        // Moves freely within 40 units of the origin. Beyond that, it moves only if a point 10
        // units along the direction is closer to the origin, so the player can return but not
        // drift further. Example: at distance 50 heading inward, the test point at about 40 allows
        // the move.
        if ( currentDir < 40 || Vector3.Distance(_player.mTransform.position + _moveDirection * 10,Vector3.zero) < currentDir)
        {
            _move.Movement(_moveDirection);
        }

        _rotate.Movement(_rotateDirection);
    }
}
