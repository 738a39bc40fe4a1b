/// <summary>
/// 全局组件基类: 挂在Main场景的全局物体上, 由场景创建后调用Init初始化
/// </summary>
public abstract class GlobalBase : MonoBehaviourBase
{
    /// <summary> 初始化(设置实例) </summary>
    public abstract void Init();
}
