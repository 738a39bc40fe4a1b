/*
 * Plays the hit effect and the slash animation for an attack, and keeps an attack cooldown flag.
 * Init must run before Attack because Attack uses the stored interval and animation. Each Attack
 * sets cd to true and schedules it to clear after the attack interval. Attack itself never reads
 * cd, so callers check it before attacking.
 */
using UnityEngine;

/// <summary>
/// 攻击特效
/// </summary>
public class AttackAnimation : MonoBehaviourBase
{
    //模型
    public GameObject _model { get; private set; }

    public bool cd { get { return _cd; } }

    private bool _cd; //cd时间内不可攻击
    private float _atkInterval; //攻击间隔(攻击速度)
    private Animation _attackAni;

    public void Init(GameObject p_model, float p_atkInterval, Animation p_attackAni)
    {
        _model = p_model;
        _atkInterval = p_atkInterval;
        _attackAni = p_attackAni;
        _cd = false;
    }

    /// <summary>
    /// 攻击
    /// </summary>
    public void Attack(GameObject p_obj, Vector3 p_hitPos, bool p_showModel = true)
    {
        CalcCD();

        //击中特效
        Singleton<EffectBuider>.Instance.Play(true, EffectType.atk, p_hitPos, null);
        
        //攻击刀光特效
        if ( p_showModel )
        {
            _attackAni.gameObject.SetActive(true);
            _attackAni.Play("Atk");

            // Cancelling the pending hide first means a second attack gets the full clip length
            // again, instead of being hidden early by the first attack's timer.
            if (IsInvokingFunc(HideAtk)) CancelInvokeFunc(HideAtk);
            InvokeFunc(HideAtk, _attackAni["Atk"].length);
        }
    }

    private void HideAtk()
    {
        _attackAni.gameObject.SetActive(false);
    }

    /// <summary>
    /// 计算攻击cd
    /// </summary>
    private void CalcCD()
    {
        _cd = true;
        // Each call schedules a new CDEnd. When attacks overlap, the earliest pending CDEnd clears
        // cd.
        InvokeFunc(CDEnd, _atkInterval);
    }

    /// <summary>
    /// cd结束
    /// </summary>
    private void CDEnd()
    {
        _cd = false;
    }
}
