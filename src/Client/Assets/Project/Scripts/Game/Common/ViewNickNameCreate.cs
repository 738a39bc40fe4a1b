/*
 * Makes the player pick a nickname, with the close button hidden and the input pre-filled with a
 * random name from nameTable. Confirming sends the name to the server. The panel acts only when
 * AccountSystem's nickname listener fires: it then either passes the typed name to OnCloseListener
 * once or closes itself.
 */
using FairyGUI;

public class ViewNickNameCreate : BasePanelManager
{
    GTextInput _inputName;

    public FreeEventListener OnCloseListener;
    
    torvatra.Common.con_common_name_main1 _view;

    protected override PackageDat package { get { return new PackageDat("Common", "common_name_main", new string[] { "UI/Common" }); } }
    protected override void ViewInit()
    {
        Singleton<AccountSystem>.Instance.change_first=true;
        _view=(m_mainView.ui as torvatra.Common.con_common_name_main).m_common_name_main1;
        _view.m_common_close_button.visible=false;
        IsAddGaryBackground();

        _inputName = _view.m_font_name;


        _view.m_common_button_01.onClick.Add(BtAffirmCallback);
        _view.m_common_shaizi_button.onClick.Add(BtRandNameCallback);

        _inputName.onChanged.Add(OnInputCallback);
        _inputName.text = ConfigManager.nameTable.GetRandName();

        AccountSystem.nickNameListener.AddListener(OnNicknameListenerCallback,false);
    }

    protected override void Close()
    {
        base.Close();
        AccountSystem.nickNameListener.RemoveListener(OnNicknameListenerCallback);
    }

    void OnInputCallback()
    {

    }

    void BtRandNameCallback(EventContext p_context)
    {
        _inputName.text=ConfigManager.nameTable.GetRandName();
    }

    void BtAffirmCallback(EventContext p_context)
    {
        // The banned-word check runs before the blank check; text made only of spaces is dropped
        // silently, with no prompt.
        if (ConfigManager.wordStock.ExistBanMaskWork(_inputName.text))
        {
            PromptManager.Instance.AddPromptWordID_Flash("tip_70");
            return;
        }

        if(_inputName.text.Replace(" ",string.Empty)==string.Empty)
        {
            return;
        }

        Singleton<ServerConnection>.Instance.ChangeNickname(_inputName.text);
       

        // reward_itemid and item_count are parallel ';'-separated lists from the first player_info
        // row. With ids "A;B;A", counts "5;7;3" and A equal to Item_101's number, num becomes 8.
        // Each matching count must be integer text for int.Parse.
        string[] reward_itemid_array = ConfigManager.player_infoMananger.datas[0].reward_itemid.Split(';');
        string[] item_count_array = ConfigManager.player_infoMananger.datas[0].item_count.Split(';');
        int num = 0;
        for (int index = 0; index < reward_itemid_array.Length; index++)
        {
            if (reward_itemid_array[index] == ((int)Item.TYPE.Item_101).ToString())
            {
                num += int.Parse(item_count_array[index]);
            }
        }
        if (num > 0)
        {
            TalkingDataManager.Instance.playerGetSystemReward(num, "创建帐号赠送");
        }
    }

    void OnNicknameListenerCallback()
    {
        if(OnCloseListener!=null)
        {
            OnCloseListener.SendEvent(_inputName.text);
            // The listener is cleared after one use, so a later nickname event closes the panel
            // instead of sending again.
            OnCloseListener=null;
        }
        else
        {
            OnClosePanel();
        }
        
    }
}
