/*
 * Top-left player badge that keeps the nickname, level and head icon in step with AccountSystem.
 * It subscribes to AccountSystem's three static listeners when built from XML and removes them on
 * Dispose. Each callback reads the current value again from the AccountSystem singleton.
 */
using torvatra.Game;
using FairyGUI;
using FairyGUI.Utils;

public class ViewNameAndLv : con_game_ban_tx {

    public override void ConstructFromXML(XML xml) {
        base.ConstructFromXML(xml);

        AccountSystem.nickNameListener.AddListener(OnNickNameCallback, true);
        AccountSystem.lvListener.AddListener(OnLvCallback, true);
        AccountSystem.headIconListener.AddListener(OnHeadIconCallback, true);
    }

    /// <summary>
    /// Listeners are removed before base.Dispose runs, matching the three added in
    /// ConstructFromXML.
    /// </summary>
    public override void Dispose() {
        AccountSystem.nickNameListener.RemoveListener(OnNickNameCallback);
        AccountSystem.lvListener.RemoveListener(OnLvCallback);
        AccountSystem.headIconListener.RemoveListener(OnHeadIconCallback);

        base.Dispose();
    }

    private void OnNickNameCallback() {
        m_font_name.text = Singleton<AccountSystem>.Instance.nickName;
        // Name and level share the configured fill and outline colors; an unknown color id leaves
        // the current colors as they are.
        if (ConfigManager.nameColor.hasColor(Singleton<AccountSystem>.Instance.nameColor)) {
            m_font_name.color        = ConfigManager.nameColor.GetColor(Singleton<AccountSystem>.Instance.nameColor);
            m_font_name.strokeColor  = ConfigManager.nameColor.GetOutineColor(Singleton<AccountSystem>.Instance.nameColor);
            m_font_lv.color          = ConfigManager.nameColor.GetColor(Singleton<AccountSystem>.Instance.nameColor);
            m_font_lv.strokeColor    = ConfigManager.nameColor.GetOutineColor(Singleton<AccountSystem>.Instance.nameColor);
        }
    }

    private void OnLvCallback() {
        m_font_lv.text = "Lv." + Singleton<AccountSystem>.Instance.lv;
    }

    /// <summary>
    /// The head icon id is resolved through the item table, and that item's icon is loaded from the
    /// Common package.
    /// </summary>
    private void OnHeadIconCallback() {
        m_common_huizhang.m_zzq_huizhang.url = UIPackage.GetItemURL("Common", ConfigManager.itemManager.GetItem(Singleton<AccountSystem>.Instance.headIcon).item_icon);
    }
}
