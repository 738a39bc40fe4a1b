/*
 * Shows one face in the face window's list and keeps it in step with ViewFace. The face is tinted
 * gray until the account owns it. Set must run first: it looks up the child widgets, stores the
 * item and the owning window, hooks the click and subscribes to AccountSystem.faceListener. A
 * click asks ViewFace to preview this entry. When the face-gained notice arrives, only the entry
 * whose item matches ViewFace.buyItemId refreshes its tint and previews itself again. SetCtrlState
 * treats the controller's page as two combined flags, 1 and 2.
 */
using torvatra.E_Biaoqing;
using FairyGUI;
using UnityEngine;
using Object = System.Object;

/// <summary>
/// 头像物品 组件 * * * * * * * * * * * * * * * * *
/// </summary>
public class FaceItem : con_biaoqing_kuang
{
    private GLoader _faceIco;   // 图标
    private GImage _seleted;    // 选中框
    private GImage _click;      // 悬浮框
    private Controller _controller;

    private ViewFace _viewFace;

    // 头像 物品
    public item mItem { get; private set; }

    public override void ConstructFromXML(FairyGUI.Utils.XML xml)
    {
        base.ConstructFromXML(xml);
    }

    public override void Dispose()
    {
        base.Dispose();
        // Drops the subscription taken in Set, since the static listener would otherwise keep
        // calling back into this disposed entry.
        AccountSystem.faceListener.RemoveListener(OnFaceGetCallback);
    }

    /// <summary>
    /// 头像获得
    /// </summary>
    private void OnFaceGetCallback()
    {
        // Every live entry receives this notice, so the id check picks out the one face that was
        // just bought; previewing again lets ViewFace hide the buy button now that the item is
        // owned.
        if (mItem.item_id == _viewFace.buyItemId)
        {
            Refresh(mItem);

            _viewFace.Preview(this, mItem);
        }
    }

    /// <summary>
    /// 设置 物品 数据
    /// </summary>
    /// <param name="p_item"></param>
    public void Set(item p_item, ViewFace p_viewFace)
    {
        _faceIco    = GetChild("zzq_biaoqing").asLoader;
        _seleted    = GetChild("n2").asImage;
        _click      = GetChild("n3").asImage;
        _controller = GetControllerAt(0);

        onClick.Add(BtClickCallback);

        _viewFace = p_viewFace;

        mItem = p_item;
        Refresh(p_item);

        AccountSystem.faceListener.AddListener(OnFaceGetCallback);
    }

    /// <summary>
    /// 刷新表情显示
    /// </summary>
    /// <param name="p_item"></param>
    private void Refresh(item p_item)
    {
        _faceIco.url = UIPackage.GetItemURL("E_Biaoqing", p_item.item_icon);

        // Ownership is judged by the account's item list, so this tint is only current as of the
        // last Refresh.
        if (!Singleton<AccountSystem>.Instance.itemList.ContainsKey(p_item.item_id))
        {
            _faceIco.color = Color.gray;
        }
        else
        {
            _faceIco.color = Color.white;
        }
    }

    /// <summary>
    /// 装备 表情
    /// </summary>
    private void BtClickCallback(EventContext p_context)
    {
        AudioBuilder.Instance.Build("Sound_button_01", false);

        _viewFace.Preview(this, mItem);
    }

    /// <summary>
    /// 设置 选中状态
    /// </summary>
    /// <param name="p_state"></param>
    public void SetCtrlState(int p_state)
    {
        // Pages work as a sum of flags 1 and 2, with page 3 meaning both. States 1 and 2 add a
        // flag, -1 and -2 remove one, and any other value sets the page directly. Example: at page
        // 2, SetCtrlState(1) gives 3, then SetCtrlState(-2) gives 1.
        switch (p_state)
        {
            //当前鼠标悬停的 选中状态
            case 1:
                if (_controller.selectedIndex == 2)
                {
                    _controller.selectedIndex = 3;
                }
                else if (_controller.selectedIndex == 0)
                {
                    _controller.selectedIndex = 1;
                }
                break;

            //当前选中的 选中状态
            case 2:
                if (_controller.selectedIndex == 1)
                {
                    _controller.selectedIndex = 3;
                }
                else if (_controller.selectedIndex == 0)
                {
                    _controller.selectedIndex = 2;
                }
                break;

            case -1:
                if (_controller.selectedIndex == 1)
                {
                    _controller.selectedIndex = 0;
                }
                else if (_controller.selectedIndex == 3)
                {
                    _controller.selectedIndex = 2;
                }
                break;

            case -2:
                if (_controller.selectedIndex == 2)
                {
                    _controller.selectedIndex = 0;
                }
                else if (_controller.selectedIndex == 3)
                {
                    _controller.selectedIndex = 1;
                }
                break;

            default:
                _controller.selectedIndex = p_state;
                break;
        }
    }
}
