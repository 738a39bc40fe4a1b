/*
 * Drives the local player while disguised as a prop. Enter adds a MovementOfLock, a
 * rotation-frozen Rigidbody and a trigger BoxCollider sized from the model's mesh, then places the
 * camera behind the mesh. The input methods (Move, Rotate, Jump, Lock) store directions and report
 * actions through BehaviorSend. OnUpdate applies the stored directions each frame to the
 * rigidbody, the camera height and the rotator. Lock switches between moving the body and moving
 * the camera rig by rebuilding the rotator on a different transform. Exit destroys what Enter,
 * Refresh and OnLateUpdate created.
 */
using System;
using UnityEngine;
using FairyGUI;
using UnityEngine.AI;
using Random = UnityEngine.Random;
using DG.Tweening;
using Telvonor;


public class HideState : CharacterState
{
    private MovementOfCameraHeight _cameraHeight;
    private MovementOfMoveRigidbody _move;
    private MovementOfMoveTransform _moveTransfom;
    private MovementOfRotate _rotate;

    private MovementOfLock _lock;

    private GamePlayer _playerCache;

    private Rigidbody _rigidbody;
    private Transform _camera;
    private Transform _transform;
    private BoxCollider _collider;

    private float _jumpSpeed;
    private float _gravity;

    private Vector3 _cameraDirection = Vector3.zero;
    private Vector3 _moveDirection = Vector3.zero;
    private Vector3 _rotateDirection = Vector3.zero;

    private bool _jump = false;
    /// <summary>
    /// Countdown in seconds that OnUpdate runs down while _moveCD is set; when it reaches 0,
    /// _moveCD clears and movement resumes.
    /// </summary>
    private float _moveCDTime = 0.5f;
    private bool _moveCDCalc = false;
    /// <summary>
    /// While true, OnUpdate skips applying the stored movement direction.
    /// </summary>
    private bool _moveCD = false;

    /// <summary>
    /// Last trigger collider handled by OnCollisionEnter, so that entering the same collider again
    /// in a row does not request the same item twice.
    /// </summary>
    private Collider _lastCollider;

    /// <summary>
    /// Looping movement sound; a non-null value means it is playing, so MoveAudipPlay does not
    /// start a second one.
    /// </summary>
    private GameObject _moveAudio;

    /// <summary>
    /// Reused as the out parameter of the ground sweep in Jump.
    /// </summary>
    RaycastHit _hit;

    /// <summary>
    /// Trigger-enter handler that Refresh registers. It moves the entered object and its owning
    /// player to layer 20. Then, for a new collider tagged Item, it reads the item's restriction
    /// for the current game mode and requests the pickup when that value is 0 or 1.
    /// </summary>
    private void OnCollisionEnter(Collider p_collider)
    {
        p_collider.gameObject.layer = 20;

        if (p_collider.GetComponentInParent<GamePlayer>() != null)
        {
            p_collider.GetComponentInParent<GamePlayer>().gameObject.layer = 20;
        }

        // The layer changes above still apply to a repeated collider, but item handling is
        // skipped.
        if (p_collider == _lastCollider)
            return;
        _lastCollider = p_collider;

        if (p_collider.CompareTag("Item"))
        {
            ItemController item = p_collider.GetComponentInParent<ItemController>();

            if (item != null)
            {
                // This is the default restriction; game modes not listed in the switch keep it.
                int item_type = ConfigManager.tools_itemManager.dic[item.dat.confid].tools_confine;

                switch (RoomDatRecorder.Instance.gameModel)
                {
                    case GameModel.Chase:
                        item_type = ConfigManager.tools_itemManager.dic[item.dat.confid].tools_run_confine;
                        break;
                    case GameModel.Zombie:
                        item_type = ConfigManager.tools_itemManager.dic[item.dat.confid].tools_zombie_confine;
                        break;
                    case GameModel.Boss:
                        item_type = ConfigManager.tools_itemManager.dic[item.dat.confid].tools_boss_confine;
                        break;
                    case GameModel.Teach:
                        item_type = ConfigManager.tools_itemManager.dic[item.dat.confid].tools_team_confine;
                        break;
                }
                if (item_type == 0 || item_type == 1)
                {
                    Debug.Log("[ItemDistance]>>>>>>>>>>>>>>>>>>>" + Vector3.Distance(RoomManager.Instance.gamePlayer.mTransform.position,item.transform.position));
                    AudioBuilder.Instance.Build("Sound_ui_10", false);
                    Singleton<BehaviorSend>.Instance.GetItem(item.dat.id);
                }
            }
        }
    }

    /// <summary>
    /// Trigger-exit handler; puts the collider and its owning player back on layer 0, undoing the
    /// layer change made on enter.
    /// </summary>
    private void OnCollisionExit(Collider p_collider)
    {
        p_collider.gameObject.layer = 0;

        if (p_collider.GetComponentInParent<GamePlayer>() != null)
        {
            p_collider.GetComponentInParent<GamePlayer>().gameObject.layer = 0;
        }
    }

    public override CharacterState CommandInput(CommandType p_type)
    {
        return base.CommandInput(p_type);
    }

    /// <summary>
    /// Resets the camera rig to the player origin and places the camera above and behind the
    /// disguise mesh, scaled by the mesh bounds. Example: a mesh 1 high and 2 deep gives a local
    /// position of (0, 2.5, -3). Without a MeshRenderer the rig is still reset, but the camera
    /// stays where it was.
    /// </summary>
    private void SetHideCamera(GamePlayer p_player)
    {
        p_player.mCamera.parent.localPosition = Vector3.zero;
        p_player.mCamera.parent.localRotation = Quaternion.identity;
        var mr = p_player.model.GetComponentInChildren<MeshRenderer>(true);
        if (mr == null)
            return;
        p_player.mCamera.localPosition = new Vector3(0, 1f + (mr.bounds.size.y) * 1.5f, -2 - (mr.bounds.size.z) * 0.5f);
        p_player.mCamera.LookAt(new Vector3(mr.transform.position.x,mr.transform.position.y + mr.bounds.size.y * 0.5f,mr.transform.position.z) - mr.transform.forward * 1.5f);
        // Keeps only the pitch from LookAt and zeroes the local yaw, so the camera looks along the
        // rig's forward axis.
        p_player.mCamera.localEulerAngles = new Vector3(p_player.mCamera.localEulerAngles.x, 0, p_player.mCamera.localEulerAngles.z);
    }

    public override void Enter(GamePlayer p_player)
    {
        // Order matters here: Refresh reads _lock and _transform, and _move wraps the rigidbody,
        // so all three must exist before those calls.
        _playerCache = p_player;

        _lock = p_player.gameObject.AddComponent<MovementOfLock>();

        _rigidbody = p_player.gameObject.AddComponent<Rigidbody>();
        _rigidbody.freezeRotation = true;

        _jumpSpeed = p_player.jumpSpeed;
        _gravity = p_player.gravity;
        _camera = p_player.mCamera;
        _transform = p_player.mTransform;

        _cameraHeight = new MovementOfCameraHeight(p_player.mCamera, p_player.cameraHeightSpeed);
        _move = new MovementOfMoveRigidbody(_rigidbody, p_player.moveSpeed);
        _moveTransfom = new MovementOfMoveTransform(p_player.mCamera.parent, p_player.cameraMoveSpeed);
        _rotate = new MovementOfRotate(p_player.mTransform, p_player.mCamera, p_player.rotateSpeed);

        _rotate.SetAngleLimit(50, 330);

        Refresh(p_player);

        SetHideCamera(p_player);
    }

    /// <summary>
    /// Recomputes the lock bounds and the trigger collider from the model's current mesh, then
    /// reframes the camera.
    /// </summary>
    public override void Refresh(GamePlayer p_player)
    {
        var mr = p_player.model.GetComponentInChildren<MeshRenderer>(true);
        // With no MeshRenderer, zero-size bounds at the model position give a zero-size collider.
        Bounds mesh_bounds = mr != null ? mr.bounds : new Bounds(p_player.model.transform.position, Vector3.zero);
        Vector3 mesh_size = mesh_bounds.size;
        // Rotates the world-space bounds size against the player's yaw. Example: at yaw 90, a size
        // of (2,1,4) becomes (-4,1,2), so components can turn negative.
        mesh_size = Quaternion.AngleAxis(_transform.eulerAngles.y, Vector3.down) *  mesh_size;
        Vector3 mesh_center = mesh_bounds.center;

        Debug.Log("MeshSize:" + mesh_size);
        Debug.Log("MeshCenter:" + mesh_center);
        // Turns the world-space center height into an offset from the player's origin; x and z are
        // passed only to the lock.
        mesh_center = new Vector3(mesh_center.x, mesh_center.y - p_player.mTransform.position.y, mesh_center.z);

        _lock.Init(p_player.model.transform, mesh_size,mesh_center);
        // Reuses an existing BoxCollider, so repeated Refresh calls do not add more.
        _collider = p_player.gameObject.GetComponent<BoxCollider>();
        if (_collider == null)
        {
            _collider = p_player.gameObject.AddComponent<BoxCollider>();
        }

        _collider.size = mesh_size;
        _collider.center = new Vector3(0, mesh_center.y, 0);
        _collider.enabled = true;
        _collider.isTrigger = true;
        TriggerEventListener.Get(_collider.gameObject).mTriggerEnter += OnCollisionEnter;
        TriggerEventListener.Get(_collider.gameObject).mTriggerExit += OnCollisionExit;

        SetHideCamera(p_player);
    }

    /// <summary>
    /// The lock and the rigidbody are destroyed immediately rather than at the end of the frame, so
    /// they are already gone for anything that runs after Exit.
    /// </summary>
    public override void Exit(GamePlayer p_player)
    {
        if (_moveAudio)
            GameObject.Destroy(_moveAudio);

        SetHideCamera(p_player);
        GameObject.DestroyImmediate(_lock);
        GameObject.DestroyImmediate(_rigidbody);
        GameObject.Destroy(_collider);

        if (_shadow)
            GameObject.Destroy(_shadow.gameObject);
    }

    void MoveAudipPlay()
    {
        // Starts the loop only when none is playing, input is unlocked and vertical speed is under
        // 0.03, which means roughly resting on a surface.
        if (_moveAudio == null && !_lock.inputLock)
        {
            if (Mathf.Abs(_rigidbody.velocity.y) < 0.03f)
            {
                _moveAudio = AudioBuilder.Instance.Build("Sound_ui_05", true);
            }
        }
    }
    void MoveAudioStop()
    {
        if (_moveAudio)
            GameObject.Destroy(_moveAudio);
    }

    /// <summary>
    /// 移动
    /// </summary>
    public override void Move(Vector3 p_direction,bool p_sendDat)
    {
        // Keeps the stored vertical component, so new horizontal input does not overwrite it.
        p_direction.y = _moveDirection.y;
        _moveDirection = p_direction;

        // When the lock refuses this direction, nothing is sent. Otherwise a non-zero direction is
        // reported as a move. A zero direction applies one zero movement step and reports a stop
        // with position and angles. The actual per-frame motion happens in OnUpdate.
        if (!_lock.Locking(_moveDirection))
        {
            if (p_sendDat)
            {
                if (p_direction != Vector3.zero)
                {
                    Singleton<BehaviorSend>.Instance.Move(_transform.position, _moveDirection);
                }
                else
                {
                    _move.Movement(_moveDirection);
                    Singleton<BehaviorSend>.Instance.Stop(_transform.position, _transform.eulerAngles);
                }
            }
        }

        // The sound follows the input whether or not the lock allowed the move.
        if (p_direction != Vector3.zero)
            MoveAudipPlay();
        else
            MoveAudioStop();

    }

    public override void Rotate(Vector3 p_direction, bool p_sendDat)
    {
        _rotateDirection = p_direction;

        if (!_lock.inputLock)
        {
            // Sends only for yaw input (non-zero y) or on release (zero vector). State 1 means
            // released and 0 means turning.
            if (_rotateDirection.y != 0 || _rotateDirection == Vector3.zero)
            {
                if (p_sendDat)
                {
                    byte state = (p_direction == Vector3.zero) ?  (byte)1 : (byte)0;
                    Vector3 rotation = _transform.eulerAngles;
                    if(rotation.y == 0)
                    {
                        rotation.y = _rotateDirection == Vector3.down ?-1:1;
                    }
                    // Encodes the turn direction in the sign of the whole rotation. RemoteRotate
                    // reads the absolute y as the yaw and its sign as the direction. Example: yaw
                    // 30 turning down is sent as y = -30. Pitch is then taken from the camera.
                    rotation *= p_direction.y < 0 ? -1 : 1;
                    rotation.x = _playerCache.mCamera.eulerAngles.x;
                    Singleton<BehaviorSend>.Instance.Rotate(rotation, state);
                }
            }
        }
    }

    public override void Jump()
    {
        // Jumps only when a downward sweep finds a surface within 0.1. It keeps horizontal
        // velocity and sets vertical velocity to 1.9 times the jump speed.
        if (_rigidbody.SweepTest(Vector3.down, out _hit, 0.1f))
        {
            MoveAudioStop();
            _jump = true;
            _rigidbody.velocity = new Vector3(_rigidbody.velocity.x, _jumpSpeed * 1.9f, _rigidbody.velocity.z);
            Singleton<BehaviorSend>.Instance.Jump(_transform.position);
        }
    }

    public override void CameraMove(Vector3 p_direction)
    {
        _cameraDirection = p_direction;
    }

    public override void Lock(GamePlayer p_player,int p_state)
    {
        // p_state 0 locks input, and the byte sent is then 1, which is the value RemoteLock treats
        // as locked.
        _lock.inputLock = p_state == 0 ? true : false;
        Singleton<BehaviorSend>.Instance.Lock(_transform.position, _transform.eulerAngles, (byte)((p_state == 0) ? 1 : 0));
        if (_lock.inputLock)
        {
            // While locked, the body is kinematic and its movement is cleared. The rotator is
            // rebuilt on the camera rig, so turning moves the camera, and OnUpdate routes movement
            // to _moveTransfom.
            _rigidbody.isKinematic = true;
            _moveDirection = Vector3.zero;
            _rotate = new MovementOfRotate(p_player.mCamera.parent, p_player.mCamera, p_player.rotateSpeed);
        }
        else
        {
            _rigidbody.isKinematic = false;
            _rotate = new MovementOfRotate(p_player.mTransform, p_player.mCamera, p_player.rotateSpeed);
            SetHideCamera(p_player);
        }
    }

    public override void SetMoveSpeedAD(float p_p)
    {
        // Scales from the player's base speed, not the current speed. Example: base 4 and factor
        // 1.5 give 6. SetMoveSpeedRE ignores its argument and restores the base.
        _move._speed = _playerCache.moveSpeed * p_p;
    }

    public override void SetMoveSpeedRE(float p_p)
    {
        _move._speed = _playerCache.moveSpeed;
    }

    Transform _shadow;

    /// <summary>
    /// Clamps the body to y ≥ 0. While moving, it keeps a 1×0.004×1 box collider, created on first
    /// use, under the player at height 0; Exit destroys it.
    /// </summary>
    public override void OnLateUpdate()
    {
        if(_rigidbody.transform.position.y < 0)
        {
            _rigidbody.transform.position = new Vector3(_rigidbody.transform.position.x, 0, _rigidbody.transform.position.z);
        }

        if (_moveDirection != Vector3.zero)
        {
            if (_shadow == null)
            {                
                _shadow = new GameObject().transform;
                var pbc = _shadow.gameObject.AddComponent<BoxCollider>();
                pbc.size = new Vector3(1, 0.004f, 1);
            }
            _shadow.position = new Vector3(_playerCache.mTransform.position.x, 0, _playerCache.mTransform.position.z);
        }
    }

    /// <summary>
    /// Per-frame order: cooldown, camera height, movement, then rotation. Rotation runs even when
    /// movement is blocked.
    /// </summary>
    public override void OnUpdate()
    {
        if (_moveCD)
        {
            _moveCDTime -= Time.deltaTime;
            if (_moveCDTime <= 0)
            {
                _moveCD = false;
            }
        }

        _cameraHeight.Movement(_cameraDirection);

        // When unlocked, the rigidbody moves only if the lock permits the direction. When locked,
        // the camera rig moves instead.
        if (_moveDirection != Vector3.zero && !_moveCD)
        {
            if (!_lock.inputLock)
            {
                if (!_lock.Locking(_moveDirection))
                {
                    _move.Movement(_moveDirection);
                }

                // Purely vertical direction does not start the movement sound.
                if (_moveDirection.x != 0 || _moveDirection.z != 0)
                {
                    MoveAudipPlay();
                }
            }
            else
            {
                _moveTransfom.Movement(_moveDirection);
            }
        }
        
        _rotate.Movement(_rotateDirection);
    }
}
