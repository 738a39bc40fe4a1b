using UnityEngine;

/// <summary>
/// 跳跃移动
/// </summary>
public class MovementOfJump
{
    private Rigidbody _rigid;   //刚体组件

    public void Movement()
    {

    }
}
