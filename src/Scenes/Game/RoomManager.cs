/*
 * Runs one game room on the client: a singleton MonoBehaviour that keeps the spawned players by
 * uid, the room items, an optional boss and the in-game panels. Player events (enter, exit, act,
 * model change) are only queued, and Update handles at most one queued entry per frame: spawns
 * first, then acts, model changes and exits. SetRoomState drives each round phase by replaying
 * cached player states, showing prompts and deciding the result, while ClearRoomState resets
 * per-round data. Property setters fire static FreeEventListener fields so panels can refresh.
 * Awake must run first, because Begin creates the camera helper that the roomType setter uses.
 */
using System.Collections;
using com.u3d.bases.display.character;
using UnityEngine;

/// <summary>
/// Unity adds a RoomPrompt component to this GameObject if one is missing when RoomManager is
/// added.
/// </summary>
[RequireComponent(typeof(RoomPrompt))]
public class RoomManager : MonoBehaviourBase
{
    /// <summary>
    /// Assigned in Awake and read through Instance, so the most recently awakened manager is the
    /// one every static caller reaches.
    /// </summary>
    private static RoomManager instance;
    /// <summary>
    /// Live players keyed by uid. Entries are added only in Update's spawn branch and removed only
    /// in its destroy branch, so changes to the pool happen one per frame.
    /// </summary>
    private readonly System.Collections.Generic.Dictionary<long, GamePlayer> _playersPool = new System.Collections.Generic.Dictionary<long, GamePlayer>();
    /// <summary>
    /// Pending spawns; Update consumes index 0 first, so entries are handled in the order they were
    /// queued.
    /// </summary>
    private readonly System.Collections.Generic.List<PlayerInitDat> _playersOfWaitInit = new System.Collections.Generic.List<PlayerInitDat>();
    /// <summary>
    /// Pending exits by uid, handled FIFO by Update only when the spawn, act and model-change
    /// queues are all empty.
    /// </summary>
    private readonly System.Collections.Generic.List<long> _playersOfWaitDestroy = new System.Collections.Generic.List<long>();
    /// <summary>
    /// Pending role or state changes, handled FIFO after all pending spawns, so an act never runs
    /// before an earlier-queued spawn of the same player.
    /// </summary>
    private readonly System.Collections.Generic.List<PlayerActDat> _playersOfWaitSetAct = new System.Collections.Generic.List<PlayerActDat>();
    private readonly System.Collections.Generic.List<PlayerActDat> _playersOfChangeModel = new System.Collections.Generic.List<PlayerActDat>();
    /// <summary>
    /// Items present in the room, keyed by item id. CreateItem ignores a duplicate id, so the first
    /// controller created for an id is kept; entries leave through DestoryItem, GetItem or
    /// ClearRoomState.
    /// </summary>
    private readonly System.Collections.Generic.Dictionary<int, ItemInfomation> _allItems = new System.Collections.Generic.Dictionary<int, ItemInfomation>();

    private CameraCreater _camera;
    public TeamScores teamScore = new TeamScores();
    private int _slotsMachineRefreshTimes;
    /// <summary>
    /// Player states held back for later phases. This class appends to the list in SetRoomState,
    /// but only reads the dictionary and removes from it when a player exits.
    /// </summary>
    public System.Collections.Generic.List<InRoomPlayerManager> playersActCache = new System.Collections.Generic.List<InRoomPlayerManager>();
    public System.Collections.Generic.Dictionary<long, InRoomPlayerManager> playersActCache_dic = new System.Collections.Generic.Dictionary<long, InRoomPlayerManager>(); 

    /// <summary>
    /// Count of living hiders, kept in step with the pool by RefreshNumberOfPlayer.
    /// </summary>
    private int _numberOfHider;
    private int _numberOfFinder;

    /// <summary>
    /// 房间类型，-99为非法
    /// </summary>
    public int _roomType;

    /// <summary>
    /// 房间状态
    /// </summary>
    private enRoomState _roomState;

    public PromptDat _curPromptUp;
    public PromptDat _curPromptDown;

    /// <summary>
    /// 主玩家状态
    /// </summary>
    private enInGamePlayerState _mainPlayerState;
    /// <summary>
    /// 存储主玩家游戏结束前一刻职业
    /// </summary>
    public enInGamePlayerState mainPlayerState_gameingRecord {get; private set;}
    private ItemInfomation _hadItem;
    /// <summary>
    /// Remaining uses of the held item: set to the item's tools_num on pickup and lowered by one on
    /// each of the main player's own uses.
    /// </summary>
    private int _hadItemHp;
    private int _selectModelTimes;
    /// <summary>
    /// Arena panel opened by ArenaPrompt and closed when the result state begins.
    /// </summary>
    private ViewArenaPrompt _arenaPrompt;
    /// <summary>
    /// 服务器给的，时间变化通知，进度条
    /// </summary>
    protected ViewGameingTime viewTime { get; set; }
    /// <summary>
    /// Revive panel opened when the main player dies as a finder in Team mode, and closed by
    /// ClearRoomState.
    /// </summary>
    protected ViewRevive viewRevive { get; set; }
    /// <summary>
    /// Static, so a panel can subscribe before any RoomManager exists. Each listener here is fired
    /// by the matching setter or method in this class.
    /// </summary>
    public static FreeEventListener numberOfHiderListener = new FreeEventListener();
    public static FreeEventListener numberOfFinderListener = new FreeEventListener();
    public static FreeEventListener getItemListener = new FreeEventListener();
    public static FreeEventListener itemHpListener = new FreeEventListener();
    public static FreeEventListener selectModelTimesListener = new FreeEventListener();
    public static FreeEventListener selectModelListener = new FreeEventListener();
    public static FreeEventListener playersPoolListener = new FreeEventListener();
    public static FreeEventListener playerActStateListener = new FreeEventListener();
    public static FreeEventListener roomTypeListener = new FreeEventListener();
    public static FreeEventListener roomStateListener = new FreeEventListener();
    public static FreeEventListener bossHp = new FreeEventListener();
    public static FreeEventListener bossCharge = new FreeEventListener();
    public static FreeEventListener actStateListener = new FreeEventListener();
    public static FreeEventListener teamListerner = new FreeEventListener();
    public static FreeEventListener playerDeathListener = new FreeEventListener();
    public static FreeEventListener slotsMachineRefreshListener = new FreeEventListener();

    public CameraCreater cameraC
    {
        get { return _camera; }
    }

    /// <summary>
    /// 老虎机UI中，队伍中有人丢出玩具变形了，还没刷新，做个标记TureLogln
    /// </summary>
    public bool teamSlotsMachineShow { get; set; }
    public int slotsMachineRefreshTimes
    {
        get { return _slotsMachineRefreshTimes; }
        // Fires on every assignment, even when the value is unchanged, so resetting to 0 in
        // ClearRoomState always notifies.
        set { _slotsMachineRefreshTimes = value;slotsMachineRefreshListener.SendEvent(); }
    }
    /// <summary>
    /// 人质数量
    /// </summary>
    public int numberOfHider
    {
        get { return _numberOfHider; }
        set
        {
            // The early return compares the raw value, but the stored value is clamped to 0..99.
            // For example, setting 120 stores 99 and fires; setting 120 again compares 120 with
            // 99, so it stores 99 and fires again.
            if (_numberOfHider == value) return; _numberOfHider = Mathf.Clamp(value, 0, 99);
            numberOfHiderListener.SendEvent();
        }
    }

    /// <summary>
    /// 追击者数量
    /// </summary>
    public int numberOfFinder
    {
        get { return _numberOfFinder; }
        set
        {
            if (_numberOfFinder == value) return; _numberOfFinder = Mathf.Clamp(value, 0, 99);
            numberOfFinderListener.SendEvent();
        }
    }

    /// <summary>
    /// Counts only players in hide or find with hp above 0, so waiting and dead players are
    /// ignored. Example: three hiders, one at hp 0, and two live finders give numberOfHider 2 and
    /// numberOfFinder 2. Finder is assigned first, so its listener fires before the hider one.
    /// </summary>
    private void RefreshNumberOfPlayer()
    {
        int hideCount = 0;
        int seekCount = 0;

        // Loops over a copied key list and reads each player by key.
        var ava=new System.Collections.Generic.List<long>(_playersPool.Keys);

        for (int i = 0; i < ava.Count; i++)
        {

            if (_playersPool[ava[i]].actState == enInGamePlayerState.hide &&
            _playersPool[ava[i]].hp > 0)
            {
                hideCount++;
            }
            else if (_playersPool[ava[i]].actState == enInGamePlayerState.find &&
            _playersPool[ava[i]].hp > 0)
            {
                seekCount++;
            }
        }

        numberOfFinder = seekCount;
        numberOfHider = hideCount;
    }

    public int roomType
    {
        get { return _roomType; }
        // Calls _camera.SetSky, so _camera must already exist; Begin creates it before the first
        // assignment. While the value is -99, Update does nothing.
        private set
        {
            _roomType = value;
            _camera.SetSky(value);
            roomTypeListener.SendEvent();
        }
    }

    /// <summary>
    /// Set by StartBurst in every mode and reset to false by ClearRoomState.
    /// </summary>
    public bool bursting { get; protected set; }

    public enRoomState roomState
    {
        get { return _roomState; }
        private set
        {
            _roomState = value;
            roomStateListener.SendEvent();
        }
    }

    /// <summary>
    /// Players already in the room when state begins; the next SetRoomState call replays them as
    /// spawns and acts, then sets this to null so they are replayed only once.
    /// </summary>
    public System.Collections.Generic.List<InRoomPlayerManager> beforePlayersCache { get; set; }

    /// <summary>
    /// In the over and result states, 0 counts as a win for a main player recorded as hider, and
    /// any other value as a win for one recorded as finder.
    /// </summary>
    public byte gameResult { get; set; }

    public bool gameWin_last { get; set; }

    public System.Collections.Generic.List<int> rewardList { get; set; }

    public RoomResultData roomResultData { get; set; }

    /// <summary>
    /// BOSS战，BOSS对象
    /// </summary>
    public Boss boss { get; private set; }

    public System.Collections.Generic.List<int> selectModels { get; protected set; }

    public enInGamePlayerState mainPlayerState
    {
        get { return _mainPlayerState; }
        private set
        {
            _mainPlayerState = value;
            // Every state except wait is recorded, including undefinition. ClearRoomState
            // therefore wipes the record, and a player who only waits afterwards keeps
            // undefinition, which the result state treats as an onlooker.
            if (_mainPlayerState != enInGamePlayerState.wait)
            {
                mainPlayerState_gameingRecord = _mainPlayerState;
            }

            if (actStateListener != null) actStateListener.SendEvent();
        }
    }

    /// <summary>
    /// Set when the queued spawn whose uid equals LoginManager.Uid is processed; SetMainPlayerState
    /// dereferences it, so it must not run before that spawn.
    /// </summary>
    public GamePlayer gamePlayer { get; private set; }



    public ItemInfomation hadItem
    {
        get { return _hadItem; }
        // Fires getItemListener on every assignment, including the null set when the item is used
        // up or the round is cleared.
        protected set { _hadItem = value; getItemListener.SendEvent(); }
    }

    public int hadItemHp
    {
        get { return _hadItemHp; }
        protected set { _hadItemHp = value; itemHpListener.SendEvent(); }
    }

    public bool itemMaxHp
    {
        // True while the remaining uses still reach the item's tools_num, that is, before any own
        // use after pickup. It dereferences hadItem, so reading it with no held item throws.
        get { return hadItemHp >= hadItem.itemConfig.tools_num ? true : false; }
    }

    public int selectModelTimes
    {
        get { return _selectModelTimes; }
        // Raised by one in Update for each processed model change of the main player, and reset to
        // 0 in ClearRoomState.
        set { _selectModelTimes = value; selectModelTimesListener.SendEvent(); }
    }

    // the room's first message loads the map as soon as the manager is made: it starts in Awake, before that
    void Begin()
    {
        // The camera helper comes first because the roomType setter calls SetSky on it. Assigning
        // -99 also fires roomTypeListener and holds Update idle until a map is loaded.
        _camera = new CameraCreater();
        roomType = -99;
        roomState = enRoomState.undefinition;
        // Also writes undefinition into mainPlayerState_gameingRecord, because the setter records
        // every state except wait.
        mainPlayerState = enInGamePlayerState.undefinition;
    }

    /// <summary>
    /// Only queues exits; the players are removed later, one per frame, in Update. When
    /// MainPlayerExit destroys this GameObject right after, the player objects go with it, because
    /// Update parents them under this transform.
    /// </summary>
    public void ClearPlayer()
    {
        var ava = new System.Collections.Generic.List<long>(_playersPool.Keys);
        for (int i = 0; i < ava.Count; i++)
        {
            PlayerExit(ava[i]);
        }
    }
    /// <summary>
    /// Leaves the room. Round state, effects, players, boss and map are torn down before the panels
    /// close, the main menu panel opens and this manager is destroyed. ClearRoomState runs
    /// PlayersWait, which may open the onlooker panel, and that panel is closed again below.
    /// </summary>
    public void MainPlayerExit()
    {
        RoomPrompt.Instance.Clear();
        ClearRoomState();
        Singleton<EffectBuider>.Instance.Clear();
        var __keys = new System.Collections.Generic.List<int>(_allItems.Keys);
        for (int i = 0; i < __keys.Count; i++)
        {
            Destroy(_allItems[__keys[i]].item);
        }
        ClearPlayer();
        if (boss)
        {
            boss.Clear();
            boss = null;
        }

        Singleton<MapBuilder>.Instance.Clear();

        if (viewOfGameUI) viewOfGameUI.OnClosePanel(0);
        if (viewSlotsMachine) viewSlotsMachine.OnClosePanel(0);
        if(viewTime) viewTime.OnClosePanel(0);
        if (viewResult) viewResult.OnClosePanel(0);

        BasePanelManager.CreatePanel<ViewMain>("uiMain");
        Destroy(gameObject);
    }

    /// <summary>
    /// Handles at most one queued entry per frame. The else-if chain checks spawns before acts,
    /// model changes and exits, so with two spawns and one act queued, the act runs on the third
    /// frame.
    /// </summary>
    void Update()
    {
        if (roomType == -99) return;

        if (Application.isEditor)
        {
            // In the editor, G and F push a hide or find act through the same queue the game uses.
            if (Input.GetKeyDown(KeyCode.G)) { PlayerAct(new PlayerActDat(enInGamePlayerState.hide)); }
            if (Input.GetKeyDown(KeyCode.F)) { PlayerAct(new PlayerActDat(enInGamePlayerState.find)); }
        }



        if (_playersOfWaitInit.Count > 0)
        {
            // A uid already in the pool is not spawned again, but its entry is still dropped at
            // the end of this branch and playerActStateListener still fires.
            if (!_playersPool.ContainsKey(_playersOfWaitInit[0].uid))
            {
                GamePlayer t_player = GamePlayer.Create(_playersOfWaitInit[0]);
                t_player.transform.parent = transform;
                // For the main player, the camera and the wait state are set up before the player
                // is added to the pool.
                if (_playersOfWaitInit[0].uid == LoginManager.Uid)
                {
                    gamePlayer = t_player;
                    
                    _camera.Create(gamePlayer.mCamera);
                    SetMainPlayerState(enInGamePlayerState.wait);

                    // Joining during the hide or find phase shows the join prompts, except in
                    // Hunter_Battle.
                    if (roomState == enRoomState.hide || roomState == enRoomState.find)
                    {
                        if (RoomDatRecorder.Instance.gameModel != GameModel.Hunter_Battle)
                        {
                            RoomPrompt.Instance.AddPrompt(0, "tip_100", ConfigManager.wordStock.GetString("tip_100"));
                            RoomPrompt.Instance.AddPrompt(1, "tip_101", ConfigManager.wordStock.GetString("tip_101"));
                        }
                    }
                }
                _playersPool.Add(_playersOfWaitInit[0].uid, t_player);
                
                playersPoolListener.SendEvent();
                // A player spawned after its state was cached gets the cached role and team
                // applied at once.
                if (playersActCache != null && playersActCache_dic.ContainsKey(_playersOfWaitInit[0].uid))
                {

                    _playersPool[_playersOfWaitInit[0].uid].actState= playersActCache_dic[_playersOfWaitInit[0].uid].state;
                    _playersPool[_playersOfWaitInit[0].uid].teamId = playersActCache_dic[_playersOfWaitInit[0].uid].teamid;
                    _playersPool[_playersOfWaitInit[0].uid].HpChange(1,false);
                }
            }

            _playersOfWaitInit.RemoveAt(0);
            playerActStateListener.SendEvent();
        }else if (_playersOfWaitSetAct.Count > 0)
        {
            // Acts for a uid not in the pool are dropped. A pending spawn always runs first, so
            // this only drops acts for players never spawned or already removed.
            if (!_playersPool.ContainsKey(_playersOfWaitSetAct[0].uid))
            {
                //容错
                _playersOfWaitSetAct.RemoveAt(0);
                return;
            }
            _playersPool[_playersOfWaitSetAct[0].uid].SetAct(_playersOfWaitSetAct[0]);
            if (_playersOfWaitSetAct[0].uid == LoginManager.Uid)
            {
                SetMainPlayerState(_playersOfWaitSetAct[0].state);
                // When the main player becomes a finder during the find phase, names of the given
                // team are hidden and ShowHider reveals that team's hiders.
                if (roomState == enRoomState.find && _playersOfWaitSetAct[0].state == enInGamePlayerState.find)
                {
                    _camera.IgnoreHiderName(_playersOfWaitSetAct[0].team);
                    StartCoroutine(ShowHider(_playersOfWaitSetAct[0].team));
                }
            }
            else
            {
                SetRemotePlayerState(_playersPool[_playersOfWaitSetAct[0].uid], _playersOfWaitSetAct[0].state);
            }
            _playersOfWaitSetAct.RemoveAt(0);

            playerActStateListener.SendEvent();
            // Counts are recomputed after every act, because role changes move players between the
            // hider and finder totals.
            RefreshNumberOfPlayer();

        }else if (_playersOfChangeModel.Count > 0)
        {
            // The main player's model changes are counted even when that uid is no longer in the
            // pool.
            if (_playersOfChangeModel[0].uid == LoginManager.Uid)
            {
                selectModelTimes++;

            }
            if (_playersPool.ContainsKey(_playersOfChangeModel[0].uid)) _playersPool[_playersOfChangeModel[0].uid].SetAct(_playersOfChangeModel[0],false);
            _playersOfChangeModel.RemoveAt(0);
        }else if (_playersOfWaitDestroy.Count > 0)
        {
            // Only the first cached list entry with this uid is removed; the break stops the scan.
            for (int i = 0; i < playersActCache.Count; i++)
            {
                if (playersActCache[i].uid == _playersOfWaitDestroy[0])
                {
                    playersActCache.RemoveAt(i);
                    break;
                }
            }

            if (playersActCache_dic.ContainsKey(_playersOfWaitDestroy[0]))
            {
                playersActCache_dic.Remove(_playersOfWaitDestroy[0]);
            }

            if (_playersPool.ContainsKey(_playersOfWaitDestroy[0]))
            {
                // The head bar's listeners are removed before the player object is destroyed.
                if (_playersPool[_playersOfWaitDestroy[0]]._headBar) _playersPool[_playersOfWaitDestroy[0]]._headBar.RemoveListener();
                // DestroyImmediate removes the object within this frame, before the listeners
                // below fire.
                DestroyImmediate(_playersPool[_playersOfWaitDestroy[0]].gameObject);
                _playersPool.Remove(_playersOfWaitDestroy[0]);
            }
            // Both listeners fire even when the uid was not in the pool.
            playersPoolListener.SendEvent();
            playerActStateListener.SendEvent();
            _playersOfWaitDestroy.RemoveAt(0);
            RefreshNumberOfPlayer();
        }
    }

    /// <summary>
    /// Returns the live dictionary itself, so callers see later changes and any edits they make
    /// reach the pool.
    /// </summary>
    public System.Collections.Generic.Dictionary<long, GamePlayer> PlayersPool()
    {
        return _playersPool;
    }

    /// <summary>
    /// In modes other than Hunter_Battle and Team, it starts the fade chain and waits 0.3 s before
    /// revealing the team's hiders. In those two modes there is no yield before DisplayHider, so it
    /// runs during the StartCoroutine call.
    /// </summary>
    IEnumerator ShowHider(int p_team)
    {
        if (RoomDatRecorder.Instance.gameModel != GameModel.Hunter_Battle && RoomDatRecorder.Instance.gameModel != GameModel.Team)
        {
            Fader.Instance.FadeIn(0.2f).Pause(0.5f).FadeOut(0.3f);
            yield return new WaitForSeconds(0.3f);
        }
        _camera.DisplayHider(p_team);
    }

    /// <summary>
    /// Puts every pooled player back into wait and removes their model. The main player goes
    /// through SetMainPlayerState, which rebuilds the onlooker UI and switches to the look-on
    /// state.
    /// </summary>
    public void PlayersWait()
    {
        var ava = new System.Collections.Generic.List<long>(_playersPool.Keys);
        for (int i = 0; i < ava.Count; i++)
        {
            
            if (_playersPool[ava[i]].uid == LoginManager.Uid)
            {
                 SetMainPlayerState(enInGamePlayerState.wait);
            }
            else
            {
                SetRemotePlayerState(_playersPool[ava[i]], enInGamePlayerState.wait);

            }
            _playersPool[ava[i]].DesModel();
        }
    }

    /// <summary>
    /// Only queues the spawn; Update creates the player on a later frame.
    /// </summary>
    public void PlayerEnter(PlayerInitDat p_dat)
    {
        _playersOfWaitInit.Add(p_dat);
    }

    /// <summary>
    /// Only queues the exit; Update destroys the player once no spawns, acts or model changes are
    /// pending.
    /// </summary>
    public void PlayerExit(long p_uid)
    {
        _playersOfWaitDestroy.Add(p_uid);
    }

    /// <summary>
    /// Only queues the act; it is applied by Update after every spawn queued earlier.
    /// </summary>
    public void PlayerAct(PlayerActDat p_dat)
    {
        _playersOfWaitSetAct.Add(p_dat);
    }

    public void PlayerChangeModel(PlayerActDat p_dat)
    {
        _playersOfChangeModel.Add(p_dat);
    }
    /// <summary>
    /// uid -1000 in Boss mode is routed to the boss and returns, so CreateBoss must have run. For
    /// the main player, the hurt effect plays when the new hp is lower than the stored one; for
    /// example, 100 to 80 plays it and 80 to 100 does not. That check reads hp before HpChange
    /// updates it.
    /// </summary>
    public void HpDatCallback(long p_uid, int p_hp)
    {
        if (p_uid == -1000 && RoomDatRecorder.Instance.gameModel == GameModel.Boss)
        {
            boss.Hurt();
            boss.SetHP(p_hp);
            return;
        }
        else if (p_uid == LoginManager.Uid && _playersPool.ContainsKey(p_uid))
        {

            if (_playersPool[p_uid].hp > p_hp)
            {
                //显示血光
                Singleton<EffectBuider>.Instance.Play(false, EffectType.hurt, _playersPool[p_uid].mTransform);
            }
        }

        if (_playersPool.ContainsKey(p_uid)) _playersPool[p_uid].HpChange(p_hp);
    }

    /// <summary>
    /// A boss death in Boss mode returns at once; otherwise an unknown target returns before
    /// anything else. The method then plays sounds, shows prompts for the main player's own death
    /// or a kill feed line, scores the kill and recounts players.
    /// </summary>
    public void DeathCallback(long p_sourceid, long p_targetid)
    {
        if (RoomDatRecorder.Instance.gameModel == GameModel.Boss && p_targetid == -1000)
        {
            Debug.Log("Boss死亡,回调");
            boss.Death();
            return;
        }
        Debug.Log(string.Format("死亡,回调:sourceId:{0}  targetId:{1}", p_sourceid, p_targetid));
        if (!_playersPool.ContainsKey(p_targetid)) return;


        // In Zombie mode only targets whose recorded state is find get the death treatment; in
        // other modes every target does.
        if (RoomDatRecorder.Instance.gameModel != GameModel.Zombie || _playersPool[p_targetid].actState_record == enInGamePlayerState.find)//僵尸战死亡人质不需要变成尸体
        {
            _playersPool[p_targetid].Death();
        }

        if (p_sourceid == LoginManager.Uid)
        {
            AudioBuilder.Instance.Build("Sound_ui_08", false);
        }

        // The main player's own death gets a mode-specific line, plus a role line: the killer's
        // name for a hider, or a plain line for a finder.
        if (p_targetid == LoginManager.Uid)
        {

            if (RoomDatRecorder.Instance.gameModel == GameModel.Zombie)
            {
                if (_playersPool.ContainsKey(p_sourceid))
                {
                    RoomPrompt.Instance.AddPrompt(0, "tip_28", string.Format(ConfigManager.wordStock.GetString("tip_28"), _playersPool[p_sourceid].uname));
                }
            }
            else if (RoomDatRecorder.Instance.gameModel == GameModel.Team)
            {
                RoomPrompt.Instance.AddPrompt(0, "tip_28", ConfigManager.wordStock.GetString("tip_58"));
            }
            else
            {
                RoomPrompt.Instance.AddPrompt(0, "tip_28", ConfigManager.wordStock.GetString("tip_28"));
            }
            if (mainPlayerState == enInGamePlayerState.hide)
            {
                AudioBuilder.Instance.Build("Sound_ui_08", false);
                if (RoomDatRecorder.Instance.gameModel == GameModel.Boss)
                {
                    RoomPrompt.Instance.AddPrompt(1, "tip_29", string.Format(ConfigManager.wordStock.GetString("tip_47")));
                }
                else if (RoomDatRecorder.Instance.gameModel == GameModel.Team)
                {
                    RoomPrompt.Instance.AddPrompt(1, "tip_29", string.Format(ConfigManager.wordStock.GetString("tip_59"), PlayerName(p_sourceid)));
                }
                else if (RoomDatRecorder.Instance.gameModel == GameModel.Zombie)
                {                    
                    RoomPrompt.Instance.AddPrompt(1, "tip_29", string.Format(ConfigManager.wordStock.GetString("tip_38"), PlayerName(p_sourceid)));
                }
                else
                {
                    RoomPrompt.Instance.AddPrompt(1, "tip_29", string.Format(ConfigManager.wordStock.GetString("tip_29"), PlayerName(p_sourceid)));
                }
            }
            else if (mainPlayerState == enInGamePlayerState.find)
            {
                AudioBuilder.Instance.Build("Sound_ui_11", false);
                if (RoomDatRecorder.Instance.gameModel == GameModel.Team)
                {
                    RoomPrompt.Instance.AddPrompt(1, "tip_30", ConfigManager.wordStock.GetString("tip_60"));
                }
                else
                {
                    RoomPrompt.Instance.AddPrompt(1, "tip_30", ConfigManager.wordStock.GetString("tip_30"));
                }
            }

            if (RoomDatRecorder.Instance.gameModel == GameModel.Team && mainPlayerState == enInGamePlayerState.find)
            {
                viewRevive = BasePanelManager.CreatePanel<ViewRevive>("ViewRevive");
            }

        }
        else if (p_sourceid != p_targetid
            && p_sourceid != -1
            && p_sourceid != -1000)
        {
            if(RoomDatRecorder.Instance.gameModel == GameModel.Zombie)
            {
                RoomPrompt.Instance.AddPrompt(1, "tip_27",
                string.Format(ConfigManager.wordStock.GetString("tip_37"), PlayerName(p_sourceid), _playersPool[p_targetid].uname));
            }else if(RoomDatRecorder.Instance.gameModel == GameModel.Boss && p_targetid > 0)
            {
                RoomPrompt.Instance.AddPrompt(1, "tip_27",
string.Format(ConfigManager.wordStock.GetString("tip_46"), _playersPool[p_targetid].uname));
            }
            else
            {
                RoomPrompt.Instance.AddPrompt(1, "tip_27",
                string.Format(ConfigManager.wordStock.GetString("tip_27"), PlayerName(p_sourceid), _playersPool[p_targetid].uname));
            }
            
        }

        // A dead hider scores for the other team: team 0 adds to score slot 1, and team 1 adds to
        // slot 0.
        if (_playersPool[p_targetid].actState == enInGamePlayerState.hide)
        {
            if (_playersPool[p_targetid].teamId == 0)
            {
                teamScore.AddScore(1);
            }
            else if (_playersPool[p_targetid].teamId == 1)
            {
                teamScore.AddScore(0);
            }
        }
        RefreshNumberOfPlayer();
    }

    /// <summary>
    /// BOSS战，创建BOSS
    /// </summary>
    public void CreateBoss()
    {
        boss = Boss.Create();
    }

    /// <summary>
    /// Returns an empty string for a uid not in the pool, for example a player who already left.
    /// </summary>
    private string PlayerName(long p_uid)
    {
        return _playersPool.ContainsKey(p_uid) ? _playersPool[p_uid].uname : string.Empty;
    }

    public void CreateItem(InGameItem p_item)
    {
        // A repeated id is ignored, so the first controller made for that id stays.
        if (_allItems.ContainsKey(p_item.id)) return;
        _allItems.Add(p_item.id, new ItemInfomation(p_item, ItemController.Create(p_item)));
    }

    public void DestoryItem(int p_itemId)
    {
        if (_allItems.ContainsKey(p_itemId))
        {
            _allItems[p_itemId].Clear();
            _allItems[p_itemId] = null;
            _allItems.Remove(p_itemId);
        }
    }

    /// <summary>
    /// 道具飞行结束，增加道具给本地检查
    /// 仅仅增加自己的时候，才会通知界面刷新
    /// 这里清理ItemController
    /// </summary>
    /// <param name="p_item"></param>
    public void GetItem(InGameItem p_item)
    {
        // Only the main player's pickup of an item whose tools_use is 1 becomes the held item with
        // full uses. Every pickup still removes the room entry, whoever picked it up.
        if (p_item.uid == LoginManager.Uid && _allItems.ContainsKey(p_item.id) && _allItems[p_item.id].itemConfig.tools_use == 1)
        {
            hadItem = _allItems[p_item.id];
            hadItemHp = _allItems[p_item.id].itemConfig.tools_num;
        }
        if (_allItems.ContainsKey(p_item.id))
        {
            _allItems[p_item.id].Clear();
            _allItems[p_item.id] = null;
            _allItems.Remove(p_item.id);
        }
    }

    public void UseItem(InGameItem p_itemDat, long p_targetUid)
    {

        // Does nothing while not in the room, so neither the use counter nor the animation
        // changes.
        if (!Singleton<ServerConnection>.Instance.InTheRoom)
        {
            return;
        }

        if (p_itemDat.uid == LoginManager.Uid)
        {
            // Drops for every own use, even with no held item. The held item is cleared when the
            // counter reaches 0 on the matching id; with tools_num 3, uses leave 2, 1 and 0, and
            // the third clears it.
            hadItemHp--;
            if (hadItem != null && p_itemDat.id == hadItem.id && hadItemHp <= 0) hadItem = null;
        }

        // Plays the use on whichever pooled player used the item, not only on the main player.
        if (_playersPool.ContainsKey(p_itemDat.uid))
            _playersPool[p_itemDat.uid].itemUse.UseItem(p_itemDat, p_targetUid);
    }


    public void StartBurst()
    {
        bursting = true;
        // Zombie mode only sets the flag. Other modes double the background pitch, which
        // ClearRoomState and the over state reset to 1, and make every living finder burst.
        if (RoomDatRecorder.Instance.gameModel == GameModel.Zombie)
        {
            
            return;
        }

        
        AudioBuilder.Instance.SetBgPitch(2);
        // The prompt shows the current mode's ragetime_seek value.
        RoomPrompt.Instance.AddPrompt(0, "tip_24", string.Format(ConfigManager.wordStock.GetString("tip_24"), ConfigManager.playerAssignmentMananger.GetValue(RoomDatRecorder.Instance.gameModel).ragetime_seek));

        var ava = new System.Collections.Generic.List<long>(_playersPool.Keys);
        for (int i = 0; i < ava.Count; i++)
        {
            if (_playersPool[ava[i]].actState == enInGamePlayerState.find &&
            _playersPool[ava[i]].hp > 0)
            {
                _playersPool[ava[i]].Burst();
            }
        }
    }

    /// <summary>
    /// Picks three choices from a copy of the account's hide-item list for the current room's
    /// scene_id. Each pick removes its entry from the copy, so the three come from distinct
    /// positions; an empty copy makes p_seed[0] throw, so at least three entries are needed. The
    /// returned list is the selectModels field itself and is cleared on the next call.
    /// </summary>
    public System.Collections.Generic.List<int> RandomHideItems()
    {
        System.Collections.Generic.List<int> _mSeed = new System.Collections.Generic.List<int>(Singleton<AccountSystem>.Instance.hideItemList[ConfigManager.scenelManager.dic[roomType].scene_id]);
        if (selectModels == null) selectModels = new System.Collections.Generic.List<int>();else selectModels.Clear();
        for (int i = 0; i < 3; i++)
        {
            selectModels.Add(RandomHideItem(_mSeed));
        }
        return selectModels;
    }

    private int RandomHideItem(System.Collections.Generic.List<int> p_seed)
    {
        // The int overload of Random.Range excludes the maximum. Example: seed [5,8,9,12] with t_i
        // 2 returns 9 and leaves [5,8,12].
        int t_i = UnityEngine.Random.Range(0, p_seed.Count);
        int t_result = p_seed[t_i];
        p_seed.RemoveAt(t_i);
        return t_result;
    }

    /// <summary>
    /// 创建地图加载界面
    /// 比如微信分享开启，错过大厅预加载环节，就只能从0开始加载
    /// </summary>
    /// <param name="p_roomType"></param>
    public void Load(int p_roomType)
    {
        if (ViewLoading.Instance==null)
        {
            
            BasePanelManager.CreatePanel<ViewLoading>("Loading");
        }
        ViewLoading.Instance.SetProgress(50);
        Debug.Log("创建房间地图："+p_roomType);
        roomType = p_roomType;
        // Zombie mode always uses the same track instead of the scene's configured music.
        if (RoomDatRecorder.Instance.gameModel == GameModel.Zombie)
        {
            AudioBuilder.Instance.BuildBg("Music_Scenes_13");
        }
        else
        {
            AudioBuilder.Instance.BuildBg(ConfigManager.scenelManager.dic[p_roomType].scene_music);
        }
        
        Singleton<MapBuilder>.Instance.Build(ConfigManager.scenelManager.dic[p_roomType].scene_map);
        ViewLoading.Instance.SetProgress(80);
    }
    /// <summary>
    /// Builds a map by id. Unlike the int overload, it does not create the loading panel, so
    /// ViewLoading.Instance must already exist, and roomType comes from the first scene config
    /// entry.
    /// </summary>
    public void Load(string p_mapId)
    {

        ViewLoading.Instance.SetProgress(50);
        Debug.Log("创建房间地图：" + p_mapId);
        roomType =ConfigManager.scenelManager.datas[0].lvid;
        if (RoomDatRecorder.Instance.gameModel == GameModel.Zombie)
        {
            AudioBuilder.Instance.BuildBg("Music_Scenes_13");
        }
        else
        {
            AudioBuilder.Instance.BuildBg(ConfigManager.scenelManager.dic[roomType].scene_music);
        }

        Singleton<MapBuilder>.Instance.Build(p_mapId);
        ViewLoading.Instance.SetProgress(80);
    }

    /// <summary>
    /// 当前地图与目标地图发生不一致，拆除当前地图，创建目标地图
    /// 什么情况下会发生不一致？大厅预加载还没完毕，服务器通知进入房间
    /// </summary>
    /// <param name="p_roomType"></param>
    public void RefreshMap(int p_roomType)
    {
        Debug.Log("刷新房间地图：" + p_roomType);
        if (roomType == p_roomType) return;
        roomType = p_roomType;
        Singleton<MapBuilder>.Instance.Build(ConfigManager.scenelManager.dic[p_roomType].scene_map);
    }

    //游戏模式每轮结束后前清理
    void ClearRoomState()
    {
         // Writing undefinition also clears mainPlayerState_gameingRecord. The wait state that
         // PlayersWait sets next is not recorded, so the record stays cleared.
         mainPlayerState = enInGamePlayerState.undefinition;
        hadItem = null;
        slotsMachineRefreshTimes = 0;
        selectModelTimes = 0;
        teamSlotsMachineShow = false;
        teamScore.ClearScore();

        if (boss)
        {
            boss.Clear();
            boss = null;
        }
        PlayersWait();
        // Only the hider count is zeroed, and directly on the field, so numberOfHiderListener does
        // not fire and the finder count keeps its value.
        _numberOfHider = 0;
        bursting = false;
        if(_allItems != null)
        {
            var _allitems = new System.Collections.Generic.List<int>(_allItems.Keys);
            for (int i = 0; i < _allitems.Count; i++)
            {
                _allItems[_allitems[i]].Clear();
            }
            _allItems.Clear();
        }

        // The result panel stays open when the room is already in the result state, so the panel
        // made there survives the cleanup that follows it.
        if (viewResult && roomState != enRoomState.result) viewResult.OnClosePanel(0);
        if (viewRevive) viewRevive.OnClosePanel(0);
        if (viewSlotsMachine) viewSlotsMachine.OnClosePanel(0);
        AudioBuilder.Instance.SetBgPitch(1);
    }

    /// <summary>
    /// Replays any players cached before the first state, then makes sure the timer panel exists,
    /// sets roomState and runs the phase logic. In Hunter_Battle, behaviour sending is banned after
    /// every state, except when the result branch returns early.
    /// </summary>
    public void SetRoomState(enRoomState p_state)
    {
        if (beforePlayersCache != null)
        {
            for (int i = 0; i < beforePlayersCache.Count; i++)
            {
                Debug.Log("生成已存在玩家：" + beforePlayersCache[i].uid+"_::m:"+LoginManager.Uid);
                PlayerEnter(new PlayerInitDat(beforePlayersCache[i].uid, beforePlayersCache[i].uname, beforePlayersCache[i].lv,beforePlayersCache[i].namecolor));
                if (beforePlayersCache[i].state != enInGamePlayerState.wait)
                {
                    // Entering hide, finders are held back in playersActCache so the find phase
                    // can apply them later; every other non-waiting player's act is queued now.
                    if (p_state == enRoomState.hide && beforePlayersCache[i].state == enInGamePlayerState.find)
                    {

                        Instance.playersActCache.Add(beforePlayersCache[i]);

                    }
                    else
                    {
                        
                        PlayerAct(new PlayerActDat(beforePlayersCache[i]));
                    }
                }
            }
            beforePlayersCache = null;
        }
        if (!viewTime)
        {
            viewTime = BasePanelManager.CreatePanel<ViewGameingTime>("timeview");
        }
        roomState = p_state;
        Debug.Log("RoomState:" + p_state);
        switch (p_state)
        {
            // Wait bans behaviour sending and resets the round; ready re-enables it, resets the
            // round and clears the last-win flag.
            case enRoomState.wait:
                Singleton<BehaviorSend>.Instance.ban = true;
                ClearRoomState();
                RoomPrompt.Instance.AddPrompt(0, "tip_31", ConfigManager.wordStock.GetString("tip_31"));
                break;
            case enRoomState.ready:
                Singleton<BehaviorSend>.Instance.ban = false;
                ClearRoomState();
                gameWin_last = false;
                if(RoomDatRecorder.Instance.gameModel == GameModel.Boss)
                {
                    RoomPrompt.Instance.AddPrompt(0, "tip_15", ConfigManager.wordStock.GetString("tip_42"));
                }
                else if (RoomDatRecorder.Instance.gameModel == GameModel.Team)
                {
                    RoomPrompt.Instance.AddPrompt(0, "tip_15", ConfigManager.wordStock.GetString("tip_50"));
                }
                else {
                    RoomPrompt.Instance.AddPrompt(0, "tip_15", ConfigManager.wordStock.GetString("tip_15"));
                }
                
                break;
            case enRoomState.hide:
                // Cached roles are applied only to players already spawned. Players just queued
                // through PlayerEnter are not in the pool yet.
                for (int i = 0; i < playersActCache.Count; i++)
                {
                    if (_playersPool.ContainsKey(playersActCache[i].uid))
                    {
                        _playersPool[playersActCache[i].uid].actState = playersActCache[i].state;
                        _playersPool[playersActCache[i].uid].teamId = playersActCache[i].teamid;
                        _playersPool[playersActCache[i].uid].HpChange(1, false);
                    }
                }
                    
                    // Only hiders' acts are queued in this phase; finders' acts wait for the find
                    // state.
                    for (int i = 0; i < playersActCache.Count; i++)
                {
                    if (playersActCache[i].state == enInGamePlayerState.hide)
                    {
                        PlayerAct(new PlayerActDat(playersActCache[i]));
                    }

                    if (playersActCache[i].uid == LoginManager.Uid)
                    {
                        BasePanelManager.CreatePanel<ViewCampPrompt>("ViewCampPrompt").Set(0);
                        if (playersActCache[i].state == enInGamePlayerState.find)
                        {
                            // Marks that the main player is a finder in this phase;
                            // ShowSlotsMachine reads this mark and skips the slots machine in Team
                            // mode while it is set.
                            teamSlotsMachineShow = true;
                            _camera.IgnoreHider(playersActCache[i].teamid);
                            _camera.IgnoreHiderName(playersActCache[i].teamid);
                            if (RoomDatRecorder.Instance.gameModel == GameModel.Team)
                            {
                                if (playersActCache[i].teamid == 0)
                                {
                                    RoomPrompt.Instance.AddPrompt(0, "tip_17", ConfigManager.wordStock.GetString("tip_52"));
                                }else if (playersActCache[i].teamid == 1)
                                {
                                    RoomPrompt.Instance.AddPrompt(0, "tip_17", ConfigManager.wordStock.GetString("tip_54"));
                                }
                            }
                            else {
                                RoomPrompt.Instance.AddPrompt(0, "tip_17", ConfigManager.wordStock.GetString("tip_17"));
                            }

                            if (RoomDatRecorder.Instance.gameModel == GameModel.Chase)
                            {
                                RoomPrompt.Instance.AddPrompt(1, "tip_21", ConfigManager.wordStock.GetString("tip_35"));
                            }
                            else if (RoomDatRecorder.Instance.gameModel == GameModel.Boss)
                            {
                                RoomPrompt.Instance.AddPrompt(1, "tip_21", ConfigManager.wordStock.GetString("tip_43"));
                            }
                            else
                            {
                                RoomPrompt.Instance.AddPrompt(1, "tip_21", ConfigManager.wordStock.GetString("tip_21"));
                            }
                        }
                        else if(playersActCache[i].state == enInGamePlayerState.hide)
                        {
                            // A hiding main player sees their own team's hiders and names.
                            _camera.IgnoreHiderName(playersActCache[i].teamid);
                            _camera.IgnoreHider(playersActCache[i].teamid);
                            _camera.DisplayHider(playersActCache[i].teamid);
                            _camera.DisplayHiderName(playersActCache[i].teamid);
                            if(RoomDatRecorder.Instance.gameModel == GameModel.Team)
                            {
                                if (playersActCache[i].teamid == 0)
                                {
                                    RoomPrompt.Instance.AddPrompt(0, "tip_16", ConfigManager.wordStock.GetString("tip_51"));
                                }else if(playersActCache[i].teamid == 1)
                                {
                                    RoomPrompt.Instance.AddPrompt(0, "tip_16", ConfigManager.wordStock.GetString("tip_53"));
                                }
                            }else if(RoomDatRecorder.Instance.gameModel == GameModel.Zombie)
                            {
                                RoomPrompt.Instance.AddPrompt(0, "tip_16", ConfigManager.wordStock.GetString("tip_97"));
                            }
                            else
                            {
                                RoomPrompt.Instance.AddPrompt(0, "tip_16", ConfigManager.wordStock.GetString("tip_16"));
                            }
                            
                            if (RoomDatRecorder.Instance.gameModel == GameModel.Chase)
                            {
                                RoomPrompt.Instance.AddPrompt(1, "tip_20", ConfigManager.wordStock.GetString("tip_34"));
                            }else if(RoomDatRecorder.Instance.gameModel == GameModel.Zombie)
                            {
                                RoomPrompt.Instance.AddPrompt(1, "tip_20", ConfigManager.wordStock.GetString("tip_41"));
                            }
                            else
                            {
                                RoomPrompt.Instance.AddPrompt(1, "tip_20", ConfigManager.wordStock.GetString("tip_20"));
                            }
                        }
                        
                    }
                }
                break;
            case enRoomState.find:

                // The finders held back during hide are queued now.
                if (playersActCache != null)
                {
                    for (int i = 0; i < playersActCache.Count; i++)
                    {
                        if (playersActCache[i].state == enInGamePlayerState.find)
                        {
                            PlayerAct(new PlayerActDat(playersActCache[i]));
                        }
                    }
                }

                AudioBuilder.Instance.Build("Sound_ui_02", false);
                if(RoomDatRecorder.Instance.gameModel == GameModel.Zombie)
                {
                    
                }
                else if(RoomDatRecorder.Instance.gameModel == GameModel.Boss)
                {
                    RoomPrompt.Instance.AddPrompt(0, "tip_22", ConfigManager.wordStock.GetString("tip_44"));
                }
                else if (RoomDatRecorder.Instance.gameModel == GameModel.Team)
                {
                    RoomPrompt.Instance.AddPrompt(0, "tip_22", ConfigManager.wordStock.GetString("tip_55"));
                }
                else
                {
                    RoomPrompt.Instance.AddPrompt(0, "tip_22", ConfigManager.wordStock.GetString("tip_22"));
                }
                

                if (viewSlotsMachine != null)
                {
                    viewSlotsMachine.DefalutSelect();
                }

                var players = new System.Collections.Generic.List<long>(_playersPool.Keys);
                // Every player moves to layer 0; the loop bound uses the pool count, which equals
                // the copied key count.
                for (int i = 0; i < _playersPool.Count; i++)
                {
                    _playersPool[players[i]].gameObject.layer = 0;
                }
                break;
            // Closes the slots machine, bans behaviour sending, resets the pitch and sets
            // gameWin_last from gameResult and the recorded role. In Team mode the scores decide
            // the prompt and gameWin_last stays false.
            case enRoomState.over:
                if (viewSlotsMachine) viewSlotsMachine.OnClosePanel(0);

                gameWin_last = false;

                Singleton<BehaviorSend>.Instance.ban = true;
                AudioBuilder.Instance.SetBgPitch(1);

                if (RoomDatRecorder.Instance.gameModel == GameModel.Team)
                {
                    if (teamScore.GetScore(0)>teamScore.GetScore(1))
                    {
                        RoomPrompt.Instance.AddPrompt(0, "tip_26", ConfigManager.wordStock.GetString("tip_56"));
                    }else if (teamScore.GetScore(0) < teamScore.GetScore(1))
                    {
                        RoomPrompt.Instance.AddPrompt(0, "tip_26", ConfigManager.wordStock.GetString("tip_57"));
                    }
                    else if (teamScore.GetScore(0) == teamScore.GetScore(1))
                    {
                        RoomPrompt.Instance.AddPrompt(0, "tip_26", ConfigManager.wordStock.GetString("tip_61"));
                    }
                        
                }
                else
                {
                    if (gameResult == 0)
                    {
                        if(RoomDatRecorder.Instance.gameModel == GameModel.Zombie)
                        {
                            RoomPrompt.Instance.AddPrompt(0, "tip_26", ConfigManager.wordStock.GetString("tip_98"));
                        }
                        else if(RoomDatRecorder.Instance.gameModel == GameModel.Boss)
                        {
                            RoomPrompt.Instance.AddPrompt(0, "tip_26", ConfigManager.wordStock.GetString("tip_48"));
                        }else
                        {
                            RoomPrompt.Instance.AddPrompt(0, "tip_26", ConfigManager.wordStock.GetString("tip_26"));
                        }
                        
                        
                        if (mainPlayerState_gameingRecord == enInGamePlayerState.hide)
                        {
                            gameWin_last = true;
                        }
                    }
                    else
                    {
                        if (RoomDatRecorder.Instance.gameModel == GameModel.Zombie)
                        {
                            RoomPrompt.Instance.AddPrompt(0, "tip_25", ConfigManager.wordStock.GetString("tip_40"));
                        }
                        else if (RoomDatRecorder.Instance.gameModel == GameModel.Boss)
                        {
                            RoomPrompt.Instance.AddPrompt(0, "tip_25", ConfigManager.wordStock.GetString("tip_49"));
                            
                        }
                        else
                        {
                            RoomPrompt.Instance.AddPrompt(0, "tip_25", ConfigManager.wordStock.GetString("tip_25"));
                        }
                        if (mainPlayerState_gameingRecord == enInGamePlayerState.find)
                        {
                            gameWin_last = true;
                        }
                    }
                }
                if(RoomDatRecorder.Instance.gameModel == GameModel.Boss)
                {
                    // CampPrompt is scheduled through InvokeFunc with 4 in Boss mode and 1
                    // otherwise.
                    InvokeFunc(CampPrompt, 4);
                }
                else
                {
                    InvokeFunc(CampPrompt, 1);
                }
                break;
            case enRoomState.result:
                // Group rooms return at once, which also skips the Hunter_Battle ban after the
                // switch.
                if (RoomDatRecorder.Instance.groupsRoom)
                {
                    return;
                }
                
                if (_arenaPrompt != null)
                {
                    _arenaPrompt.OnClosePanel(0);
                }
                // A player with no recorded role is treated as an onlooker: they get only a
                // prompt, and the method returns before any result panel.
                if (mainPlayerState_gameingRecord == enInGamePlayerState.undefinition)
                {
                    //旁观玩家不发奖励、战绩、结算提示
                    Debug.Log("旁观者，跳过结算界面");
                    RoomPrompt.Instance.AddPrompt(0, "tip_99", ConfigManager.wordStock.GetString("tip_99"));
                    return;
                }
                if (viewSlotsMachine) viewSlotsMachine.OnClosePanel(0);
                // A recorded finder wins when gameResult is not 0, and a recorded hider wins when
                // it is 0; any other recorded state counts as no win.
                bool __havePrice = false;
                if (mainPlayerState_gameingRecord == enInGamePlayerState.find)
                {
                    if (gameResult == 0)
                    {
                        __havePrice = false;
                    }
                    else
                    {
                        __havePrice = true;
                    }
                }
                else if (mainPlayerState_gameingRecord == enInGamePlayerState.hide)
                {
                    if (gameResult == 0)
                    {
                        __havePrice = true;
                    }
                    else
                    {
                        __havePrice = false;
                    }
                }

                switch (RoomDatRecorder.Instance.gameModel)
                {
                    case GameModel.Team:
                        // Team mode always shows the team settle panel with -1, whatever the win
                        // flag.
                        viewResult = BasePanelManager.CreatePanel<ViewSettle_Team>("UIsETTLE_TEAM");
                        viewResult.GetComponent<ViewSettle_Team>().SetResult(-1);
                        break;
                    default:
                        if (__havePrice)
                        {
                            AudioBuilder.Instance.Build("Sound_ui_03", false);
                            viewResult = BasePanelManager.CreatePanel<ViewResult>("UIWIN");
                            viewResult.GetComponent<ViewResult>().SetResult(1);
                        }
                        else
                        {
                            AudioBuilder.Instance.Build("Sound_ui_04", false);
                            viewResult = BasePanelManager.CreatePanel<ViewResult>("UILOSS");
                            viewResult.GetComponent<ViewResult>().SetResult(0);
                        }
                        break;
                }

                // Arena rounds skip the reset here. In other modes the reset keeps the new result
                // panel open, because roomState is already result.
                if (RoomDatRecorder.Instance.gameModel != GameModel.Arena)//竞技场跳过战绩
                {
                    ClearRoomState();
                }
                
                break;
        }
        if (RoomDatRecorder.Instance.gameModel == GameModel.Hunter_Battle)
        {
            Singleton<BehaviorSend>.Instance.ban = true;
        }
    }

    /// <summary>
    /// Returns on a Team draw. Otherwise it shows the camp result and, for an Arena participant,
    /// schedules ArenaPrompt with 2.
    /// </summary>
    void CampPrompt()
    {
        if (RoomDatRecorder.Instance.gameModel == GameModel.Team && teamScore.GetScore(0) == teamScore.GetScore(1)) return;
        BasePanelManager.CreatePanel<ViewCampPrompt>("ViewCampPrompt").Set(1);
        if (RoomDatRecorder.Instance.gameModel == GameModel.Arena && mainPlayerState_gameingRecord != enInGamePlayerState.undefinition)
        {
            InvokeFunc(ArenaPrompt, 2);
        }
    }

    void ArenaPrompt()
    {
        _arenaPrompt=BasePanelManager.CreatePanel<ViewArenaPrompt>("ViewArenaPrompt");
    }

    /// <summary>
    /// Requires gamePlayer. It closes the previous game panel and sets loading to 100, then opens
    /// the panel and control state for the new role. For a state other than wait, find or hide, no
    /// new panel is opened and viewOfGameUI still refers to the closed one.
    /// </summary>
    public void SetMainPlayerState(enInGamePlayerState p_state)
    {
        mainPlayerState = p_state;
        gamePlayer.actState = p_state;
        if(RoomDatRecorder.Instance.gameModel == GameModel.Zombie)
        {
            // Zombie mode shows a role prompt each time the main player becomes a hider or a
            // finder.
            if (gamePlayer.actState == enInGamePlayerState.hide) { RoomPrompt.Instance.AddPrompt(0, "tip_22", ConfigManager.wordStock.GetString("tip_36")); }
            if (gamePlayer.actState == enInGamePlayerState.find) { RoomPrompt.Instance.AddPrompt(0, "tip_22", ConfigManager.wordStock.GetString("tip_39")); }
        }
        
        if (viewOfGameUI != null) viewOfGameUI.OnClosePanel(0);
        if (ViewLoading.Instance) ViewLoading.Instance.SetProgress(100);
        switch (p_state)
        {
            case enInGamePlayerState.wait:
                viewOfGameUI = BasePanelManager.CreatePanel<ViewGameingOnlooker>("GamingOnlooker");
                gamePlayer.CutState(new LookOnState());
                break;
            case enInGamePlayerState.find:
                viewOfGameUI = BasePanelManager.CreatePanel<ViewGameingFinder>("GamingFinder");
                gamePlayer.CutState(new SeekState());
                break;
            case enInGamePlayerState.hide:
                viewOfGameUI = BasePanelManager.CreatePanel<ViewGameingHider>("GamingHider");
                ShowSlotsMachine();
                gamePlayer.CutState(new HideState());
                break;
        }
    }

    public ViewGameing viewOfGameUI { get; private set; }

    ViewSlotsMachine viewSlotsMachine { get; set; }

    public BasePanelManager viewResult { get; set; }

    /// <summary>
    /// 组队不创建
    /// </summary>
    void ShowSlotsMachine()
    {
        if((RoomDatRecorder.Instance.gameModel == GameModel.Team && !Instance.teamSlotsMachineShow) || (RoomDatRecorder.Instance.gameModel != GameModel.Team))
        {
            viewSlotsMachine = BasePanelManager.CreatePanel<ViewSlotsMachine>("slotsmachine");
        }
        
    }

    /// <summary>
    /// Sets only the remote player's state and control; unlike the main player, no panels change.
    /// </summary>
    void SetRemotePlayerState(GamePlayer p_player, enInGamePlayerState p_state)
    {
        p_player.actState = p_state;
        switch (p_state)
        {
            case enInGamePlayerState.wait:
                p_player.CutState(new RemoteDefultState());
                break;
            case enInGamePlayerState.find:
                p_player.CutState(new RemoteSeekState());
                break;
            case enInGamePlayerState.hide:
                p_player.CutState(new RemoteHideState());
                break;
        }
    }

    public static RoomManager Instance
    {
        get { return instance; }
    }

    /// <summary>
    /// instance is assigned before Begin, so Begin and anything it triggers can already reach
    /// Instance.
    /// </summary>
    void Awake()
    {
        instance = this;
        Begin();
    }
}
