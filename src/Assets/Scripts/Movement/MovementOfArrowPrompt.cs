/*
 * Points an arrow effect at a tracked target for a limited time. Init builds two hidden helper
 * objects under the given transform: arrowObj carries the arrow effect 2 units ahead, and
 * arrowTransform sits at the origin and serves only to aim. EnableArrowPrompt shows both, stores
 * the target and schedules the hide. UpdateArrowPrompt must be called each frame: the aiming
 * object looks at the target, and the arrow copies its rotation. Init must run before the other
 * methods, because they use its objects.
 */
using UnityEngine;

/// <summary>
/// 箭头移动
/// </summary>
public class MovementOfArrowPrompt : MonoBehaviourBase
{
    /// <summary>
    /// 箭头方向
    /// </summary>
    public Transform arrowTransform { get; protected set; }

    /// <summary>
    /// 箭头
    /// </summary>
    public Transform arrowObj { get; protected set; }

    /// <summary>
    /// 追踪对象
    /// </summary>
    public Transform arrowTarget { get; protected set; }

    public void Init(Transform p_transform)
    {
        arrowObj = new GameObject().transform;
        // The effect is attached to the arrow object before that object is deactivated, so it
        // appears whenever the arrow is shown.
        Singleton<EffectBuider>.Instance.Play(true, EffectType.arrow, arrowObj, arrowObj);
        arrowObj.gameObject.SetActive(false);
        arrowObj.parent = p_transform;
        arrowObj.localPosition = new Vector3(0, 0, 2);
        arrowObj.localRotation = Quaternion.identity;

        arrowTransform = new GameObject().transform;
        arrowTransform.gameObject.SetActive(false);
        arrowTransform.parent = p_transform;
        arrowTransform.localPosition = Vector3.zero;
        arrowTransform.localRotation = Quaternion.identity;
    }

    /// <summary>
    /// 进入追踪
    /// </summary>
    public void EnableArrowPrompt(Transform p_target, float p_time)
    {
        arrowObj.gameObject.SetActive(true);
        arrowTransform.gameObject.SetActive(true);
        arrowTarget = p_target;

        // A new prompt cancels the old timer, so the duration always counts from the latest call.
        if (IsInvokingFunc(EndArrowPrompt)) CancelInvokeFunc(EndArrowPrompt);
        InvokeFunc(EndArrowPrompt, p_time);
    }

    /// <summary>
    /// 结束追踪
    /// </summary>
    private void EndArrowPrompt()
    {
        arrowTransform.gameObject.SetActive(false);
        arrowObj.gameObject.SetActive(false);
    }

    /// <summary>
    /// 更新箭头
    /// </summary>
    public void UpdateArrowPrompt()
    {
        if (arrowObj.gameObject.activeSelf)
        {
            arrowTransform.LookAt(arrowTarget);
        }
        // The rotation is copied even while hidden. The aim is refreshed only while the arrow is
        // active.
        arrowObj.rotation = arrowTransform.rotation;
    }
}
