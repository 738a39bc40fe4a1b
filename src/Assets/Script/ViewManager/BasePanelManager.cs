/*
 * Base for UI panels. CreatePanel makes a new object, adds the panel component to it and calls
 * InitPanel. InitPanel loads the panel's packages, runs ExtendInit, builds the main view through a
 * UIPanel and then runs ViewInit. Closing goes through the open or close transitions to
 * OnClosePanel, which may be delayed. That ends in ClosePanelNow: Release, then destroying the
 * object. OnDestroy also calls Release, and the _closed flag makes the subclass's Close and the
 * background disposal happen once, whichever path comes first.
 */
using System.Collections.Generic;
using FairyGUI;
using UnityEngine;

/// <summary>
/// 界面基类: 加载界面包, 创建主界面, 播放打开/关闭动画, 关闭时移除界面
/// </summary>
public abstract class BasePanelManager : MonoBehaviourBase
{
    /// <summary> 界面包信息 </summary>
    protected abstract PackageDat package { get; }

    /// <summary> 主界面面板 </summary>
    protected UIPanel m_mainView;

    /// <summary> 主界面视图 </summary>
    protected GComponent m_mainUI;

    /// <summary> 灰色背景 </summary>
    private GGraph _garyBackground;

    /// <summary>
    /// Set by the first Release. ClosePanelNow calls Release and then Destroy, which triggers
    /// OnDestroy and a second Release; this flag makes that second call return at once.
    /// </summary>
    private bool _closed;

    /// <summary>
    /// 创建界面
    /// </summary>
    /// <param name="p_name">界面物体名</param>
    /// <param name="p_isPool">是否放入界面池(切换场景不销毁, BindAll.ClearUIPool时关闭)</param>
    public static T CreatePanel<T>(string p_name, bool p_isPool = false) where T : BasePanelManager
    {
        GameObject l_obj = new GameObject(p_name);
        // A pooled panel's object outlives scene loads, and the panel goes into BindAll.uiPool.
        // This happens before InitPanel runs, so the pool holds the panel even while its view is
        // being built.
        if (p_isPool)
        {
            DontDestroyOnLoad(l_obj);
        }
        T l_panel = l_obj.AddComponent<T>();
        if (p_isPool)
        {
            BindAll.uiPool.Add(l_panel);
        }
        l_panel.InitPanel();
        return l_panel;
    }

    private void InitPanel()
    {
        PackageDat l_package = package;
        for (int i = 0; i < l_package.paths.Length; i++)
        {
            // A package is looked up by the last segment of its path, so a package loaded earlier
            // by this or another panel is not added again.
            if (UIPackage.GetByName(System.IO.Path.GetFileName(l_package.paths[i])) == null)
            {
                UIPackage.AddPackage(l_package.paths[i]);
            }
        }
        // Runs before the UIPanel is added and CreateUI is called, so anything registered here is
        // in place when the components are created.
        ExtendInit();

        m_mainView = gameObject.AddComponent<UIPanel>();
        m_mainView.packageName = l_package.packageName;
        m_mainView.componentName = l_package.componentName;
        m_mainView.CreateUI();
        m_mainUI = m_mainView.ui;
        ViewInit();
    }

    /// <summary> 创建界面前的扩展初始化(注册扩展类等) </summary>
    protected virtual void ExtendInit()
    {
    }

    /// <summary> 界面初始化 </summary>
    protected abstract void ViewInit();

    /// <summary> 界面关闭时 </summary>
    protected virtual void Close()
    {
    }

    /// <summary>
    /// 添加灰色背景
    /// </summary>
    public void IsAddGaryBackground()
    {
        // Calling this again is a no-op, so a panel has at most one background.
        if (_garyBackground != null)
        {
            return;
        }
        _garyBackground = new GGraph();
        _garyBackground.name = "GaryBackground";
        // The size is that of GRoot when this is called; later changes to the root's size do not
        // resize it.
        _garyBackground.SetSize(GRoot.inst.width, GRoot.inst.height);
        _garyBackground.DrawRect(GRoot.inst.width, GRoot.inst.height, 0, Color.clear, Color.gray);
        _garyBackground.sortingOrder = m_mainUI.sortingOrder;
        // The background takes the main view's current index, which moves the main view up by one.
        // With the same sortingOrder, the gray rectangle is drawn directly beneath the panel and
        // covers everything behind it.
        GRoot.inst.AddChildAt(_garyBackground, GRoot.inst.GetChildIndex(m_mainUI));
    }

    /// <summary>
    /// 播放打开界面动画
    /// </summary>
    public virtual void PlayOpenPanelAni(int p_type = 0)
    {
        Transition l_transition = m_mainUI.GetTransition("OpenPanel");
        if (l_transition != null)
        {
            l_transition.Play();
        }
    }

    /// <summary>
    /// 播放关闭界面动画, 播放完关闭界面
    /// </summary>
    public virtual void PlayClosePanelAni(PlayCompleteCallback p_callback = null, int p_type = 0)
    {
        // A callback passed by the caller replaces the default, so the panel then stays open
        // unless that callback closes it.
        PlayCompleteCallback l_callback = p_callback ?? delegate { OnClosePanel(); };
        Transition l_transition = m_mainUI.GetTransition("ClosePanel");
        if (l_transition != null)
        {
            l_transition.Play(1, 0, l_callback);
        }
        else
        {
            // With no ClosePanel transition, the callback runs at once, inside this call.
            l_callback();
        }
    }

    /// <summary>
    /// 倒放打开界面动画, 播放完关闭界面
    /// </summary>
    public virtual void PlayClosePanelAniBack(PlayCompleteCallback p_callback = null, int p_type = 0)
    {
        PlayCompleteCallback l_callback = p_callback ?? delegate { OnClosePanel(); };
        Transition l_transition = m_mainUI.GetTransition("OpenPanel");
        if (l_transition != null)
        {
            l_transition.PlayReverse(l_callback);
        }
        else
        {
            l_callback();
        }
    }

    /// <summary>
    /// 关闭界面
    /// </summary>
    /// <param name="p_delay">延时</param>
    public void OnClosePanel(float p_delay = 0)
    {
        if (p_delay > 0)
        {
            // Unity's Invoke calls ClosePanelNow by name after p_delay seconds; until then the
            // panel stays fully live.
            Invoke("ClosePanelNow", p_delay);
        }
        else
        {
            ClosePanelNow();
        }
    }

    private void ClosePanelNow()
    {
        Release();
        Destroy(gameObject);
    }

    protected virtual void OnDestroy()
    {
        Release();
    }

    private void Release()
    {
        if (_closed)
        {
            return;
        }
        _closed = true;
        Close();
        if (_garyBackground != null)
        {
            _garyBackground.Dispose();
            _garyBackground = null;
        }
    }
}
