/*
 * Shows what the player just gained, for one id. Set sends the id -999 to the box animation. Any
 * other id is checked against the seek list, then the hide item table, then the item table. The
 * first match fills the view's controller page, its name, the stars and stat bars, and either a 3D
 * model in the RenderImage or an icon. ViewInit must run before Set, because it builds the star
 * array and the RenderImage that Set uses. A click anywhere runs BtCloseCallback, which releases
 * the model, closes the panel, removes it through GetPromptManager and then fires the queued box
 * callbacks.
 */
using System;
using FairyGUI;
using torvatra.Common;
using UnityEngine;

public class ViewGetPrompt : BasePanelManager
{
    /// <summary>
    /// Five star loaders in display order; SetStar lights them from index 0 upward.
    /// </summary>
    GLoader[] allStar;
    RenderImage _renderImage;
    con_common_goumai_main1 _view;
    /// <summary>
    /// Collects the callbacks passed to SetBoxAnimation; BtCloseCallback sends them once after the
    /// panel is closed, then clears them.
    /// </summary>
    FreeEventListener boxOpenListener = new FreeEventListener();

    /// <summary>
    /// Target sizes for hide-item models; Set divides the chosen one by the matching axis of the
    /// mesh bounds to get a uniform scale.
    /// </summary>
    float _maxModelWide = 1.7f;
    float _maxModelHeight = 1.7f;
    float _maxModelZ = 1.8f;



    /// <summary>
    /// The package names that Set and SetStar pass to UIPackage.GetItemURL (Common, A_Hero, D_shop,
    /// E_Biaoqing, Name, C_kabao) each appear in these resource paths.
    /// </summary>
    protected override PackageDat package
    {
        get
        {
            return new PackageDat("Common",
                                             "common_goumai_main1",
                                             "UI/Common",
                                             "UI/A_Hero",
                                             "UI/D_shop",
                                             "UI/E_Biaoqing",
                                             "UI/Name",
                                             "UI/C_kabao");
        }
    }

    protected override void ViewInit()
    {
        _view = (con_common_goumai_main1)m_mainUI;


        // The whole view is the close target, so a tap anywhere on it closes the prompt.
        _view.onClick.Add(BtCloseCallback);

        allStar = new GLoader[]{
            _view.m_zzq_star_01,
            _view.m_zzq_star_02,
            _view.m_zzq_star_03,
            _view.m_zzq_star_04,
            _view.m_zzq_star_05
        };
        // Set loads its models into this RenderImage, and BtCloseCallback unloads and disposes it.
        _renderImage = new RenderImage(_view.m_touchmodel);
        PlayOpenPanelAni(0);
        AudioBuilder.Instance.Build("Sound_ui_17");

        // The Unity effect object is wrapped in a GoWrapper so the FairyGUI m_effect holder can
        // display it.
        GameObject effectGameObject = Singleton<EffectBuider>.Instance.Play(false, "effect_16", Vector3.zero, null).gameObject;
        GoWrapper effectWarpper = new GoWrapper(effectGameObject);
        // Draws 30 above the panel controller's sorting order, which is 5 above the +25 used by
        // ViewGetPrompt_BG, so this prompt stays on top of that background.
        m_mainView.SetSortingOrder(Singleton<GameUIPanelController>.Instance.sortingOrder + 30, true);
        _view.m_effect.SetNativeObject(effectWarpper);
    }

    void BtCloseCallback()
    {
        AudioBuilder.Instance.Build("Sound_button_01");
        // The handler is removed first, so another tap during the close sequence cannot run it a
        // second time.
        _view.onClick.Remove(BtCloseCallback);
        _renderImage.UnloadModel();
        _renderImage.Dispose();
        OnClosePanel();
        GetPromptManager.Instance.Remove();
        boxOpenListener.SendEvent();
        boxOpenListener.Clear();
    }

    /// <summary>
    /// Used for the -999 id. It shows controller page 4 with effect_13 and queues p_action for the
    /// close. Invoke calls BtCloseCallback by its name after 2 seconds, so renaming that method
    /// breaks the automatic close.
    /// </summary>
    public void SetBoxAnimation(Action p_action)
    {
        boxOpenListener.AddListener(p_action);

        _view.m_c1.selectedIndex = 4;
        GameObject effectGameObject = Singleton<EffectBuider>.Instance.Play(false, "effect_13", Vector3.zero, null).gameObject;
        GoWrapper effectWarpper = new GoWrapper(effectGameObject);
        _view.m_effect_box.SetNativeObject(effectWarpper);

        Invoke("BtCloseCallback", 2f);
    }

    /// <summary>
    /// The first num loaders get hero_tb_star and the rest get hero_tb_star_1. For example, num 3
    /// lights indexes 0 to 2 and dims 3 and 4. A value of 0 or less dims all five, and 5 or more
    /// lights all five.
    /// </summary>
    void SetStar(int num)
    {
        for (int i = allStar.Length, index = 0; index < i; index++)
        {
            if (index < num) allStar[index].url = UIPackage.GetItemURL("A_Hero", "hero_tb_star");
            else allStar[index].url = UIPackage.GetItemURL("A_Hero", "hero_tb_star_1");
        }
    }

    /// <summary>
    /// Labels show the value truncated to an int; bars scale hp and speed by 10 and the third stat
    /// by 20. For example, t_hp 4.7 shows "4" and sets the bar to 47.
    /// </summary>
    void SetProperty(float t_hp, float t_speed, float p_atk)
    {
        _view.m_font_tili_num.text = ((int)t_hp).ToString();
        _view.m_font_sudu_num.text = ((int)t_speed).ToString();
        _view.m_font_tiaoyue_num.text = ((int)p_atk).ToString();
        _view.m_hero_jdt_01.value = t_hp * 10;
        _view.m_hero_jdt_02.value = t_speed * 10;
        _view.m_hero_jdt_03.value = p_atk * 20;
    }

    public void Set(GetInformation p_info)
    {
        // -999 is a sentinel for the box-opening case, which skips every table lookup.
        if (p_info.id == -999)
        {
           SetBoxAnimation(p_info.callback);
            return;
        }

        // If the id matches none of the three tables below, the method ends after this log and the
        // view is not changed.
        Debug.Log("GETID:"+p_info.id);
        // The tables are checked in a fixed order, so an id found in several of them shows only
        // its seek-list entry.
        if ((ConfigManager.seek_listManager.dic.ContainsKey(p_info.id)))
        {
            seek_list temp = ConfigManager.seek_listManager.dic[p_info.id];

            AudioBuilder.Instance.Build(temp.seek_sound);

            _view.m_c1.selectedIndex = 0;

            // The character model comes from Person/ plus seek_model, and gets a
            // CharaterPlayAnimator initialised with the same row.
            _renderImage.LoadModel("Person/" + temp.seek_model).AddComponent<CharaterPlayAnimator>().Init(temp);
            _renderImage.modelRoot.localPosition = new Vector3(0, -1, 5);
            _renderImage.modelRoot.localScale = new Vector3(2f, 2f, 2f);
            _renderImage.modelRoot.localRotation = Quaternion.Euler(0, 180, 0);

            _view.m_font_heroname.text = temp.seek_name;
            SetStar(temp.seek_quality);

            // Raw stats are divided by the config lerp values before display; speed is first
            // offset by 1.79. For example, seek_speed 2.79 with speedLerp_seek 0.5 gives 2, so the
            // label shows "2" and the bar is set to 20.
            float t_hp = temp.seek_hp / ConfigManager.seek_listManager.hpLerp;
            float t_speed = (temp.seek_speed - 1.79f) / ConfigManager.seek_listManager.speedLerp_seek;
            float p_atk = (temp.seek_damage) / (ConfigManager.seek_listManager.atkLerp);
            SetProperty(t_hp, t_speed, p_atk);
            return;
        }
        // Hide items use page 3 and show no third stat, so 0 is passed for it.
        if (ConfigManager.hideItemManager.dic.ContainsKey(p_info.id))
        {
            _view.m_c1.selectedIndex = 3;
            var temp = ConfigManager.hideItemManager.GetItemById(p_info.id);

            _view.m_font_heroname.text = temp.hide_name;
            SetStar(temp.hide_quality);
            float t_hp = (float)temp.hide_hp / (ConfigManager.seek_listManager.hpLerp);
            // Unlike the seek case, the speed offset here is speedsMin from the config rather than
            // a fixed number.
            float t_speed = (temp.hide_speed - ConfigManager.seek_listManager.speedsMin) / ConfigManager.seek_listManager.speedLerp_goods;
            SetProperty(t_hp, t_speed, 0f);

            GameObject model = _renderImage.LoadModel("Prefabs/" + temp.scene_id + "/" + temp.hide_model);

            // Uses the world-space bounds of the first MeshRenderer found under the model.
            Vector3 size = model.GetComponentInChildren<MeshRenderer>().bounds.size;
            float scale = 1f;
            // Z is used only when it is strictly the largest axis; otherwise y if x < y, else x.
            // For example, size (1, 0.5, 0.2) gives 1.7 / 1 = 1.7, while (0.2, 0.1, 0.2) gives 1.7
            // / 0.2 = 8.5, which the clamp below reduces to 7.
            if (size.z > size.x && size.z > size.y)
            {
                scale = _maxModelZ / size.z;
            }
            else if (size.x < size.y)
            {
                scale = _maxModelHeight / size.y;
            }
            else
            {
                scale = _maxModelWide / size.x;
            }

            // Caps the scale so very small meshes are not enlarged past 7x.
            if (scale > 7f)
            {
                scale = 7;
            }

            model.transform.localScale = new Vector3(scale, scale, scale);
            model.transform.localEulerAngles = new Vector3(0, 30, 0);
            _renderImage.modelRoot.localPosition = new Vector3(0, -0.75f, 5f);
            _renderImage.modelRoot.localRotation = Quaternion.Euler(15, 180, 0);
            return;
        }

        
        // Items with function_type 8 or 1 use page 2 with a C_kabao icon; all other items use page
        // 1.
        if (ConfigManager.itemManager.dic.ContainsKey(p_info.id))
        {
            int functionType = ConfigManager.itemManager.GetItem(p_info.id).function_type;
            if (functionType == 8 || functionType == 1)
            {
                _view.m_c1.selectedIndex = 2;
                _view.m_zzq_bx.url = UIPackage.GetItemURL("C_kabao", ConfigManager.itemManager.GetItemIco(p_info.id, false));
                _view.m_font_bxname.text = ConfigManager.wordStock.GetString(p_info.id.ToString());

                _view.m_font_num.text = "x" + p_info.num;
            }
            else
            {
                _view.m_c1.selectedIndex = 1;

                // The icon name is looked up in D_shop, E_Biaoqing, Common and Name in that order;
                // GetItemURL returns null when the item is absent, and the first hit wins. If none
                // has it, m_zzq_hb keeps its previous url.
                if (UIPackage.GetItemURL("D_shop", ConfigManager.itemManager.GetItemIco(p_info.id)) != null)
                {
                    _view.m_zzq_hb.url = UIPackage.GetItemURL("D_shop", ConfigManager.itemManager.GetItemIco(p_info.id));
                }
                else
                {
                    if (UIPackage.GetItemURL("E_Biaoqing", ConfigManager.itemManager.GetItemIco(p_info.id)) != null)
                    {
                        _view.m_zzq_hb.url = UIPackage.GetItemURL("E_Biaoqing", ConfigManager.itemManager.GetItemIco(p_info.id));
                    }
                    else
                    {
                        if (UIPackage.GetItemURL("Common", ConfigManager.itemManager.GetItemIco(p_info.id)) != null)
                        {
                            _view.m_zzq_hb.url = UIPackage.GetItemURL("Common", ConfigManager.itemManager.GetItemIco(p_info.id));
                        }
                        else
                        {
                            if (UIPackage.GetItemURL("Name", ConfigManager.itemManager.GetItemIco(p_info.id)) != null)
                            {
                                _view.m_zzq_hb.url = UIPackage.GetItemURL("Name", ConfigManager.itemManager.GetItemIco(p_info.id));
                            }
                        }
                    }
                }
               
                _view.m_font_bqname.text = ConfigManager.wordStock.GetString(p_info.id.ToString());
                _view.m_font_num.text = "x"+p_info.num;
            }
            return;
        }
    }
}
