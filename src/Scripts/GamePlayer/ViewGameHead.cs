// 玩家头顶名字板: 名字(名字颜色), 玩家发的表情
using torvatra.Game;
using FairyGUI;
using UnityEngine;

public class ViewGameHead : BasePanelManager
{
    /// <summary> 表情显示时间 </summary>
    private const float FACE_TIME = 3f;

    private con_game_name_ban _view;
    /// <summary>
    /// _uid picks which player's chat faces this board shows; _name keeps the last non-empty name
    /// given to Init.
    /// </summary>
    private long _uid;
    private string _name = string.Empty;

    protected override PackageDat package
    {
        get { return new PackageDat("Game", "game_name_ban", "UI/Game"); }
    }

    protected override void ViewInit()
    {
        _view = (con_game_name_ban)m_mainUI;
        Clear();
        // The listener hears faces from every player and filters them by _uid; Close removes it.
        ServerDat.chatFaceListener.AddListener(OnChatFaceCallback);
    }

    /// <summary>
    /// 跟随玩家, 显示名字
    /// </summary>
    /// <param name="p_dat">玩家对局内数据</param>
    /// <param name="p_parent">玩家</param>
    /// <param name="p_height">模型高度</param>
    /// <param name="p_nameColor">名字颜色</param>
    public void Init(PlayerActDat p_dat, Transform p_parent, float p_height, int p_nameColor)
    {
        _uid = p_dat.uid;
        // A null or empty uname leaves the earlier name, or empty text on the first Init.
        if (!string.IsNullOrEmpty(p_dat.uname))
        {
            _name = p_dat.uname;
        }
        // As a child of the player the board follows it, p_height above the player's origin.
        transform.parent = p_parent;
        transform.localPosition = new Vector3(0, p_height, 0);
        _view.m_font_newname.text = _name;
        // Unknown color ids leave the label's current fill and outline colors.
        if (ConfigManager.nameColor.hasColor(p_nameColor))
        {
            _view.m_font_newname.color = ConfigManager.nameColor.GetColor(p_nameColor);
            _view.m_font_newname.strokeColor = ConfigManager.nameColor.GetOutineColor(p_nameColor);
        }
    }

    /// <summary> 清空名字和表情 </summary>
    public void Clear()
    {
        _view.m_font_newname.text = string.Empty;
        HideFace();
    }

    public void RemoveListener()
    {
        ServerDat.chatFaceListener.RemoveListener(OnChatFaceCallback);
    }

    private void OnChatFaceCallback(long p_uid, int p_face)
    {
        if (p_uid != _uid)
        {
            return;
        }
        _view.m_preview1.url = UIPackage.GetItemURL("E_Biaoqing", ConfigManager.itemManager.GetItemIco(p_face, true));
        _view.m_c1.selectedIndex = 1;
        _view.m_t0.Play();
        // Cancelling first restarts the timer: a second face 2 s after the first stays a full 3 s
        // instead of hiding 1 s later.
        CancelInvokeFunc(HideFace);
        InvokeFunc(HideFace, FACE_TIME);
    }

    private void HideFace()
    {
        _view.m_preview1.url = string.Empty;
        _view.m_c1.selectedIndex = 0;
    }

    private void OnEnable()
    {
        // The null check covers enabling before m_mainUI exists; afterwards the board is shown and
        // hidden along with the component.
        if (m_mainUI != null)
        {
            m_mainUI.visible = true;
        }
    }

    private void OnDisable()
    {
        if (m_mainUI != null)
        {
            m_mainUI.visible = false;
        }
    }

    protected override void Close()
    {
        RemoveListener();
    }
}
