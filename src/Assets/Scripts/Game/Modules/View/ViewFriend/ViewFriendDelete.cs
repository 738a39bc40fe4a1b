/*
 * Confirmation dialog for removing a friend. The caller passes the id through Init; the confirm
 * button sends FriendHandle with code 2 for that id and closes the dialog, and the other two
 * buttons only close it.
 */
using FairyGUI;
using DG.Tweening;

public class ViewFriendDelete : BasePanelManager
{
    torvatra.Z_Friend.con_Friend_main_02 _view;
    long _id;

	protected override PackageDat package
	{
		get
		{
		    return new PackageDat("Z_Friend", "Friend_main_02", new string[] {
                "UI/Z_Friend"
            });
		}
	}

    protected override void ViewInit()
    {
        _view = m_mainUI as torvatra.Z_Friend.con_Friend_main_02;

        _view.m_Friend_button_close0.onClick.Add(BtCloseCallback);
        _view.m_Friend_button_07.onClick.Add(BtCloseCallback);
        _view.m_Friend_button_08.onClick.Add(BtAffirmCallback);

        IsAddGaryBackground();
        PlayOpenPanelAni(0);
    }

    public void Init(long p_id)
    {
        _id = p_id;
    }

    private void BtCloseCallback()
    {
        AudioBuilder.Instance.Build("Sound_button_02");
        OnClosePanel(0f);
    }

    private void BtAffirmCallback()
    {
        AudioBuilder.Instance.Build("Sound_button_01");
        // Uses the same request code that the friends panel sends to refuse an application.
        ServerConnection.Instance.FriendHandle(_id, 2);
        OnClosePanel(0f);
    }
	
}
