/*
 * Scrolls notice text across a banner. ViewInit takes the next notice string and builds one moving
 * item, and Update slides it left each frame. When the item has covered its travel distance,
 * ShowFinish builds an item for the next string, or closes the panel when no string is left.
 */
using FairyGUI;
using torvatra.Z_Worldnotice;
using UnityEngine;

public class NoticePanel : BasePanelManager
{
    /// <summary>
    /// 移动Item
    /// </summary>
    private con_Worldnotice_ban_01 m_moveItem;
    /// <summary>
    /// 父Item
    /// </summary>
    private con_Worldnotice_main m_notice;
    /// <summary>
    /// 移动文字
    /// </summary>
    private string m_showText;
    /// <summary>
    /// 开始移动
    /// </summary>
    private bool m_startMove;
    /// <summary>
    /// 需要移动的距离
    /// </summary>
    private float m_needMoveDis;
    /// <summary>
    /// 最大层级
    /// </summary>
    private int m_maxOrder = 9999;
    protected override PackageDat package
    {
        get
        {
            return new PackageDat("Z_Worldnotice", "Worldnotice_main", "UI/Z_Worldnotice");
        }
    }

    protected override void ViewInit()
    {
        // Sorting order 9999 draws this banner above panels with a lower order.
        m_mainView.SetSortingOrder(9999, true);
        m_notice = m_mainView.ui as con_Worldnotice_main;
        m_showText = NoticeDataManager.Instance.GetShowString();

        CreateMoveItem();
    }

    protected override void Close()
    {
        base.Close();
        
    }

    private void CreateMoveItem()
    {
        // Keeps only one moving item at a time.
        if (m_moveItem != null)
        {
            m_moveItem.Dispose();
        }
        m_moveItem = con_Worldnotice_ban_01.CreateInstance();
        m_moveItem.m_font_newname.text = m_showText;

        Texture head = NoticeDataManager.Instance.GetShowTexture();
        if (head != null)
        {
            m_moveItem.m_zzq_icon.texture = new NTexture(head);
        }

        // Travel distance is the sum of the second label, name text and icon widths, and the
        // item's width adds the first label. Widths 100, 200 and 50 give 350; adding 80 gives 430,
        // and the item finishes once x falls below -350.
        m_needMoveDis = m_moveItem.m_font_n2.width + m_moveItem.m_font_newname.width + m_moveItem.m_zzq_icon.width;

        m_moveItem.width = m_moveItem.m_font_n1.width + m_needMoveDis;
        m_notice.m_list_01.AddChild(m_moveItem);
        m_startMove = true;
    }

    private void ShowFinish()
    {
        m_startMove = false;
        //尝试寻找下一个消息
        m_showText = NoticeDataManager.Instance.GetShowString();
        if (m_showText == null)
        {
            //关闭面板，显示结束
            OnClosePanel();
        }
        else
        {
            CreateMoveItem();
        }
    }

    void Update()
    {
        if (m_startMove)
        {
            Vector3 original = m_moveItem.position;
            // Moves 1.5 units per frame rather than per second, so scroll speed follows the frame
            // rate.
            m_moveItem.position = new Vector3(original.x - 1.5f, original.y, original.z);
            // Tests x from before this frame's step, so the item moves once more before ShowFinish
            // runs.
            if (original.x < -m_needMoveDis)
            {
                ShowFinish();
            }
        }
    }
}
