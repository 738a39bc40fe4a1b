/*
 * Opens the common_goumai_main2 component and sets its sorting order 25 above the panel
 * controller's, 5 below ViewGetPrompt's +30, so it draws beneath that prompt.
 */
using FairyGUI;
using torvatra.Common;
using UnityEngine;

public class ViewGetPrompt_BG : BasePanelManager
{
    GLoader[] allStar;
    RenderImage _renderImage;
    con_common_goumai_main2 _view;

    protected override PackageDat package
    {
        get
        {
            return new PackageDat("Common",
                                             "common_goumai_main2",
                                             "UI/Common",
                                             "UI/A_Hero",
                                             "UI/D_shop",
                                             "UI/E_Biaoqing",
                                             "UI/Name");
        }
    }

    protected override void ViewInit()
    {
        m_mainView.SetSortingOrder(Singleton<GameUIPanelController>.Instance.sortingOrder + 25, true);
        _view = (con_common_goumai_main2)m_mainUI;
    }
}
