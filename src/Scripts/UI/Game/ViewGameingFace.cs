/*
 * Builds the face picker. ConstructFromXML adds one clickable entry to m_list_tx for each face
 * item the account owns, and turns five fixed slots into a row filled from per-user use counts
 * kept in PlayerPrefs. Every entry and slot stores its item id as text in gameObjectName, and "-1"
 * marks a slot with nothing to send. A click raises the stored count, sends ChatFace to the
 * server, hides the picker and rebuilds the slot row through RefreshPrefs.
 */
using torvatra.Game;
using FairyGUI;
using System;
using System.Collections.Generic;
using UnityEngine;

public class ViewGameingFace : con_game_main_bq
{
    /// <summary>
    /// The five slot loaders. Each gameObjectName holds an item id string, or "-1".
    /// </summary>
    private GLoader[] _faces;

    public ViewGameingFace()
    {
    }

    public override void ConstructFromXML(FairyGUI.Utils.XML xml)
    {
        base.ConstructFromXML(xml);
        for (int i = 0; i < ConfigManager.itemManager.GetFace().Count; i++)
        {
            item item = ConfigManager.itemManager.GetFace()[i];
            // Only faces found in the account's itemList get a list entry.
            if (Singleton<AccountSystem>.Instance.itemList.ContainsKey(item.item_id))
            {
                torvatra.E_Biaoqing.con_biaoqing_kuang obj = UIPackage.CreateObject("E_Biaoqing", "biaoqing_kuang") as torvatra.E_Biaoqing.con_biaoqing_kuang;
                // Stores the id as text, so BtFaceCallback can int.Parse it back.
                obj.gameObjectName = item.item_id.ToString();
                obj.m_zzq_biaoqing.url = UIPackage.GetItemURL("E_Biaoqing", item.item_icon);
                obj.onClick.Add(this.BtFaceCallback);
                this.m_list_tx.AddChild(obj);
            }
        }
        this._faces = new GLoader[]{
            (m_biaoqing_kuang_01 as torvatra.E_Biaoqing.con_biaoqing_kuang).m_zzq_biaoqing,
            (m_biaoqing_kuang_02 as torvatra.E_Biaoqing.con_biaoqing_kuang).m_zzq_biaoqing,
            (m_biaoqing_kuang_03 as torvatra.E_Biaoqing.con_biaoqing_kuang).m_zzq_biaoqing,
            (m_biaoqing_kuang_04 as torvatra.E_Biaoqing.con_biaoqing_kuang).m_zzq_biaoqing,
            (m_biaoqing_kuang_05 as torvatra.E_Biaoqing.con_biaoqing_kuang).m_zzq_biaoqing};
        for (int i = 0; i < _faces.Length; i++)
        {
            // "-1" makes clicks on a slot that RefreshPrefs never filled return early in
            // BtFaceCallback.
            this._faces[i].gameObjectName = "-1";
            this._faces[i].onClick.Add(this.BtFaceCallback);
        }
        this.RefreshPrefs();
    }

    /// <summary>
    /// Collects stored counts in the order GetFace returns items, keeping at most five through
    /// FindPrefs. It then fills the slots in list order, not sorted by count, and slots past the
    /// list get an empty url.
    /// </summary>
    private void RefreshPrefs()
    {
        List<FacePrefsInformation> prefs = new List<FacePrefsInformation>();
        for (int i = 0; i < ConfigManager.itemManager.GetFace().Count; i++)
        {
            int itemId = ConfigManager.itemManager.GetFace()[i].item_id;
            if (PlayerPrefs.HasKey(LoginManager.Uid + itemId.ToString()))
            {
                this.FindPrefs(prefs, itemId, PlayerPrefs.GetInt(LoginManager.Uid + itemId.ToString()));
            }
        }
        for (int i = 0; i < _faces.Length; i++)
        {
            if (i < prefs.Count)
            {
                this._faces[i].gameObjectName = prefs[i].id.ToString();
                this._faces[i].url = UIPackage.GetItemURL("E_Biaoqing", ConfigManager.itemManager.GetItemIco(prefs[i].id, true));
            }
            else
            {
                this._faces[i].url = string.Empty;
            }
        }
    }

    /// <summary>
    /// The first five ids are appended. After that, a new id replaces the first entry with a lower
    /// count, if any. For example, counts [3,1,4,1,5] and a new count of 2 replace index 1.
    /// </summary>
    private void FindPrefs(List<FacePrefsInformation> p_prefs, int p_id, int p_count)
    {
        if (p_prefs.Count < 5)
        {
            FacePrefsInformation info = new FacePrefsInformation();
            info.id = p_id;
            info.count = p_count;
            p_prefs.Add(info);
        }
        else
        {
            for (int i = 0; i < p_prefs.Count; i++)
            {
                if (p_count > p_prefs[i].count)
                {
                    FacePrefsInformation info1 = new FacePrefsInformation();
                    info1.id = p_id;
                    info1.count = p_count;
                    p_prefs[i] = info1;
                    break;
                }
            }
        }
    }

    private void BtFaceCallback(EventContext p_context)
    {
        // Reads the id that ConstructFromXML or RefreshPrefs wrote into the sender's
        // gameObjectName.
        int id = int.Parse((p_context.sender as GObject).gameObjectName);
        if (id == -1)
        {
            return;
        }
        int num = 0;
        if (PlayerPrefs.HasKey(LoginManager.Uid + id.ToString()))
        {
            num = PlayerPrefs.GetInt(LoginManager.Uid + id.ToString());
        }
        // The key is LoginManager.Uid joined with the id, so each user keeps separate counts. An
        // absent key starts from 0.
        PlayerPrefs.SetInt(LoginManager.Uid + id.ToString(), num + 1);
        Singleton<ServerConnection>.Instance.ChatFace(id);
        this.visible = false;
        // Clears the game view's black layer only if viewOfGameUI exists.
        if (RoomManager.Instance.viewOfGameUI)
        {
            RoomManager.Instance.viewOfGameUI.ClearBlack();
        }
        this.RefreshPrefs();
    }
}
