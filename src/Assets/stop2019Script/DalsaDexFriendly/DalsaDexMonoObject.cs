using UnityEngine;

/// <summary>
/// Base for scene objects driven by outside game logic. Every hook is empty here, so subclasses
/// override only what they need.
/// </summary>
public class DalsaDexMonoObject : MonoBehaviour
{
    /// <summary>
    /// Both tags are free-form labels set by callers. Nothing here checks or uses them.
    /// </summary>
    private string m_objTag;
    private int m_nObjTag;

    /// <summary>
    /// 初始化
    /// </summary>
    public virtual void Init()
    {

    }

    /// <summary>
    /// 设置自定义标签(字符串)
    /// </summary>
    /// <param name="tag"></param>
    public void SetTagStr(string tag)
    {
        m_objTag = tag;
    }

    public string GetTagStr()
    {
        return m_objTag;
    }

    /// <summary>
    /// 设置自定义标签(数字)
    /// </summary>
    /// <param name="tag"></param>
    public void SetTag(int tag)
    {
        m_nObjTag = tag;
    }

    public int GetTag()
    {
        return m_nObjTag;
    }

    /// <summary>
    /// 游戏每帧执行
    /// </summary>
    public virtual void UpdateLogic()
    {
       
    }

    /// <summary>
    /// 碰撞回调
    /// </summary>
    /// <param name="bindingObj"></param>
    /// <param name="collider"></param>
    public virtual void DalsaDexTriggerEnter(GameObject bindingObj, Collider collider)
    {

    }

    /// <summary>
    /// 暂停
    /// </summary>
    public virtual void OnPauseGame()
    {
        
    }

    /// <summary>
    /// 恢复
    /// </summary>
    public virtual void OnResumeGame()
    {
        
    }
}
