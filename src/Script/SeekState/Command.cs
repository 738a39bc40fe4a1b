using FairyGUI;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Base for input commands. A subclass captures its arguments at construction, and Execute passes
/// them to whatever state the player's CommandInput returns for commandT. The handling state is
/// therefore chosen when Execute runs, not when the command is built.
/// </summary>
public class Command
{
    protected GamePlayer _player;
    public CommandType commandT { get; protected set; }

    /// <summary>
    /// This leaves _player null and commandT at its default value. Every subclass sets both in its
    /// own constructor before Execute can work.
    /// </summary>
    public Command()
    {
    }

    public virtual void Execute()
    {
    }
}

public class MoveCommand : Command
{
    Vector3 _direction;
    bool _sendDat;

    /// <summary>
    /// With p_sendDat false, the state applies the move without sending it through BehaviorSend.
    /// </summary>
    public MoveCommand(GamePlayer p_player, Vector3 p_direction, bool p_sendDat = false)
    {
        commandT = CommandType.Move;

        _player = p_player;
        _direction = p_direction;
        _sendDat = p_sendDat;
    }

    public override void Execute()
    {
        _player.CommandInput(commandT).Move(_direction, _sendDat);
    }
}

public class RotateCommand : Command
{
    Vector3 _direction;
    bool _sendDat;

    public RotateCommand(GamePlayer p_player, Vector3 p_direction, bool p_sendDat = false)
    {
        commandT = CommandType.Rotate;

        _player = p_player;
        _direction = p_direction;
        _sendDat = p_sendDat;
    }

    public override void Execute()
    {
        _player.CommandInput(commandT).Rotate(_direction, _sendDat);
    }
}

/// <summary>
/// Unlike Move and Rotate, camera moves carry no send flag.
/// </summary>
public class CameraMoveCommand : Command
{
    Vector3 _direction;

    public CameraMoveCommand(GamePlayer p_player, Vector3 p_direction)
    {
        commandT = CommandType.CameraMove;

        _player = p_player;
        _direction = p_direction;
    }

    public override void Execute()
    {
        _player.CommandInput(commandT).CameraMove(_direction);
    }
}

public class JumpCommand : Command
{
    public JumpCommand(GamePlayer p_player)
    {
        commandT = CommandType.Jump;

        _player = p_player;
    }

    public override void Execute()
    {
        _player.CommandInput(commandT).Jump();
    }
}

public class SquatCommand : Command
{
    int _state;

    public SquatCommand(GamePlayer p_player, int p_state)
    {
        commandT = CommandType.Squat;

        _player = p_player;
        _state = p_state;
    }

    public override void Execute()
    {
        _player.CommandInput(commandT).Squat(_state);
    }
}

public class CameraAngelCutCommand : Command
{
    int _state;

    public CameraAngelCutCommand(GamePlayer p_player, int p_state)
    {
        commandT = CommandType.CameraAngleCut;

        _player = p_player;
        _state = p_state;
    }

    public override void Execute()
    {
        _player.CommandInput(commandT).CameraAngelCut(_state);
    }
}

public class AttackCommand : Command
{
    long _uid;
    GameObject _obj;
    Vector3 _hitPos;

    public AttackCommand(GamePlayer p_player, long p_uid, GameObject p_obj, Vector3 p_hitPos)
    {
        commandT = CommandType.Attack;

        _player = p_player;
        _uid = p_uid;
        _obj = p_obj;
        _hitPos = p_hitPos;
    }

    public override void Execute()
    {
        _player.CommandInput(commandT).Attack(_uid, _obj, _hitPos);
    }
}

public class LockCommand : Command
{
    int _state;

    public LockCommand(GamePlayer p_player, int p_state)
    {
        commandT = CommandType.Lock;

        _player = p_player;
        _state = p_state;
    }

    /// <summary>
    /// Lock also passes the player, unlike RemoteLock, which passes only the state.
    /// </summary>
    public override void Execute()
    {
        _player.CommandInput(commandT).Lock(_player, _state);
    }
}

/// <summary>
/// Remote commands reuse the local CommandType values, so the same state is picked. They call the
/// Remote* methods with the values received for another player.
/// </summary>
public class RemoteMoveCommand : Command
{
    Vector3 _position;
    Vector3 _direction;

    public RemoteMoveCommand(GamePlayer p_player, Vector3 p_pos, Vector3 p_direction)
    {
        commandT = CommandType.Move;

        _player = p_player;
        _position = p_pos;
        _direction = p_direction;
    }

    public override void Execute()
    {
        _player.CommandInput(commandT).RemoteMove(_position, _direction);
    }
}

public class RemoteRotateCommand : Command
{
    Vector3 _rotation;
    byte _state;

    public RemoteRotateCommand(GamePlayer p_player, Vector3 p_rotation, byte p_state)
    {
        commandT = CommandType.Rotate;

        _player = p_player;
        _rotation = p_rotation;
        _state = p_state;
    }

    public override void Execute()
    {
        _player.CommandInput(commandT).RemoteRotate(_rotation, _state);
    }
}

public class RemoteJumpCommand : Command
{
    public RemoteJumpCommand(GamePlayer p_player)
    {
        commandT = CommandType.Jump;

        _player = p_player;
    }

    public override void Execute()
    {
        _player.CommandInput(commandT).RemoteJump();
    }
}

public class RemoteAttackCommand : Command
{
    Vector3 _rotation;
    Vector3 _hitPos;
    long _targetId;

    /// <summary>
    /// The target id comes before the rotation here, so the argument order differs from the other
    /// attack command.
    /// </summary>
    public RemoteAttackCommand(GamePlayer p_player, long p_targetId, Vector3 p_rotation, Vector3 p_hitPos)
    {
        commandT = CommandType.Attack;

        _targetId = p_targetId;
        _player = p_player;
        _rotation = p_rotation;
        _hitPos = p_hitPos;
    }

    public override void Execute()
    {
        _player.CommandInput(commandT).RemoteAttack(_targetId, _rotation, _hitPos);
    }
}

public class RemoteSquatCommand : Command
{
    int _state;

    public RemoteSquatCommand(GamePlayer p_player, int p_state)
    {
        commandT = CommandType.Squat;

        _player = p_player;
        _state = p_state;
    }

    public override void Execute()
    {
        _player.CommandInput(commandT).RemoteSquat(_state);
    }
}

public class RemoteLockCommand : Command
{
    int _state;

    public RemoteLockCommand(GamePlayer p_player, int p_state)
    {
        commandT = CommandType.Lock;

        _player = p_player;
        _state = p_state;
    }

    public override void Execute()
    {
        _player.CommandInput(commandT).RemoteLock(_state);
    }
}
