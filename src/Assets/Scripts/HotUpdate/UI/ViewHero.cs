/*
 * Binds one hero button to a seek_list entry. Set writes the star count and head icon and
 * subscribes to role-use changes, which choose the button's page. A click hands the entry to
 * ViewHero.SetInfo.
 */
using FairyGUI;
using torvatra.A_Hero;

public class HeroItem
{
    #region 成员
    private ViewHero _view;
    private seek_list _seek;
    private GLoader _icoLoader;
    private GTextField _numOfStar;
    private Controller _ctrl;
    #endregion
    #region 构造
    public HeroItem(ViewHero p_view, con_hero_ban_02 p_ban)
    {
        _view = p_view;
        _icoLoader = p_ban.m_zzq_touxiang;
        _numOfStar = p_ban.m_font_num_01;
        _ctrl = p_ban.m_c1;
        p_ban.onClick.Add(BtClickCallback);
    }
    #endregion
    #region 数据层接口
    public void Set(int p_id)
    {
        seek_list seek = ConfigManager.seek_listManager.dic[p_id];
        Set(seek);
    }

    public void Set(seek_list p_seek)
    {
        _seek = p_seek;
        _numOfStar.text = p_seek.seek_quality.ToString();
        _icoLoader.url = UIPackage.GetItemURL("A_Hero", "head_" + p_seek.seek_id);
        // Each Set adds a listener, and Clear removes it, so a reused item should be cleared
        // between Set calls.
        AccountSystem.roleUseListener.AddListener(SeekSelectCallback, true);
    }

    public void Clear()
    {
        AccountSystem.roleUseListener.RemoveListener(SeekSelectCallback);
    }
    #endregion
    #region Event
    /// <summary>
    /// Page 1 marks the hero in use, page 0 one that is owned or has unlock_type 0, and page 2 any
    /// other.
    /// </summary>
    private void SeekSelectCallback()
    {
        if (Singleton<AccountSystem>.Instance.useOfRole == _seek.seek_id)
        {
            _ctrl.selectedIndex = 1;
        }
        else if (Singleton<AccountSystem>.Instance.roleList.Contains(_seek.seek_id) || _seek.unlock_type == 0)
        {
            _ctrl.selectedIndex = 0;
        }
        else
        {
            _ctrl.selectedIndex = 2;
        }
    }

    private void BtClickCallback(EventContext p_context)
    {
        _view.SetInfo(_seek);
    }
    #endregion
}
