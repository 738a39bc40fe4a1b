/*
 * Sets up shared UI state at startup and keeps a pool of panels. bindAll registers two fonts, runs
 * each package binder so that FairyGUI creates the typed component classes for their URLs, and
 * then opens the FPS panel. The binders must run before any panel casts a created object to one of
 * those classes. ClearUIPool closes the panels in uiPool, empties the pool and reopens the FPS
 * panel.
 */
using System.Collections.Generic;
using UnityEngine;
using FairyGUI;
using torvatra.Common;
using torvatra.A_Hero;
using torvatra.A_GongGao;
using torvatra.Main;
using torvatra.B_Wupin;
using torvatra.C_kabao;
using torvatra.D_shop;
using torvatra.E_Biaoqing;
using torvatra.Game;
using torvatra.Menu;
using torvatra.Labaji;
using torvatra.Name;
using torvatra.Z_Friend;
using torvatra.Z_Jiaoxue;
using torvatra.Loading;
using torvatra.Paiweisai;
using torvatra.Z_Libao;
using torvatra.Z_mail;
using torvatra.Z_Huodong;
using torvatra.Z_Loading_02;
using torvatra.Z_Worldnotice;

public class BindAll
{
    /// <summary>
    /// A static event that ViewHero sends when its back button is pressed.
    /// </summary>
    public static FreeEventListener mainViewAnimation = new FreeEventListener();

    public static void bindAll()
    {
        // 字体
        FontManager.RegisterFont(FontManager.GetFont("Fonts/HKZYW7_0"), "华康简综艺");
        FontManager.RegisterFont(FontManager.GetFont("Fonts/HATTEN_0"), "Haettenschweiler");
        CommonBinder.BindAll();
        A_HeroBinder.BindAll();
        MainBinder.BindAll();
        B_WupinBinder.BindAll();
        C_kabaoBinder.BindAll();
        D_shopBinder.BindAll();
        E_BiaoqingBinder.BindAll();
        GameBinder.BindAll();
        MenuBinder.BindAll();
        LabajiBinder.BindAll();
        NameBinder.BindAll();
        LoadingBinder.BindAll();
        PaiweisaiBinder.BindAll();
        Z_JiaoxueBinder.BindAll();
        Z_LibaoBinder.BindAll();
        Z_HuodongBinder.BindAll();
        A_GongGaoBinder.BindAll();
        Z_WorldnoticeBinder.BindAll();
        Z_FriendBinder.BindAll();
        Z_mailBinder.BindAll();
        
        BasePanelManager.CreatePanel<ViewFPS>("FPS", true);
    }

    public static List<BasePanelManager> uiPool = new List<BasePanelManager>();

    public static void ClearUIPool()
    {
        for (int i = 0; i < uiPool.Count; i++)
        {
            // Null entries are skipped; every other panel is closed with OnClosePanel(0) before
            // the list is emptied.
            if (uiPool[i] != null)
            {
                uiPool[i].OnClosePanel(0);
            }
        }
        uiPool.Clear();
        BasePanelManager.CreatePanel<ViewFPS>("FPS", true);
    }
}
