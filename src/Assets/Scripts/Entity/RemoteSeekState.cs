/*
 * Mirrors a remote seeker. Refresh connects an ActionController to the model's Animator and sizes
 * a CharacterController and a BoxCollider from the skinned mesh. The Remote methods snap position
 * and yaw, play animations and store directions that OnUpdate applies with gravity. An attack
 * plays its animation at once, and its hit effect appears 0.3 s later. Enter calls Refresh before
 * building _move, because _move wraps the controller that Refresh provides.
 */
using UnityEngine;
using FairyGUI;
using UnityEngine.AI;
using Random = UnityEngine.Random;

public class RemoteSeekState : CharacterState
{
    private MovementOfMoveCharacterControl _move;
    private MovementOfRotate _rotate;

    private ActionController _action;

    private CharacterController _characterCtrl;
    private GamePlayer _playerCache;
    private BoxCollider _collider;

    private Transform _camera;
    private Transform _transform;
    private GameObject _model;

    private float _jumpSpeed;
    private float _gravity;
    private bool isAI;
    private bool _hitEffect;
    private float _hitEffectRecordtime;

    private Vector3 _moveDirection = Vector3.zero;
    private Vector3 _rotateDirection = Vector3.zero;
    private Vector3 _hitPos = Vector3.zero;


    /// <summary>
    /// Plays the animation when a controller exists; for attacks it also schedules AttackEnd 1 s
    /// later through the player's InvokeListener.
    /// </summary>
    void SetAction(ActionType p_type)
    {
        if (_action != null)
        {
            _action.PlayAction(p_type);
        }

        if (p_type == ActionType.atk)
        {
            _playerCache.InvokeListener(AttackEnd, 1f);
        }
    }

    void AttackEnd()
    {
        _action.AtkEnd();
    }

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

        Refresh(p_player);

        _jumpSpeed = p_player.jumpSpeed;
        _gravity = p_player.gravity;
        _camera = p_player.mCamera;
        _transform = p_player.mTransform;
        _model = p_player.model;

        _move = new MovementOfMoveCharacterControl(_characterCtrl, p_player.moveSpeed, p_player.gravity);
        _rotate = new MovementOfRotate(p_player.mTransform, p_player.mCamera, p_player.rotateSpeed);

        Squat(1);
    }

    public override void Exit(GamePlayer p_player)
    {
        GameObject.DestroyImmediate(_characterCtrl);
        GameObject.DestroyImmediate(_collider);
    }

    public override void Refresh(GamePlayer p_player)
    {
        ActionCallback.Create(p_player.model);
        _action = new ActionController(p_player.model.GetComponent<Animator>());

        // Sizes come from the model's first SkinnedMeshRenderer.
        var mr = p_player.model.GetComponentInChildren<SkinnedMeshRenderer>();
        Vector3 mesh_size = mr.bounds.size;
        Vector3 mesh_center = mr.bounds.center;
        mesh_center = new Vector3(mesh_center.x, mesh_center.y - p_player.mTransform.position.y, mesh_center.z);

        // Reuses existing components, so repeated Refresh calls do not stack controllers or
        // colliders.
        _characterCtrl = p_player.gameObject.GetComponent<CharacterController>();
        if (_characterCtrl == null)
        {
            _characterCtrl = p_player.gameObject.AddComponent<CharacterController>();
        }

        _characterCtrl.radius = 0.15f;
        _characterCtrl.stepOffset = 0.03f;
        _characterCtrl.skinWidth = 0.01f;
        _characterCtrl.height = mesh_size.y;
        _characterCtrl.center = new Vector3(0, mesh_center.y, 0);

        if (_collider == null)
        {
            _collider = p_player.gameObject.AddComponent<BoxCollider>();
        }
        // Narrows the box by 0.3 in x and z; for example 0.8×1.8×0.6 becomes 0.5×1.8×0.3.
        _collider.size = mesh_size - new Vector3(0.3f,0,0.3f);
        _collider.center = new Vector3(0, mesh_center.y, 0);
    }

    public override void RemoteMove(Vector3 p_position, Vector3 p_direction)
    {        
        // No horizontal motion plays idle; otherwise it plays move. The position is snapped and
        // the vertical speed is kept.
        if (p_direction.x == 0 && p_direction.z == 0)
        {
            SetAction(ActionType.idle);
        }
        else
        {
            SetAction(ActionType.move);
        }

        _transform.position = p_position;
        p_direction.y = _moveDirection.y;
        _moveDirection = p_direction;
        _playerCache.itemUse.SetGunPos(1);
    }

    public override void RemoteRotate(Vector3 p_rotation,byte p_state)
    {
        _playerCache.itemUse.SetPlayerAngle(p_rotation);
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
        _moveDirection.y = _jumpSpeed;
    }

    public override void RemoteSquat(int p_state)
    {
        // State 0 crouches; any other value stands.
        if (p_state == 0)
        {
            _action.SetSquat(true);
        }
        else
        {
            _action.SetSquat(false);
        }
    }

    public override void RemoteAttack(long p_targetId, Vector3 p_rotation, Vector3 p_hitPos)
    {
        // Stores the hit point for the delayed effect that OnUpdate spawns.
        _hitPos = p_hitPos;

        _action.PlayAction(ActionType.atk);
        _hitEffect = true;
    }

    public override void Death()
    {
        SetAction(ActionType.death);
    }

    public override void OnUpdate()
    {
        if (_hitEffect)
        {
            // At 60 fps this is about 18 frames. The timer resets afterwards for the next attack.
            _hitEffectRecordtime += Time.deltaTime;
            if(_hitEffectRecordtime >= 0.3f)
            {
                Singleton<EffectBuider>.Instance.Play(true, EffectType.atk, _hitPos,null);
                _hitEffectRecordtime = 0;
                _hitEffect = false;
            }
        }

        if (_moveDirection == Vector3.zero && _characterCtrl.enabled)
        {
            _characterCtrl.enabled = false;
        }else if(_moveDirection != Vector3.zero && !_characterCtrl.enabled)
        {
            _characterCtrl.enabled = true;
        }

        // Unlike RemoteHideState there is no lock check, and movement is applied every frame, even
        // with a zero direction.
        if (!_characterCtrl.isGrounded)
        {
            _moveDirection.y -= _gravity * Time.deltaTime;
        }
        else if (_moveDirection.y < 0)
        {
            _moveDirection.y = 0;
        }
        _move.Movement(_moveDirection,!isAI);

        if (!isAI)
        {
            _rotate.Movement(_rotateDirection);
        }

        if (_characterCtrl.transform.position.y < 0)
        {
            _characterCtrl.transform.position = new Vector3(_characterCtrl.transform.position.x, 0, _characterCtrl.transform.position.z);
        }
    }
}
