/*
 * Confirmation dialog for skipping the tutorial, drawn 80 above the game UI and so above
 * ViewTeach. Init stores a callback; OK runs it and then closes the panel after the close
 * transition, while Cancel only closes it.
 */
using DG.Tweening;
using FairyGUI;
using UnityEngine;

public class ViewTeachTips : BasePanelManager
{
    public delegate void Callback_0();
    private Callback_0 m_CB;
    private torvatra.Z_Jiaoxue.con_Jx_back_main1 m_Main;

    protected override PackageDat package
    {
        get
        {
            return new PackageDat("Z_Jiaoxue", "Jx_back_main1", "UI/Z_Jiaoxue");
        }
    }

    protected override void ViewInit()
    {
        m_mainView.SetSortingOrder(GameUIPanelController.Instance.sortingOrder + 80, true);
        m_Main = (torvatra.Z_Jiaoxue.con_Jx_back_main1)m_mainView.ui;
        m_Main.m_common_button_01.onClick.Add(OnOk);
        m_Main.m_common_button_04.onClick.Add(OnCancel);
    }

    public void Init(Callback_0 cb)
    {
        m_CB = cb;
    }

    public void OnOk()
    {
        // Without a prior Init call OK does nothing and the panel stays open.
        if (m_CB != null)
        {
            m_CB();
            m_Main.m_ClosePanel.Play(()=> {
                OnClosePanel();
            });
        }
    }

    public void OnCancel()
    {
        m_Main.m_ClosePanel.Play(() =>
        {
            OnClosePanel();
        });
    }
}
