/*
 * Remote players' default state; entering it logs the player's uid and calls BurstEnd on the
 * player.
 */
using UnityEngine;
using FairyGUI;
using UnityEngine.AI;

public class RemoteDefultState : CharacterState
{
    public override CharacterState CommandInput(CommandType p_type)
    {
        return base.CommandInput(p_type);
    }

    public override void Enter(GamePlayer p_player)
    {
        Debug.Log("清理Player：" + p_player.uid);
        p_player.BurstEnd();
    }
}
