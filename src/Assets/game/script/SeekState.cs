/*
 * Drives the local player's character in this state. Enter builds movement, rotation, arrow-prompt
 * and attack helpers. Input calls (Move, Rotate, Jump, Squat, Attack) change local state and send
 * matching messages through BehaviorSend, and OnUpdate applies gravity and movement each frame.
 * Move and Jump only write _moveDirection, and OnUpdate moves the CharacterController with it, so
 * Enter must run before any other call. Exit stops the looping move sound and destroys the
 * CharacterController.
 */
using UnityEngine;
using FairyGUI;
using DG.Tweening;

public class SeekState : CharacterState
{
    MovementOfMoveCharacterControl _move;
    MovementOfArrowPrompt _arrowPrompt;
    MovementOfRotate _rotate;
    ActionController _action;
    AttackAnimation _attackAni;
    CharacterController _characterCtrl;
    GamePlayer _playerCache;
    Rigidbody _rigid;
    BoxCollider _collider;
    Transform _camera;
    Transform _transform;
    /// <summary>
    /// Holds the horizontal input in x and z and the vertical velocity in y. Move replaces x and z
    /// but keeps y, Jump sets y, and OnUpdate subtracts gravity from y.
    /// </summary>
    Vector3 _moveDirection = Vector3.zero;
    Vector3 _rotateDirection = Vector3.zero;

    float _jumpSpeed;
    float _gravity;
    GameObject _model;
    /// <summary>
    /// A squat state of 0 crouches and 1 stands. A camera state of 1 shows the model with the
    /// camera behind it. A camera state of 0 hides the model and puts the camera at z 0.2.
    /// </summary>
    int _squatState = 1, _cameraAngleState;
    /// <summary>
    /// Remembers the last trigger entered, so entering the same collider again does nothing until a
    /// different one has been entered.
    /// </summary>
    Collider _lastCollider;
    /// <summary>
    /// The looping footstep sound object; MoveAudipPlay only builds one while this tests as null,
    /// so at most one loop plays.
    /// </summary>
    GameObject _moveAudio;

    public SeekState()
    {
    }

    /// <summary>
    /// For atk, this also schedules AttackEnd through the player's InvokeListener with argument 1,
    /// so the controller's attack state gets closed.
    /// </summary>
    void SetAction(ActionType p_type)
    {
        if (_action != null)
        {
            _action.PlayAction(p_type);
        }

        if (p_type == ActionType.atk)
        {
            _playerCache.InvokeListener(AttackEnd, 1);
        }
    }

    void AttackEnd()
    {
        _action.AtkEnd();
    }

    /// <summary>
    /// Registered on the player's trigger listener in Refresh. An item is recognised by the "Item"
    /// tag and an ItemController on a parent, and the pickup is reported with that item's dat.id.
    /// </summary>
    void OnCollisionEnter(Collider p_collider)
    {
        if (p_collider == _lastCollider)
        {
            return;
        }
        _lastCollider = p_collider;

        if (p_collider.CompareTag("Item"))
        {
            ItemController itemCtrl = p_collider.GetComponentInParent<ItemController>();
            if (itemCtrl != null)
            {
                Debug.Log("[ItemDistance]>>>>>>>>>>>>>>>>>>>" + Vector3.Distance(RoomManager.Instance.gamePlayer.mTransform.position, itemCtrl.transform.position));
                AudioBuilder.Instance.Build("Sound_ui_10", false);
                BehaviorSend.Instance.GetItem(p_collider.GetComponentInParent<ItemController>().dat.id);
            }
            
        }
    }

    public override CharacterState CommandInput(CommandType p_type)
    {
        return base.CommandInput(p_type);
    }

    public override void Enter(GamePlayer p_player)
    {
        // Must be set before Refresh and SetSquat, because SetSquat reads itemUse from it.
        _playerCache = p_player;

        // Refresh creates _action and _characterCtrl, which the mover below and SetSquat rely on,
        // so it runs first.
        Refresh(p_player);

        _jumpSpeed = p_player.jumpSpeed;
        _gravity = p_player.gravity;
        _camera = p_player.mCamera;
        _transform = p_player.mTransform;

        _move = new MovementOfMoveCharacterControl(_characterCtrl, p_player.moveSpeed, p_player.gravity);
        _rotate = new MovementOfRotate(p_player.mTransform, p_player.mCamera, p_player.rotateSpeed);
        _rotate.SetAngleLimit(50, 330);
        _arrowPrompt = p_player.gameObject.GetComponent<MovementOfArrowPrompt>();
        if (_arrowPrompt == null)
        {
            _arrowPrompt = p_player.gameObject.AddComponent<MovementOfArrowPrompt>();
        }
        _arrowPrompt.Init(p_player.mTransform);

        // Starts standing with camera state 1: the model is visible and the camera sits at (0,
        // 1.5, -2).
        SetSquat(1, 1);
    }

    public override void Exit(GamePlayer p_player)
    {
        if (_moveAudio)
        {
            GameObject.Destroy(_moveAudio);
        }
        p_player.BurstEnd();
        // DestroyImmediate removes the component now rather than at end of frame, so a later
        // GetComponent<CharacterController> this frame does not find it.
        GameObject.DestroyImmediate(_characterCtrl);
        GameObject.DestroyImmediate(_collider);
    }

    public override void Refresh(GamePlayer p_player)
    {
        ActionCallback.Create(p_player.model);
        _action = new ActionController(p_player.model.GetComponent<Animator>());
        _attackAni = p_player.gameObject.GetComponent<AttackAnimation>();
        if (_attackAni == null)
        {
            _attackAni = p_player.gameObject.AddComponent<AttackAnimation>();
        }
        _attackAni.Init(p_player.model, p_player.atkInterval, p_player.atkAnimation);

        SkinnedMeshRenderer renderer = p_player.model.GetComponentInChildren<SkinnedMeshRenderer>();
        Vector3 modelSize = renderer.bounds.size;
        Vector3 modelCenter = renderer.bounds.center;
        // Makes the bounds centre height relative to the player root, since renderer bounds are in
        // world space.
        modelCenter = new Vector3(modelCenter.x, modelCenter.y - p_player.mTransform.position.y, modelCenter.z);
        _characterCtrl = p_player.gameObject.GetComponent<CharacterController>();
        if (_characterCtrl == null)
        {
            _characterCtrl = p_player.gameObject.AddComponent<CharacterController>();
        }
        _characterCtrl.radius = 0.15f;
        _characterCtrl.stepOffset = 0.1f;
        _characterCtrl.skinWidth = 0.01f;
        _characterCtrl.height = 1;
        // Converts the centre height to a fraction of model height. For example, a 1.8-tall model
        // centred 0.9 above the root gives 0.5, the middle of this 1-unit capsule.
        _characterCtrl.center = new Vector3(0, modelCenter.y * (1f / modelSize.y), 0);
        TriggerEventListener.Get(p_player.gameObject).mTriggerEnter += OnCollisionEnter;
        _model = p_player.model;
    }

    void MoveAudipPlay()
    {
        if (_moveAudio == null && _characterCtrl.isGrounded)
        {
            _moveAudio = AudioBuilder.Instance.Build("Sound_ui_05", true);
        }
    }

    /// <summary>
    /// The field is not cleared. Unity's null test on it becomes true once the destroy takes effect
    /// at end of frame, and only then can MoveAudipPlay build a new loop.
    /// </summary>
    void MoveAudioStop()
    {
        if (_moveAudio)
        {
            GameObject.Destroy(_moveAudio);
        }
    }

    public override void Move(Vector3 p_direction, bool p_sendDat)
    {
        if (p_direction == Vector3.zero)
        {
            SetAction(ActionType.idle);
            MoveAudioStop();
        }
        else
        {
            MoveAudipPlay();
            SetAction(ActionType.move);
            // Undoes the turn that Attack applies to the model with LookAt.
            _model.transform.localRotation = Quaternion.identity;
        }
        
        // Keeps the current vertical velocity, so a move input during a jump or fall does not
        // cancel it.
        p_direction.y = _moveDirection.y;
        _moveDirection = p_direction;
        // Moving sends the position and direction; a zero direction sends Stop with the position
        // and euler angles instead.
        if (p_sendDat)
        {
            if (p_direction != Vector3.zero)
            {
                BehaviorSend.Instance.Move(_transform.position, _moveDirection);
            }
            else
            {
                BehaviorSend.Instance.Stop(_transform.position, _transform.eulerAngles);
            }
        }
    }

    public override void Rotate(Vector3 p_direction, bool p_sendDat)
    {
        _model.transform.localRotation = Quaternion.identity;

        _rotateDirection = p_direction;
        // Sends only while there is a yaw input or when rotation input stops; pitch-only input
        // just updates _rotateDirection.
        if (_rotateDirection.y != 0 || p_direction == Vector3.zero)
        {
            if (p_sendDat)
            {
                // State 1 means rotation stopped and 0 means rotating.
                byte state = (byte)(p_direction == Vector3.zero ? 1 : 0);
                Vector3 vec = _transform.eulerAngles;
                // When yaw is exactly 0, it is replaced by ±1 before the sign step. Example: yaw
                // 90 with a negative p_direction.y is sent as -90. Yaw 0 with Vector3.down becomes
                // -1, then 1 after the sign step.
                if (vec.y == 0)
                {
                    vec.y = _rotateDirection == Vector3.down ? -1 : 1;
                }
                vec.y *= p_direction.y < 0 ? -1 : 1;
                // Pitch is taken from the camera, not the player transform.
                vec.x = _playerCache.mCamera.eulerAngles.x;
                BehaviorSend.Instance.Rotate(vec, state);
            }

        }
    }

    public override void Jump()
    {
        // The height check lets a jump start near ground level 0 even when isGrounded is false.
        // The jump sets upward velocity, which OnUpdate then reduces by gravity.
        if (_characterCtrl.isGrounded || _characterCtrl.transform.position.y < 0.06f)
        {
            MoveAudioStop();
            _moveDirection.y = _jumpSpeed;
            BehaviorSend.Instance.Jump(_transform.position);
        }
    }

    void SetSquat(int p_cameraAngleState, int p_squatState)
    {
        _cameraAngleState = p_cameraAngleState;
        _squatState = p_squatState;

        // Picks one of four camera placements from the camera state and squat state. Crouching
        // lowers the camera in both views.
        if (p_cameraAngleState == 1)
        {
            _model.SetActive(true);
            if (p_squatState == 0)
            {
                _camera.localPosition = new Vector3(0, 0.2f, -2f);
                _camera.localRotation = Quaternion.Euler(-15.5f, 0, 0);
                _action.SetSquat(true);
            }
            else
            {
                _camera.localPosition = new Vector3(0, 1.5f, -2f);
                _camera.localRotation = Quaternion.Euler(6, 0, 0);
                _action.SetSquat(false);
            }
        }
        else
        {
            _model.SetActive(false);

            if (p_squatState == 0)
            {
                _camera.localPosition = new Vector3(0, 0.2f, 0.2f);
                _camera.localRotation = Quaternion.Euler(0, 0, 0);
                _action.SetSquat(true);
            }
            else
            {
                _camera.localPosition = new Vector3(0, 0.8f, 0.2f);
                _camera.localRotation = Quaternion.Euler(12, 0, 0);
                _action.SetSquat(false);
            }
        }
        // The gun position follows the camera state.
        _playerCache.itemUse.SetGunPos(p_cameraAngleState);
    }

    public override void Squat(int p_state)
    {
        SetSquat(_cameraAngleState, p_state);
        BehaviorSend.Instance.Squet((byte)p_state);
    }

    public override void Attack(long p_uid, GameObject p_obj, Vector3 p_hitPos)
    {
        // While on cooldown, this shows the tip_64 prompt and returns without attacking or sending
        // anything.
        if (_attackAni.cd)
        {
            ViewGamePrompt dialog = BasePanelManager.CreatePanel<ViewGamePrompt>("GamePrompt", true);
            dialog.Init(ConfigManager.wordStock.GetString("tip_64"));
            return;
        }

        if (_cameraAngleState == 0)
        {
            _attackAni.Attack(p_obj, p_hitPos, true);
        }
        else
        {
            _attackAni.Attack(p_obj, p_hitPos, false);
            // Aims at the hit point at the model's own height, so the model only turns
            // horizontally.
            Vector3 newDirection = new Vector3(p_hitPos.x, _model.transform.position.y, p_hitPos.z);
            _model.transform.LookAt(newDirection);
            SetAction(ActionType.atk);
        }
        if (p_uid == -1) 
        {
            AudioBuilder.Instance.Build("Sound_ui_26", false);
        }
        
        // Sends the attack model's angles after any LookAt, along with the target uid and hit
        // position.
        BehaviorSend.Instance.Attack(p_uid, _attackAni._model.transform.eulerAngles, p_hitPos);
    }

    public override void CameraAngelCut(int p_state)
    {
        SetSquat(p_state, _squatState);
    }

    public override void Death()
    {
        SetAction(ActionType.death);
    }

    public override void EnableArrowPrompt(Transform p_target, float p_time)
    {
        _arrowPrompt.EnableArrowPrompt(p_target, p_time);
    }

    public override void SetMoveSpeedAD(float p_p)
    {
        // Scales the base speed, so 4 with p_p 1.5 gives 6. SetMoveSpeedRE restores the base and
        // ignores its argument.
        _move._speed = _playerCache.moveSpeed * p_p;
    }

    public override void SetMoveSpeedRE(float p_p)
    {
        _move._speed = _playerCache.moveSpeed;
    }

    public override void OnUpdate()
    {
        // The controller is switched off only when _moveDirection is exactly zero, including no
        // vertical velocity; any non-zero value turns it back on before moving.
        if (_moveDirection == Vector3.zero && _characterCtrl.enabled == true)
        {
            _characterCtrl.enabled = false;
        }
        else if (_moveDirection != Vector3.zero && _characterCtrl.enabled == false)
        {
            _characterCtrl.enabled = true;
        }

        if (!_characterCtrl.isGrounded)
        {
            // Each airborne frame lowers y by gravity times frame time; gravity 20 at 60 fps
            // subtracts about 0.33.
            _moveDirection.y -= _gravity * Time.deltaTime;
        }
        else
        {
            // Clears downward speed on the ground so it does not build up while grounded.
            if (_moveDirection.y < 0)
            {
                _moveDirection.y = 0;
            }
            // Restarts footsteps after landing while still moving, since Jump stopped them.
            if (_moveDirection.x != 0 || _moveDirection.z != 0)
            {
                MoveAudipPlay();
            }
        }

        // The velocity is settled above before the move is applied; rotation and the arrow prompt
        // update afterwards.
        _move.Movement(_moveDirection, true);
        _rotate.Movement(_rotateDirection);
        _arrowPrompt.UpdateArrowPrompt();
    }
}
