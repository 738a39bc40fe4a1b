/*
 * Builds and drives one in-room player: a character that is either a hider disguised as a scene
 * prop or a seeker with a role model and attack stats. Create adds the component and Init builds a
 * camera rig and identity, then SetAct swaps the visual model and reloads speed, health and attack
 * values from config tables for the chosen state. Per-frame updates and commands go to the current
 * CharacterState, which CutState replaces with an exit-then-enter handshake. HpChange and Death
 * run hit feedback and teardown, using timed callbacks for the flash, bounce and delayed model
 * removal.
 */
using UnityEngine;
using System.Collections;
using System.Text;
using FairyGUI;
public class GamePlayer : MonoBehaviourBase {
    private GameObject _model;
    public Transform mTransform { get; private set; }
    public Transform mCamera { get; private set; }
    /// <summary>
    /// For the local player, assigning a model also points the room camera at it and forces unlit
    /// shaders. A non-null value is then required, since value.transform is read. Init sets uid
    /// before any model is assigned, so the comparison is meaningful.
    /// </summary>
    public GameObject model {
        get {
            return _model;
        }
        protected set {
            _model = value;
            if (this.uid == LoginManager.Uid)
            {
                RoomManager.Instance.cameraC.SetTarget(value.transform);
                CutShader(1);
            }
        }
    }
    public Animation atkAnimation { get; private set; }
    public ItemUser itemUse { get; protected set; }

    private CharacterState _state;
    public CharacterState movementState { get { return _state; } }
    public ViewGameHead _headBar { get; private set; }
    public long uid { get; private set; }
    private int _teamId;
    /// <summary>
    /// Every assignment fires the room team listener, even when the value is unchanged.
    /// </summary>
    public int teamId { get { return _teamId; } set {
            _teamId = value;
            if(RoomManager.teamListerner!=null)
            RoomManager.teamListerner.SendEvent();
        }
    }
    public int lv { get; private set; }
    public string uname { get; set; }
    public int nameColor { get; private set; }
    public int selectItemId { get; private set; }
    public enInGamePlayerState actState_record { get; private set; }
    public enInGamePlayerState _actState;
    public enInGamePlayerState actState
    {
        get
        {
            return _actState;
        }
        // Zero is never copied into actState_record, so it keeps the last non-zero state after
        // actState is cleared.
        set
        {
            _actState = value;
            if(value!=0)
            actState_record = value;
        }
    }
    public float moveSpeed { get; private set; }
    public float gravity { get; private set; }
    public float jumpSpeed { get; private set; }
    /// <summary>
    /// For example, a camera rotate setting of 2 gives a rotation speed of 7.
    /// </summary>
    public float rotateSpeed { get { return 5+GameDataManager.gameData.setDat.cameraRotateSpeed; } }
    public float cameraMoveSpeed { get { return 6; } }
    public float cameraHeightSpeed { get { return 1 + GameDataManager.gameData.setDat.cameraMoveSpeed; } }
    public int maxHp { get; private set; }
    private int _hp;
    public int hp
    {
        get
        {
            return _hp;
        }
        // Every assignment fires hpChangeListener, including the reset to 0 in Init and Death.
        private set
        {
            _hp = value;
            hpChangeListener.SendEvent();
        }
    }

    public int atk { get; private set; }
    public int atkDistance { get; private set; }
    public float atkInterval { get; private set; }

    public FreeEventListener hpChangeListener = new FreeEventListener();

    #region Behaviour
    /// <summary>
    /// Both per-frame hooks do nothing until a state has been set through CutState.
    /// </summary>
    void Update() {
        if (_state != null)
            _state.OnUpdate();
    }
    void LateUpdate() {
        if (_state != null)
            _state.OnLateUpdate();
    }
    public FreeEventListener _invokeCallback = new FreeEventListener();
    /// <summary>
    /// A pending timer is cancelled so that only one callback time is live. Actions from earlier
    /// calls whose timer was cancelled stay in the listener and fire with the new one, because the
    /// list is cleared only after it fires.
    /// </summary>
    public void InvokeListener(System.Action p_action,float p_time)
    {

        if (IsInvokingFunc(InvokeListenerCallback))
        {
            CancelInvokeFunc(InvokeListenerCallback);
        }
        _invokeCallback.AddListener(p_action, false);
        Invoke("InvokeListenerCallback", p_time);
    }
    void InvokeListenerCallback()
    {
        
        if (_invokeCallback != null)
        {
            
            _invokeCallback.SendEvent();
        }
        _invokeCallback.Clear();
    }

    /// <summary>
    /// The camera transform sits under an extra parent, and both have zeroed local offsets, so the
    /// rig starts at the player's origin with its facing. SetTransform runs after mTransform is
    /// cached, because it writes to it.
    /// </summary>
    public void Init(PlayerInitDat p_dat) {
        mTransform = this.transform;      
        Transform cameraTParent = new GameObject().transform;
        cameraTParent.parent = mTransform;
        cameraTParent.localPosition = Vector3.zero;
        cameraTParent.localRotation = Quaternion.identity;
        mCamera = new GameObject().transform;
        mCamera.parent =cameraTParent;
        mCamera.localPosition = Vector3.zero;
        mCamera.localRotation = Quaternion.identity;
        itemUse = this.gameObject.AddComponent<ItemUser>();
        SetTransform();
        this.uid = p_dat.uid;
        this.uname =p_dat.uname;
        this.lv = p_dat.lv;
        this.nameColor = p_dat.nameColor;     
        moveSpeed = 3;
        gravity = 3f;
        jumpSpeed = 1.65f;
        maxHp = 0;
        hp = 0;
        mTransform.name ="[UID]:"+ uid;
    }

    /// <summary>
    /// Init must run before anything else uses the player, since mTransform, mCamera and itemUse
    /// are null until then.
    /// </summary>
    public static GamePlayer Create(PlayerInitDat p_dat) {
        GamePlayer player = new GameObject().AddComponent<GamePlayer>();
        player.Init(p_dat);
        return player;
    }

    /// <summary>
    /// The current state picks the next state from the command. A null result keeps the current
    /// state, because CutState ignores null.
    /// </summary>
    public CharacterState CommandInput(CommandType p_type)
    {
        CharacterState state = _state.CommandInput(p_type);
        CutState(state);
        return _state;
    }

    /// <summary>
    /// The old state exits before the new one enters. Movement and rotation are then zeroed so that
    /// no input carries over from the previous state.
    /// </summary>
    public void CutState(CharacterState p_state) {
        if (p_state != null)
        {
            Debug.Log("切换状态："+p_state.ToString());
            if (_state != null)
                _state.Exit(this);
            _state = p_state;
            _state.Enter(this);
            _state.Move(Vector3.zero, false);
            _state.Rotate(Vector3.zero, false);
        }
    }

    //扣血
    public void HpChange(int p_hp, bool p_server = false) {
     
        if (p_hp < hp)
        {
            Singleton<EffectBuider>.Instance.Play(false, EffectType.hurt_hider, mTransform, null);
            HurtAnimation();
            if(p_server && actState== enInGamePlayerState.hide)
            {
                //BS:潜伏玩家被击中血量减少(游戏内)（B538）
                AudioBuilder.Instance.Build("Sound_ui_06", false);
            }
        }
        hp = p_hp;
    }
    //死亡
    public void Death()
    {
        if(RoomDatRecorder.Instance.gameModel == GameModel.Team)
            return;
        maxHp = 0;
        hp = 0;
        if (_headBar)
            _headBar.Clear();
        if (actState == enInGamePlayerState.find)
        {
            InvokeFunc(DesModel, 3f);
                _model.gameObject.SetActive(true);
                //播放摄像头动画               
                mCamera.position = _model.transform.position + new Vector3(0, 2, 0);
                mCamera.LookAt(_model.transform);
        }
        else if (actState == enInGamePlayerState.hide)
        {
            if (model != null)
                Destroy(model);
            if (atkAnimation != null)
                Destroy(atkAnimation.gameObject);
            InvokeFunc(DesModel, 4f);
        }
         if (_state != null)
            _state.Death();
        Singleton<EffectBuider>.Instance.Play(false, EffectType.hiderDeath, mTransform, null);
        CutState(new CharacterState());
        RoomManager.playerDeathListener.SendEvent();
        // Only the local player's deaths count toward the room's model-selection counter.
        if (LoginManager.Uid == uid)
            RoomManager.Instance.selectModelTimes++;

    }



    /// <summary>
    /// Seekers show no hurt feedback in Zombie mode. Shaders are looked up once and cached on first
    /// use.
    /// </summary>
    void HurtAnimation()
    {
        if(actState == enInGamePlayerState.find&& RoomDatRecorder.Instance.gameModel==GameModel.Zombie)
        {
            //僵尸模式 不显示
            return;
        }
        if (_unlitShader == null)
            _unlitShader = Shader.Find("Unlit/Texture");
        if (_toonShader == null)
            _toonShader = Shader.Find("Toon/Basic");

        if (_actState == enInGamePlayerState.hide)
        {
            // A hit that lands while the bounce is still scheduled to end only pushes the end back
            // 1 second without starting a new punch. Repeated hits therefore extend one bounce
            // instead of stacking tweens.
            if (IsInvokingFunc(HurtAnimationEnd_Pos))
            {
                CancelInvokeFunc(HurtAnimationEnd_Pos);
            }
            else
            {
                Hashtable args = new Hashtable();
                args.Add("y", 0.5f);
                args.Add("space", Space.World);
                args.Add("speed", 60.0f);
                args.Add("loopType", iTween.LoopType.pingPong);
                if (model)
                    iTween.PunchPosition(model, args);
            }
            InvokeFunc(HurtAnimationEnd_Pos, 1);

        }
        // The red flash works the same way. Only the first hit swaps shaders and starts the colour
        // tween, and later hits within 1.5 seconds just delay HurtAnimationEnd_Color.
        if (IsInvokingFunc(HurtAnimationEnd_Color))
        {
            CancelInvokeFunc(HurtAnimationEnd_Color);
        }
        else
        {
            if (model)
            {
                Renderer[] renders = model.GetComponentsInChildren<Renderer>();
                for (int i = 0; i < renders.Length; i++)
                {
                    // Renderers that carry a ParticleSystem keep their own material, so effects
                    // attached to the model are not tinted.
                    if (renders[i].transform.transform.GetComponent<ParticleSystem>()==null)
                    {
                        renders[i].material.shader = _toonShader;
                        iTween.ColorTo(renders[i].gameObject, iTween.Hash("color", Color.red, "looptype", iTween.LoopType.pingPong, "time", 0.3f));
                    }
                }
            }
        }
        InvokeFunc(HurtAnimationEnd_Color, 1.5f);
    }
    void HurtAnimationEnd_Pos()
    {
        if (actState == enInGamePlayerState.find && RoomDatRecorder.Instance.gameModel == GameModel.Zombie)
        {
            //僵尸模式 不显示
            return;
        }
        if (_model)
            iTween.Stop(_model);
    }
    void HurtAnimationEnd_Color()
    {
        // Undoes the red flash by putting non-particle renderers back on the unlit shader and
        // stopping their colour tweens. Like the start, it is skipped for Zombie-mode seekers.
        if (actState == enInGamePlayerState.find && RoomDatRecorder.Instance.gameModel == GameModel.Zombie)
        {
            //僵尸模式 不显示
            return;
        }
        if (model == null)
            return;
        Renderer[] renders = model.GetComponentsInChildren<Renderer>();
        for (int i = 0; i < renders.Length; i++)
        {
            if (renders[i].transform.transform.GetComponent<ParticleSystem>() == null)
            {
                renders[i].material.shader = _unlitShader;
                iTween.Stop(renders[i].gameObject);
            }
        }
    }

    /// <summary>
    /// Called on a delay from Death. Only maxHp is reset here, since Death already zeroed hp. For
    /// the local player the camera loses its target and the main player state returns to wait.
    /// </summary>
    public void DesModel()
    {
        maxHp = 0;
        if (model != null)
            Destroy(model);
        if (atkAnimation != null)
            Destroy(atkAnimation.gameObject);
        if (LoginManager.Uid == uid)
        {
            RoomManager.Instance.cameraC.SetTarget(null);
            RoomManager.Instance.SetMainPlayerState(enInGamePlayerState.wait);
        }
    }

    /// <summary>
    /// The type parameter is not read. Every non-particle renderer under the model is set to the
    /// unlit texture shader.
    /// </summary>
    void CutShader(int p_type = 1) {
        Renderer[] renders = model.GetComponentsInChildren<Renderer>();
        for (int i = 0; i < renders.Length; i++)
        {
            if (renders[i].transform.transform.GetComponent<ParticleSystem>() == null)
                renders[i].material.shader = Shader.Find("Unlit/Texture");
        }
    }
    private Shader _unlitShader;
    private Shader _toonShader;

    private ParticleSystem _burstParticle;
    /// <summary>
    /// The returned particle is kept so that BurstEnd can stop that same instance.
    /// </summary>
    public void Burst() {
        _burstParticle = Singleton<EffectBuider>.Instance.Play(false, EffectType.burst, mTransform, mTransform);
    }
    public void BurstEnd() {
        Singleton<EffectBuider>.Instance.Stop(_burstParticle);
    }
    #endregion
    #region 方法
    /// <summary>
    /// Places the player at the room type's configured viewing spot and clears any existing head
    /// bar.
    /// </summary>
    public void SetTransform() {
        mTransform.position= ConfigManager.scenelManager.GetOnLookPos(RoomManager.Instance.roomType);
        mTransform.eulerAngles = ConfigManager.scenelManager.GetOnLookRotation(RoomManager.Instance.roomType);
        if(_headBar)
            _headBar.Clear();
    }
    /// <summary>
    /// 设置玩家表现
    /// </summary>
    public void SetAct(PlayerActDat p_dat ,bool p_frist = true) {
        Debug.Log("SetAct:" + p_dat.state + "item:"+ p_dat.selectItem + "role:"+ p_dat.selrole);
        if (_headBar == null)
            p_frist = true;
        if (model != null)
            DestroyImmediate(model);
        if (atkAnimation != null)
            DestroyImmediate(atkAnimation.gameObject);
        selectItemId = p_dat.selectItem;
        // A team of -99 leaves the current team unchanged, so the team listener does not fire.
        if (p_dat.team != -99)
            teamId = p_dat.team;
        Vector3 bounds_size;
        Vector3 bounds_center;
        if (p_dat.state == enInGamePlayerState.hide)
        {
            // Hider stats come from the prop's config row, with hide_mass used as the jump speed.
            // The prefab path is Prefabs/{scene_id}/{hide_model}.
            hide_item data = ConfigManager.hideItemManager.GetItemById(p_dat.selectItem);
            moveSpeed = data.hide_speed;
            maxHp = data.hide_hp;
            hp = data.hide_hp;
            jumpSpeed = data.hide_mass;
            model = Instantiate(Resources.Load("Prefabs/" + data.scene_id+"/" + data.hide_model)) as GameObject;

            model.transform.parent = mTransform;
            model.transform.localPosition = Vector3.zero;
            model.transform.localRotation = Quaternion.Euler(0f, 180f, 0);
            Transform[] ts = model.GetComponentsInChildren<Transform>();
            // Team 0 props go on layer 16, team 1 on layer 17, and any other team on layer 9. The
            // root object is moved to layer 20.
            int layer = 9;
            if (teamId == 0)
                layer = 16;
            else if (teamId == 1)
                layer = 17;
            for (int i = 0; i < ts.Length; i++)
            {
                ts[i].gameObject.layer = layer;
            }

            // Bounds are taken from the first MeshFilter's local mesh bounds. Their height later
            // sizes the head bar.
            MeshFilter mf = model.GetComponentInChildren<MeshFilter>();             
            bounds_size = mf.mesh.bounds.size;
            bounds_center = mf.mesh.bounds.center;
            this.gameObject.layer = 20;
        }
        else
        {
            Debug.Log("p_dat.selrole<<" + p_dat.selrole);
            // Seeker stats come from the role table keyed by selrole. The attack interval is the
            // reciprocal of the configured rate.
            seek_list seek_Data = ConfigManager.seek_listManager.dic[p_dat.selrole];
            jumpSpeed = seek_Data.seek_mass;
            moveSpeed = seek_Data.seek_speed; 
            maxHp = seek_Data.seek_hp;
            hp = seek_Data.seek_hp;
            atk = seek_Data.seek_damage;
            atkDistance = seek_Data.seek_range;
            atkInterval = 1 / seek_Data.seek_rate;
            model = Instantiate(Resources.Load("Person/" + seek_Data.seek_model)) as GameObject;
            mTransform.gameObject.layer = 2;
            model.transform.parent = mTransform;
            model.transform.localPosition = new Vector3(0f, 0f, 0);
            model.transform.localRotation = Quaternion.identity;
            // Seeker bounds come from the skinned renderer's world-space bounds, not mesh-local
            // bounds as for hiders.
            SkinnedMeshRenderer skin = model.GetComponentInChildren<SkinnedMeshRenderer>();
            bounds_size = skin.bounds.size;
            bounds_center = skin.bounds.center;
            // Only the local player gets the first-person attack animation, loaded from the model
            // path with an "a" suffix and kept inactive until used.
            if (p_dat.uid == LoginManager.Uid)
            {
                atkAnimation = (Instantiate(Resources.Load("Person/" + seek_Data.seek_model + "a")) as GameObject).GetComponent<Animation>();
                atkAnimation.transform.parent = mTransform;
                atkAnimation.transform.localPosition = Vector3.zero;
                atkAnimation.transform.localRotation = Quaternion.identity;
                atkAnimation.gameObject.SetActive(false);
            }
              
            // In Zombie mode the seeker skin is switched to the toon shader and pulsed green on a
            // 1-second ping-pong. The texture stays null, so the SetTexture call is skipped.
            if(RoomDatRecorder.Instance.gameModel == GameModel.Zombie)
            {
                Texture text =null;
                skin.material.shader =  Shader.Find("Toon/Basic");
                if (text != null)
                    skin.material.SetTexture("_MainTex", text);
                iTween.ColorTo(skin.gameObject, iTween.Hash("color", Color.green, "looptype", iTween.LoopType.pingPong, "time", 1));
                //BS:僵尸模式（展示）（B518）
                AudioBuilder.Instance.Build("Sound_ui_18", false);
            }
            else
            {
                // Reassigning runs the model setter again, which for the local player retargets
                // the camera and reapplies unlit shaders.
                model = model;
            }

        }
        // For example, a hiding player with uid 42 on team 1 gets a name like "Hide[UID]:42
        // [TEAM]:1 [MODEL]:..." followed by its user name.
        StringBuilder bf = new StringBuilder((p_dat.state == enInGamePlayerState.find ? "Find" : "Hide")
                                            + "[UID]:" + p_dat.uid+" [TEAM]:"+teamId+" [MODEL]:"+model.name+" [UNAME]:"+uname);
        mTransform.name = bf.ToString();
        // On first entry the head bar is created if missing, and the player is placed at the
        // server position lifted 0.1 units, keeping only the yaw. Later acts keep the current
        // transform and let the state refresh itself instead.
        if (p_frist)
        {
            if(_headBar == null)
                _headBar = BasePanelManager.CreatePanel<ViewGameHead>("heatBar",true);
            mTransform.position = p_dat.pos+new Vector3(0,0.1f,0);
            mTransform.rotation = Quaternion.Euler(0, p_dat.rotation.y, 0);
        }
        else
        {
            if (_state != null)
                _state.Refresh(this);
        }
        // Zombie-mode seekers are always moved to the server position, even when the act is not a
        // first entry.
        if (p_dat.state == enInGamePlayerState.find && RoomDatRecorder.Instance.gameModel == GameModel.Zombie)
        {
            mTransform.position = p_dat.pos + new Vector3(0, 0.1f, 0);
            mTransform.rotation = Quaternion.Euler(0, p_dat.rotation.y, 0);
        }
        _headBar.gameObject.SetActive(true);
        // The head bar follows the model's parent, which is this player's transform, and is offset
        // by the model's bounds height.
        _headBar.Init(p_dat, model.transform.parent, bounds_size.y, nameColor );
        // The morph effect plays on any model swap after the first, and on every act in Boss mode.
        // The first argument marks whether it is the local player's effect.
        if (!p_frist|| RoomDatRecorder.Instance.gameModel == GameModel.Boss)
        {
            //切换动画
            Singleton<EffectBuider>.Instance.Play(p_dat.uid ==LoginManager.Uid, EffectType.morph, mTransform.position, null);
        }
        if (p_dat.state == enInGamePlayerState.find)
        {
            Singleton<EffectBuider>.Instance.Play(false, EffectType.finderBorn, mTransform, mTransform);
            //BS:追踪角色（B522）
            AudioBuilder.Instance.Build("Sound_ui_22", false);
        }
        //boss模式 服务器做了隐藏状态
        if (p_dat.state == enInGamePlayerState.hide &&p_frist 
            && RoomDatRecorder.Instance.gameModel != GameModel.Free
            && RoomDatRecorder.Instance.gameModel != GameModel.Team
            && RoomDatRecorder.Instance.gameModel != GameModel.Boss
            && RoomDatRecorder.Instance.gameModel != GameModel.Teach
            && RoomManager.Instance.mainPlayerState_gameingRecord!= enInGamePlayerState.playerStateModuleEnd)
        {
            if (RoomDatRecorder.Instance.gameModel != GameModel.Chase || uid!= LoginManager.Uid)
            {
                model.SetActive(false);
                _headBar.gameObject.SetActive(false);
            }
        }
    }
   
    #endregion
}
