/*
 * Runs a numbered tutorial whose current step is m_CurIndex. Each step shows the config text
 * "tutorial_<index>", typed out one character at a time, and sets the hand-hint page and the skip
 * button. OnStartCall then does the step's own setup. A step finishes through OnOverCall, which
 * does any closing work and usually calls Next to start the following step. Init chooses the first
 * step from the saved guide progress, and the server progress is raised at steps 2, 22, 40 and 41
 * and on skip. Steps end on button clicks, trigger boxes spawned in the scene, attack clicks,
 * joystick swipe ends or timed Invokes. Spawned objects are collected in m_Obj and destroyed in
 * OnDestroy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using FairyGUI;

public class ViewTeach : BasePanelManager
{
    private torvatra.Z_Jiaoxue.con_Teach_main m_Main;
    public bool existName = false;
    public delegate void CallBack_Void();
    private int m_CurIndex;
    private GTextField m_Text;

    private GButton m_OutButton;
    private Controller m_OutButton_C;
    private Controller m_Text_C;
    private Controller m_Hand_C;
    /// <summary>
    /// Arms the current trigger box so that it can finish its step only once; set when a box is
    /// spawned, cleared on the first valid entry or on skip.
    /// </summary>
    private bool TriggerBoxEnable = false;
    private ViewNickNameCreate m_NameUI;
    private Controller m_WindowHead_C;
    /// <summary>
    /// False at the start of each step and set 0.5 s later by BreakPart; together with m_Break and
    /// m_TextBreak it decides whether a button click finishes the step.
    /// </summary>
    private bool CDTime = false;
    /// <summary>
    /// m_Break makes the typing coroutine exit; m_TextBreak marks that the full text is on screen.
    /// </summary>
    private bool m_Break = false;

    /// <summary>
    /// Enables the tap check in Update; the callbacks assigned here set themselves to null after
    /// running, so later taps do nothing until a step assigns a new one.
    /// </summary>
    private bool m_ScreenListener = false;
    private EventCallback0 m_ScreenListenerCallBack;
    private bool m_TextBreak = false;

    public GameObject m_Camera;
    private GameObject Arrow;
    private Canvas _Canvas;

    /// <summary>
    /// Every object spawned for the tutorial (camera, light points, effects, arrows) is added here
    /// so that OnDestroy can remove it.
    /// </summary>
    private List<GameObject> m_Obj = new List<GameObject>();

    /// <summary>
    /// Resolved text of the current step; empty when the config value is "none".
    /// </summary>
    private string m_CurText;

    private string PlayerName;
    private string NPC_1_Name;
    private string NPC_2_Name;
    private string NPC_3_Name;

    private const string NPC_1 = "npc_name_1";
    private const string NPC_2 = "npc_name_2";
    private const string NPC_3 = "npc_name_3";

    protected override PackageDat package
    {
        get
        {
            return new PackageDat("Z_Jiaoxue", "Teach_main", "UI/Z_Jiaoxue");
        }
    }

    protected override void ViewInit()
    {
        // Sorts 50 above the game UI so the tutorial draws over it; ViewTeachTips uses +80 to draw
        // above this panel.
        m_mainView.SetSortingOrder(GameUIPanelController.Instance.sortingOrder + 50, true);
        m_Main = (torvatra.Z_Jiaoxue.con_Teach_main)m_mainView.ui;
        m_Text = m_Main.m_Windows.m_font_talk;
        m_OutButton = m_Main.m_Button;
        m_OutButton.onClick.Add(OnClickButton);
        m_OutButton_C = m_Main.m_cb;
        m_Text_C = m_Main.m_cw;

        m_Hand_C = m_Main.m_Hands.m_hp;
        m_WindowHead_C = m_Main.m_Windows.m_c2;
        m_CurIndex = 0;
        NPC_1_Name = ConfigManager.wordStock.GetString(NPC_1);
        NPC_2_Name = ConfigManager.wordStock.GetString(NPC_2);
        NPC_3_Name = ConfigManager.wordStock.GetString(NPC_3);
        // Separate camera used only by the staged views of steps 11 and 16; it stays inactive
        // until then.
        m_Camera = new GameObject();
        m_Obj.Add(m_Camera);
        m_Camera.transform.name = "TeachCamera";
        Camera cam = m_Camera.AddComponent<Camera>();
        cam.depth = 0;
        m_Camera.SetActive(false);

        m_Main.m_skipbutton.onClick.Add(OnSkip);
    }

    public void Init()
    {
        // Progress 1 resumes at step 3 and progress 3 at step 41. Progress 2 sets step 22, and
        // Init_2_2 later calls OnChangeScene, whose Next shows step 23 first. Any other value
        // starts from step 0, which ViewInit set.
        switch (AccountSystem.Instance.guideProgress)
        {
            case 1:
                m_CurIndex = 3;
                Init_1();
                break;
            case 2:
                m_CurIndex = 22;
                Init_2();
                break;
            case 3:
                m_CurIndex = 41;
                Init_3();
                break;
            default:
                StartPart();
                break;
        }
    }

    private void Init_1()
    {
        if (m_NameUI != null)
        {
            m_NameUI.OnClosePanel();
        }
        SetVis(false);
        TeachManager.Instance.StartTeachLevel();
        m_OutButton_C.SetSelectedIndex(1);
        // Invoke looks the method up by its name string, so renaming StartPart, Init_2_2,
        // OnChangeScene, OnOverCall or BreakPart also needs these strings changed.
        Invoke("StartPart", 4);
    }

    private void Init_2()
    {

        if (m_NameUI != null)
        {
            m_NameUI.OnClosePanel();
        }
        SetVis(false);
        TeachManager.Instance.StartTeachLevel();
        m_OutButton_C.SetSelectedIndex(1);
        Invoke("Init_2_2", 4);
    }

    private void Init_2_2()
    {
        TeachManager.Instance.LoadTeachMap_Find();
        Invoke("OnChangeScene", 2);
    }

    private void Init_3()
    {
        m_OutButton_C.SetSelectedIndex(1);
        Invoke("StartPart", 2f);
    }

    private void StartPart()
    {
        // Stops typing left over from the previous step, then schedules BreakPart so that a click
        // in the first 0.5 s can only finish the text.
        StopAllCoroutines();
        Invoke("BreakPart", 0.5f);
        SetVis(true);
        CDTime = false;
        m_Break = false;
        // m_CurText must be set before StartText. OnStartCall runs last because some steps finish
        // at once inside it, and that calls Next again.
        m_CurText = GetText();
        StartOther();
        StartText();

        OnStartCall(m_CurIndex);
    }

    private void BreakPart()
    {
        CDTime = true;
    }

    public void Next()
    {
        m_CurIndex++;
        // Resets the outer button page to 0; OnStartCall for the new step may set it to 1 or 2.
        m_OutButton_C.SetSelectedIndex(0);
        StartPart();
    }

    void OnClickButton()
    {
        // The first click stops the typing and shows the full text. A click finishes the step only
        // when the text is complete and CDTime is set. Example: a click at 0.2 s takes the else
        // branch, and a click at 0.6 s calls OnOverCall. If the typing ended by itself, OverText
        // has already set both flags, so one click after 0.5 s is enough.
        if (CDTime && m_TextBreak && m_Break)
        {
            OnOverCall(m_CurIndex);
        }
        else
        {
            StopAllCoroutines();
            m_Break = true;
            OverText();
            m_TextBreak = true;
        }
    }

    private void SetVis(bool b)
    {
        m_Main.visible = b;
    }

    private void OnSkip()
    {
        // On confirmation the skip callback raises the progress to 3 and cancels every pending
        // Invoke. It also disarms trigger boxes and removes the attack and swipe listeners, then
        // finishes step 40: the level ends and Next moves on to step 41.
        var tips = CreatePanel<ViewTeachTips>("ViewTeachTips");
        tips.Init(delegate ()
        {
            Singleton<ServerConnection>.Instance.SetGuideProgress(3);
            CancelInvoke();
            TriggerBoxEnable = false;
            RoomManager.Instance.viewOfGameUI.attackClick.RemoveListener(OnAttack);
            RoomManager.Instance.viewOfGameUI.attackClick.RemoveListener(OnAttack_1);
            RoomManager.Instance.viewOfGameUI.rightJoystickMoveEnd.RemoveListener(OnOverCall_ButtonOver_SwipeGesture);
            m_CurIndex = 40;
            OnOverCall(m_CurIndex);
        });
    }

    private void OverText()
    {
        // Setting m_Break makes a running IEStartText exit on its next pass.
        m_Break = true;
        m_Text.text = m_CurText;
        m_TextBreak = true;
    }

    private void StartText()
    {
        // An empty step hides the text window (page 0) and starts no typing.
        if (m_CurText == string.Empty || m_CurText == null)
        {
            m_Text_C.SetSelectedIndex(0);
            return;
        }
        m_WindowHead_C.SetSelectedIndex(GetWindowHeadIndex());
        m_Text_C.SetSelectedIndex(1);
        m_TextBreak = false;
        StartCoroutine(IEStartText());
    }

    /// <summary>
    /// Picks the head picture page of the text window from the step. Steps not listed also get page
    /// 0. Example: step 23 gives 2, step 5 gives 1, and step 7 gives 0.
    /// </summary>
    private int GetWindowHeadIndex()
    {
        if (m_CurIndex == 0 || m_CurIndex == 1 || m_CurIndex == 2 || m_CurIndex == 21 || m_CurIndex == 22 || m_CurIndex == 38 || m_CurIndex == 39 || m_CurIndex == 40)
        {
            return 0;
        }
        else if (m_CurIndex == 3 || m_CurIndex == 4 || m_CurIndex == 5 || m_CurIndex == 6 || m_CurIndex == 8 || m_CurIndex == 10 || m_CurIndex == 12 || m_CurIndex == 13 || m_CurIndex == 14 || m_CurIndex == 17 || m_CurIndex == 18)
        {
            return 1;
        }
        else if (m_CurIndex == 23 || m_CurIndex == 24 || m_CurIndex == 25 || m_CurIndex == 27 || m_CurIndex == 29 || m_CurIndex == 32 || m_CurIndex == 33 || m_CurIndex == 34 || m_CurIndex == 35 || m_CurIndex == 37)
        {
            return 2;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// Adds one character every 0.05 s, so 40 characters take about 2 s. m_Break is checked before
    /// each character so that a click stops the typing; reaching the end calls OverText.
    /// </summary>
    private IEnumerator IEStartText()
    {
        string tempstr = string.Empty;
        while (m_CurText.Length > tempstr.Length)
        {
            if (m_Break)
            {
                yield break;
            }
            tempstr += m_CurText[tempstr.Length];
            m_Text.text = tempstr;
            yield return new WaitForSeconds(0.05f);
        }
        OverText();
    }

    private void Update()
    {
        // Each press while a callback is set schedules InvokeCallBack 3 s later. Several presses
        // schedule several calls, but the callback clears itself, so only the first of them acts.
        if (m_ScreenListener && Input.GetMouseButtonDown(0) && m_ScreenListenerCallBack != null)
        {
            Invoke("InvokeCallBack", 3.0f);
        }
        // Turns the arrow label canvas toward the player camera every frame, once step 27 or 36
        // has created it.
        if (_Canvas != null && _Canvas.transform != null && RoomManager.Instance != null && RoomManager.Instance.gamePlayer != null)
        {
            _Canvas.transform.LookAt(RoomManager.Instance.gamePlayer.mCamera);
        }
    }

    void InvokeCallBack()
    {
        if (m_ScreenListenerCallBack != null)
        {
            m_ScreenListenerCallBack();
        }
    }

    private void StartOther()
    {
        // The hand-hint page index equals the step index.
        m_Hand_C.SetSelectedIndex(m_CurIndex);
    }

    private void OnStartCall(int index)
    {
        // Shows the skip page (1) for steps 3 to 40 and page 0 for steps 0, 1 and 41 and above;
        // step 2 leaves the skip controller as it is.
        if (m_CurIndex > 2 && m_CurIndex < 41)
        {
            if (m_Main.m_skip.selectedIndex != 1)
            {
                m_Main.m_skip.SetSelectedIndex(1);
            }
        }
        else if (m_CurIndex < 2 || (m_CurIndex > 40 && m_Main.m_skip.selectedIndex != 0))
        {
            m_Main.m_skip.SetSelectedIndex(0);
        }

        switch (index)
        {
            case 0:
                // With a name already present the tutorial jumps to step 2 and finishes it at
                // once. Otherwise the nickname panel opens, and its close listener, OnNameEnter,
                // finishes step 0.
                if (existName)
                {
                    m_CurIndex = 2;
                    OnOverCall();
                }
                else
                {
                    m_NameUI = CreatePanel<ViewNickNameCreate>("CreateNickName");
                    m_NameUI.OnCloseListener = new FreeEventListener();
                    m_NameUI.OnCloseListener.AddListener(OnNameEnter);
                    m_Main.m_Windows.m_c1.SetSelectedIndex(1);
                    m_Main.m_cb.SetSelectedIndex(1);
                }
                break;
            case 3:
                RoomManager.Instance.viewOfGameUI.SetTeachUIHide(0);
                m_OutButton_C.SetSelectedIndex(0);
                break;
            case 7:
                RoomManager.Instance.viewOfGameUI.SetTeachUIHide(1);
                // Spawns a light-point marker at a fixed spot with the effect parented under it;
                // the marker's first child gets the trigger listener.
                GameObject go = GameObject.Instantiate(Resources.Load<GameObject>("Prefabs/TeachLightPoint"));
                GameObject effect = GameObject.Instantiate(Resources.Load<GameObject>("Effect/effect/effect_17"));
                m_Obj.Add(go);
                m_Obj.Add(effect);
                go.transform.position = new Vector3(8.881f, 0.002f, -17.281f);
                go.transform.GetChild(0).localScale = new Vector3(0.3f, 1, 0.3f);
                effect.transform.SetParent(go.transform, false);
                TriggerBoxEnable = true;
                go.transform.GetChild(0).gameObject.AddComponent<TriggerEventListener>().mTriggerEnter = (_other) =>
                {
                    // In this step the flag is cleared before the player name check, so the first
                    // object of any name to enter disarms the box. Steps 15 and 26 check the name
                    // first.
                    if (!TriggerBoxEnable)
                    {
                        return;
                    }
                    TriggerBoxEnable = false;
                    bool b = _other.gameObject.name == RoomManager.Instance.gamePlayer.name;
                    if (b)
                    {
                        RoomManager.Instance.viewOfGameUI.OnSwipeEnd();
                        OnOverCall();
                        GameObject.Destroy(go);
                    }
                };

                m_ScreenListener = true;
                m_ScreenListenerCallBack = delegate ()
                {
                    m_Hand_C.SetSelectedIndex(0);
                    m_ScreenListenerCallBack = null;
                };
                // Step 7 can also end through a swipe end; that handler removes itself before
                // finishing the step.
                RoomManager.Instance.viewOfGameUI.rightJoystickMoveEnd.AddListener(OnOverCall_ButtonOver_SwipeGesture);
                m_OutButton_C.SetSelectedIndex(1);
                break;
            case 9:
                RoomManager.Instance.viewOfGameUI.SetTeachUIHide(2);
                m_ScreenListener = true;
                m_ScreenListenerCallBack = delegate ()
                {
                    m_Hand_C.SetSelectedIndex(0);
                    m_ScreenListenerCallBack = null;
                };
                m_OutButton_C.SetSelectedIndex(1);
                break;
            case 11:
                // Moves the cutscene camera to a fixed view and plays the NPC attack; the
                // completion callback finishes step 11 and sets hide mode 2. Step 12 turns the
                // camera off again.
                m_Camera.transform.position = new Vector3(7.879f, 0.928f, -18.087f);
                m_Camera.transform.eulerAngles = new Vector3(18.323f, 64.248f, 0);
                m_Camera.SetActive(true);
                RoomManager.Instance.viewOfGameUI.SetTeachUIHide(0);
                TeachManager.Instance.PlayNpcAtkWin_Hide(delegate ()
                {
                    OnOverCall();
                    RoomManager.Instance.viewOfGameUI.SetTeachUIHide(2);
                });
                m_OutButton_C.SetSelectedIndex(2);
                break;
            case 12:
                m_Camera.SetActive(false);
                break;
            case 15:
                // Works like step 7 at another spot, with no swipe listener; when the player
                // enters, the joystick is also ended.
                RoomManager.Instance.viewOfGameUI.SetTeachUIHide(3);

                GameObject go1 = GameObject.Instantiate(Resources.Load<GameObject>("Prefabs/TeachLightPoint"));
                GameObject effect1 = GameObject.Instantiate(Resources.Load<GameObject>("Effect/effect/effect_17"));
                m_Obj.Add(go1);
                m_Obj.Add(effect1);
                go1.transform.position = new Vector3(9.127f, 0.533f, -16.523f);
                go1.transform.GetChild(0).transform.localScale = new Vector3(0.3f, 1, 0.3f);
                effect1.transform.SetParent(go1.transform, false);
                TriggerBoxEnable = true;
                go1.transform.GetChild(0).gameObject.AddComponent<TriggerEventListener>().mTriggerEnter = (_other) =>
                {
                    bool b = _other.gameObject.name == RoomManager.Instance.gamePlayer.name;
                    if (b)
                    {
                        if (!TriggerBoxEnable)
                        {
                            return;
                        }
                        TriggerBoxEnable = false;
                        RoomManager.Instance.viewOfGameUI.BtMoveJoystickEnd();
                        RoomManager.Instance.viewOfGameUI.OnSwipeEnd();
                        OnOverCall();
                        GameObject.Destroy(go1);
                    }
                };

                m_ScreenListener = true;
                m_ScreenListenerCallBack = delegate ()
                {
                    m_Hand_C.SetSelectedIndex(0);
                    m_ScreenListenerCallBack = null;
                };
                m_OutButton_C.SetSelectedIndex(1);
                break;
            case 16:
                m_Camera.SetActive(true);
                m_Camera.transform.position = new Vector3(8.511f, 1.224f, -18.094f);
                m_Camera.transform.eulerAngles = new Vector3(19.216f, 13.539f, 0);
                RoomManager.Instance.viewOfGameUI.SetTeachUIHide(0);
                TeachManager.Instance.PlayNpcAtkFail_Hide(delegate ()
                {
                    OnOverCall();
                    RoomManager.Instance.viewOfGameUI.SetTeachUIHide(3);
                });
                m_OutButton_C.SetSelectedIndex(2);
                break;
            case 17:
                m_Camera.SetActive(false);
                break;
            case 19:
                TeachManager.Instance.LevelOneWin();
                m_OutButton_C.SetSelectedIndex(1);
                // Steps 19 and 20 finish themselves after 5 s and 0.2 s.
                Invoke("OnOverCall", 5.0f);
                break;
            case 20:
                Invoke("OnOverCall", 0.2f);
                break;
            case 23:
                TeachManager.Instance.CloseAttack();
                break;
            case 25:
                break;
            case 26:
                GameObject go2 = GameObject.Instantiate(Resources.Load<GameObject>("Prefabs/TeachLightPoint"));
                GameObject effect2 = GameObject.Instantiate(Resources.Load<GameObject>("Effect/effect/effect_17"));
                m_Obj.Add(go2);
                m_Obj.Add(effect2);
                // Keeps the prefab's own height and uses a wider trigger (0.5 scale); OnOverCall
                // for step 26 then places the player at (7, 0, -24.2).
                go2.transform.position = new Vector3(7, go2.transform.position.y, -24.2f);
                go2.transform.GetChild(0).localScale = new Vector3(0.5f, 1, 0.5f);
                effect2.transform.SetParent(go2.transform, false);
                TriggerBoxEnable = true;
                go2.transform.GetChild(0).gameObject.AddComponent<TriggerEventListener>().mTriggerEnter = (_other) =>
                {
                    bool b = _other.gameObject.name == RoomManager.Instance.gamePlayer.name;
                    if (b)
                    {
                        if (!TriggerBoxEnable)
                        {
                            return;
                        }
                        TriggerBoxEnable = false;
                        RoomManager.Instance.viewOfGameUI.BtMoveJoystickEnd();
                        RoomManager.Instance.viewOfGameUI.OnSwipeEnd();
                        OnOverCall();
                        GameObject.Destroy(go2);
                    }
                };
                m_OutButton_C.SetSelectedIndex(1);
                break;
            case 27:
                // Creates a floating arrow with a world-space label that uses the player camera.
                // This arrow stays until OnAttack at step 31 destroys it through Arrow.
                Arrow = GameObject.Instantiate(Resources.Load<GameObject>("Effect/effect/effect_29"));
                m_Obj.Add(Arrow);
                _Canvas = Arrow.transform.Find("Canvas").GetComponent<Canvas>();
                _Canvas.gameObject.SetActive(true);
                _Canvas.worldCamera = RoomManager.Instance.gamePlayer.mCamera.GetComponent<Camera>();
                _Canvas.transform.GetChild(0).GetComponent<Text>().text = ConfigManager.wordStock.GetString("common_36");
                Arrow.transform.position = new Vector3(6.177f, 1.3f, -25.43f);
                break;
            case 28:
                Invoke("OnOverCall", 0.2f);
                break;
            case 30:
                TeachManager.Instance.OpenAttack();
                Invoke("OnOverCall", 0.2f);
                break;
            case 31:
                RoomManager.Instance.viewOfGameUI.SetTeachUIHide(0);
                m_ScreenListener = true;
                m_ScreenListenerCallBack = delegate ()
                {
                    m_Hand_C.SetSelectedIndex(0);
                    m_ScreenListenerCallBack = null;
                };
                // OnAttack reacts only to attack index 0; the player's pitch and roll are zeroed
                // so that only the yaw is kept.
                RoomManager.Instance.viewOfGameUI.attackClick.AddListener(OnAttack);
                RoomManager.Instance.gamePlayer.transform.eulerAngles = new Vector3(0, RoomManager.Instance.gamePlayer.transform.eulerAngles.y, 0);
                m_OutButton_C.SetSelectedIndex(1);
                break;
            case 36:
                // Replaces Arrow and _Canvas with a second arrow; OnAttack_1 waits for attack
                // index 1.
                Arrow = GameObject.Instantiate(Resources.Load<GameObject>("Effect/effect/effect_29"));
                m_Obj.Add(Arrow);
                _Canvas = Arrow.transform.Find("Canvas").GetComponent<Canvas>();
                _Canvas.gameObject.SetActive(true);
                _Canvas.worldCamera = RoomManager.Instance.gamePlayer.mCamera.GetComponent<Camera>();
                _Canvas.transform.GetChild(0).GetComponent<Text>().text = ConfigManager.wordStock.GetString("common_36");
                Arrow.transform.position = new Vector3(8.0f, 0.8f, -25.5f);
                RoomManager.Instance.viewOfGameUI.SetTeachUIHide(2);
                RoomManager.Instance.viewOfGameUI.attackClick.AddListener(OnAttack_1);
                m_ScreenListener = true;
                m_ScreenListenerCallBack = delegate ()
                {
                    m_Hand_C.SetSelectedIndex(0);
                    m_ScreenListenerCallBack = null;
                };
                m_OutButton_C.SetSelectedIndex(1);
                break;
            case 41:
                m_OutButton_C.SetSelectedIndex(1);
                // Steps 41 and 42 hand the click registration to TeachManager.
                TeachManager.Instance.RegisterOnClick_1();
                break;
            case 42:
                m_OutButton_C.SetSelectedIndex(1);
                TeachManager.Instance.RegisterOnClick_2();
                break;
            default:
                break;
        }
    }

    void OnNameEnter(string str)
    {
        Debug.Log("OnNameEnter");
        // Restores the window page that step 0 set to 1. The entered name fills {username} in
        // later texts.
        m_Main.m_Windows.m_c1.SetSelectedIndex(0);
        PlayerName = str;
        OnOverCall();
    }

    void OnAttack(int index)
    {
        // Other indices are ignored. The handler removes itself, so it acts once, and the step
        // finishes 1.5 s later.
        if (index == 0)
        {
            RoomManager.Instance.viewOfGameUI.attackClick.RemoveListener(OnAttack);
            Invoke("OnOverCall", 1.5f);
            if (Arrow != null)
            {
                GameObject.Destroy(Arrow.gameObject);
            }
        }
    }

    void OnAttack_1(int index)
    {
        if (index == 1)
        {
            RoomManager.Instance.viewOfGameUI.attackClick.RemoveListener(OnAttack_1);
            TeachManager.Instance.PlayAtkWin();
            Invoke("OnOverCall", 2.0f);
            if (Arrow != null)
            {
                GameObject.Destroy(Arrow.gameObject);
            }
        }
    }

    void OnOverCall_ButtonOver_SwipeGesture()
    {
        // Clears the hand hint and unsubscribes before finishing, so a second swipe cannot finish
        // another step.
        m_Hand_C.SetSelectedIndex(0);
        RoomManager.Instance.viewOfGameUI.rightJoystickMoveEnd.RemoveListener(OnOverCall_ButtonOver_SwipeGesture);
        OnOverCall();
    }

    public void OnOverCall()
    {
        OnOverCall(m_CurIndex);
    }

    private void OnOverCall(int index)
    {
        // Steps 4 to 39 first stop TeachManager movement and rotation; steps not listed below only
        // call Next.
        if (m_CurIndex > 3 && m_CurIndex < 40)
        {
            TeachManager.Instance.MoveStop();
            TeachManager.Instance.RotateStop();
        }
        switch (index)
        {
            case 2:
                // Step 2 saves progress 1, hides the panel while the level starts, and after 2 s
                // OnChangeScene calls Next, so step 3 is shown.
                Singleton<ServerConnection>.Instance.SetGuideProgress(1);
                if (m_NameUI != null)
                {
                    m_NameUI.OnClosePanel();
                }
                SetVis(false);
                TeachManager.Instance.StartTeachLevel();
                m_OutButton_C.SetSelectedIndex(1);
                Invoke("OnChangeScene", 2f);
                break;
            case 3:
                RoomManager.Instance.viewOfGameUI.SetTeachUIHide(0);
                Next();
                break;
            case 9:
                // Steps 9, 15 and 26 place the player at the marker spot of steps 7, 15 and 26
                // before moving on.
                RoomManager.Instance.gamePlayer.gameObject.transform.position = new Vector3(8.881f, 0.002f, -17.281f);
                Next();
                break;
            case 15:
                RoomManager.Instance.gamePlayer.gameObject.transform.position = new Vector3(9.127f, 0.533f, -16.523f);
                Next();
                break;
            case 22:
                // Saves progress 2 and loads the find map; 2 s later step 23 starts.
                Singleton<ServerConnection>.Instance.SetGuideProgress(2);
                TeachManager.Instance.LoadTeachMap_Find();
                m_OutButton_C.SetSelectedIndex(1);
                Invoke("OnChangeScene", 2f);
                break;
            case 26:
                RoomManager.Instance.gamePlayer.gameObject.transform.position = new Vector3(7, 0, -24.2f);
                Next();
                break;
            case 40:
                Singleton<ServerConnection>.Instance.SetGuideProgress(3);
                TeachManager.Instance.EndTeachLevel();
                Next();
                break;
            case 41:
                // Next runs the setup of step 42 before progress 4 is saved.
                Next();
                Singleton<ServerConnection>.Instance.SetGuideProgress(4);
                break;
            case 42:
                OnClosePanel();
                break;
            case 999:
                TeachManager.Instance.EndTeachLevel();
                OnClosePanel();
                break;
            default:
                Next();
                break;
        }
    }

    void OnChangeScene()
    {
        Next();
    }

    private IEnumerator Listener28()
    {
        while (true)
        {
            // Polls the player's yaw. Example: a yaw of 215 lies inside (210, 220), so the
            // tutorial advances and the pitch is zeroed.
            float f = RoomManager.Instance.gamePlayer.gameObject.transform.eulerAngles.y;
            if (f > 210 && f < 220)
            {
                Next();
                RoomManager.Instance.gamePlayer.gameObject.transform.eulerAngles = new Vector3(0, RoomManager.Instance.gamePlayer.gameObject.transform.eulerAngles.y, RoomManager.Instance.gamePlayer.gameObject.transform.eulerAngles.z);
                yield break;
            }
            yield return new WaitForSeconds(Time.deltaTime);
        }
    }

    private string GetText()
    {
        // Example: step 7 reads "tutorial_7"; the value "none" means the step has no dialogue.
        string temp = ConfigManager.wordStock.GetString("tutorial_" + m_CurIndex);
        if (temp == "none")
        {
            return string.Empty;
        }
        else
        {
            temp = SetText(temp);
        }
        return temp;
    }

    private string SetText(string msg)
    {
        // PlayerName is set only by OnNameEnter. With a null name, string.Replace removes
        // {username}. {itemname} always becomes a fixed literal.
        string temp = msg.Replace("{username}", PlayerName);
        temp = temp.Replace("{name1}", NPC_1_Name);
        temp = temp.Replace("{name2}", NPC_2_Name);
        temp = temp.Replace("{name3}", NPC_3_Name);
        temp = temp.Replace("{itemname}", "盆栽葱");
        return temp;
    }

    private void ClearObj()
    {
        for (int i = 0; i < m_Obj.Count; i++)
        {
            // Unity's null check skips markers that a trigger already destroyed.
            if (m_Obj[i] != null)
            {
                GameObject.Destroy(m_Obj[i]);
            }
        }
    }

    void OnDestroy()
    {
        ClearObj();
    }
}
