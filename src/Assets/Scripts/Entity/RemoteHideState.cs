/*
 * Mirrors a remote disguised player from network messages. Enter adds a CharacterController and a
 * MovementOfLock sized from the disguise mesh. The Remote methods snap position and yaw and store
 * directions, and OnUpdate applies gravity and moves the controller each frame. Players with a
 * negative uid count as AI: their rotator is skipped and the move helper gets false. Exit destroys
 * both components.
 */
using UnityEngine;
using FairyGUI;

public class RemoteHideState : CharacterState
{
    private MovementOfMoveCharacterControl _move;
    private MovementOfRotate _rotate;
    private MovementOfLock _lock;

    private CharacterController _characterCtrl;

    private GamePlayer _playerCache;

    private Transform _camera;
    private Transform _transform;
    
    private float _jumpSpeed;
    private float _gravity;
    private bool isAI;

    private Vector3 _moveDirection = Vector3.zero;
    private Vector3 _rotateDirection = Vector3.zero;

    public override CharacterState CommandInput(CommandType p_type)
    {
        return base.CommandInput(p_type);
    }

    public override void Enter(GamePlayer p_player)
    {
        _playerCache = p_player;

        if (p_player.uid < 0)
        {
            isAI = true;
        }

        _characterCtrl = p_player.gameObject.AddComponent<CharacterController>();
        _lock = p_player.gameObject.AddComponent<MovementOfLock>();

        _jumpSpeed = p_player.jumpSpeed;
        _gravity = p_player.gravity;
        _camera = p_player.mCamera;
        _transform = p_player.mTransform;

        _move = new MovementOfMoveCharacterControl(_characterCtrl, p_player.moveSpeed, p_player.gravity);
        _rotate = new MovementOfRotate(p_player.mTransform, p_player.mCamera, p_player.rotateSpeed);

        Refresh(p_player);
    }

    public override void Refresh(GamePlayer p_player)
    {
        var mr = p_player.model.GetComponentInChildren<MeshRenderer>(true);
        Bounds mesh_bounds = mr != null ? mr.bounds : new Bounds(p_player.model.transform.position, Vector3.zero);
        Vector3 mesh_size = mesh_bounds.size;
        // Uses the same yaw-compensated mesh size as the local HideState, so components may be
        // negative.
        mesh_size = Quaternion.AngleAxis(_transform.eulerAngles.y, Vector3.down) * mesh_size;
        Vector3 mesh_center = mesh_bounds.center;
        mesh_center = new Vector3(mesh_center.x, mesh_center.y - p_player.mTransform.position.y, mesh_center.z);

        Debug.Log("MeshSize:" + mesh_size);
        Debug.Log("MeshCenter:" + mesh_center);

        // The radius is half the smallest absolute extent; for (2,1,4) that is 0.5. The step
        // offset is capped at 0.05 and the height is floored at 0.05.
        _characterCtrl.radius = Mathf.Min(Mathf.Abs(mesh_size.x), Mathf.Abs(mesh_size.y), Mathf.Abs(mesh_size.z)) / 2;
        _characterCtrl.stepOffset = Mathf.Min(0.05f, mesh_size.y);
        _characterCtrl.skinWidth = 0.01f;
        _characterCtrl.height = mesh_size.y;
        if(_characterCtrl.height < 0.05f)
            _characterCtrl.height = 0.05f;
        _characterCtrl.center = new Vector3(0, mesh_center.y, 0);

        _lock.Init(p_player.model.transform,mesh_size,mesh_center);
    }

    public override void Exit(GamePlayer p_player)
    {
        GameObject.DestroyImmediate(_lock);
        GameObject.DestroyImmediate(_characterCtrl);
    }

    /// <summary>
    /// Snaps to the reported position and keeps the locally simulated vertical speed.
    /// </summary>
    public override void RemoteMove(Vector3 p_position, Vector3 p_direction)
    {
        _transform.position = p_position;
        p_direction.y = _moveDirection.y;
        _moveDirection = p_direction;
    }

    public override void RemoteRotate(Vector3 p_rotation,byte p_state)
    {
        _playerCache.itemUse.SetPlayerAngle(p_rotation);
        // The sender encodes the turn direction in the sign of y, so the yaw uses its absolute
        // value. State 0 keeps the body spinning locally until a state-1 message clears
        // _rotateDirection.
        _transform.eulerAngles = new Vector3(0, Mathf.Abs(p_rotation.y), 0);
        if (p_state == 0)
        {
            if (p_rotation.y < 0)
            {
                _rotateDirection = Vector3.down;
            }
            else
            {
                _rotateDirection = Vector3.up;
            }
        }
        else
        {
            _rotateDirection = Vector3.zero;
        }
    }

    public override void RemoteJump()
    {
        // Sets upward speed; OnUpdate then subtracts gravity each frame until the controller is
        // grounded.
        _moveDirection.y = _jumpSpeed;
    }

    public override void RemoteLock(int p_state)
    {
        // 1 means locked, matching the byte HideState.Lock sends; clearing the direction stops the
        // movement.
        _lock.inputLock = p_state == 1 ? true : false;
        _moveDirection = Vector3.zero;
    }

    public override void OnUpdate()
    {
        // The controller is enabled only while there is a direction to apply.
        if (_moveDirection == Vector3.zero && _characterCtrl.enabled)
        {
            _characterCtrl.enabled = false;
        }
        else if (_moveDirection != Vector3.zero && !_characterCtrl.enabled)
        {
            _characterCtrl.enabled = true;
        }

        if (_moveDirection == Vector3.zero)
        {
            if (_characterCtrl.enabled)
                _characterCtrl.enabled = false;
        }
        else if (!_characterCtrl.enabled)
        {
            _characterCtrl.enabled = true;
        }

        // Gravity applies only while airborne and unlocked. On the ground, only downward speed is
        // zeroed, so a fresh jump speed survives. Example: gravity 20 at 60 fps removes about 0.33
        // per frame.
        if (!_characterCtrl.isGrounded && !_lock.inputLock)
        {
            _moveDirection.y -= _gravity * Time.deltaTime;
        }
        else if (_moveDirection.y < 0)
        {
            _moveDirection.y = 0;
        }

        if (_moveDirection != Vector3.zero && !_lock.inputLock)
        {
            if(!_lock.Locking(_moveDirection))
                _move.Movement(_moveDirection,!isAI);
        }

        if (!isAI)
        {
            _rotate.Movement(_rotateDirection);
        }

        // Keeps the body from falling below height 0.
        if(_characterCtrl.transform.position.y < 0)
        {
            _characterCtrl.transform.position = new Vector3(_characterCtrl.transform.position.x, 0, _characterCtrl.transform.position.z);
        }
    }
}
