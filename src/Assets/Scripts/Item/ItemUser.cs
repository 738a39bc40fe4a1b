/*
 * Plays item effects on a player object and sends the local player's item use. SendUseItem is the
 * sending path: the bomb launches a simulated probe whose first non-player hit is sent; the gun
 * spawns a temporary trigger sphere, gathers hit players into _gunUsers and sends them 0.05 s
 * later; any other item is sent at once. UseItem runs ItemCalc, which plays each item's effects by
 * config id, and for the bomb it gathers _bombUsers and sends the settlement. Start must run
 * before SetGunPos or EnableGun, because it creates the gun model and effect.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

public class ItemUser : MonoBehaviour
{
    private Transform _transform = null;
    private GameObject _modeOfGun = null;
    private ParticleSystem _effectOfGun = null;
    private GameObject _atkRangeOfGun = null;
    private GameObject _mootBombObj = null; //模拟炸弹路径物体

    /// <summary>
    /// Uids caught by the bomb's trigger during its short settle window. The list is cleared before
    /// each window, and the Contains check keeps each uid once.
    /// </summary>
    private List<long> _bombUsers = new List<long>();
    /// <summary>
    /// Uids inside the gun's cone during the window opened by SendUseItem. The list is cleared at
    /// the start of each use.
    /// </summary>
    private List<long> _gunUsers = new List<long>();
    /// <summary>
    /// Vector3.zero means no angle has been set, and EnableGun then leaves the gun's pitch as it
    /// is.
    /// </summary>
    private Vector3 _angleOfPlayer = Vector3.zero;

    private void Start()
    {
        _transform = transform;
        // The gun and its effect are created without a parent, so OnDestroy destroys them
        // separately.
        _modeOfGun = Instantiate(Resources.Load("Prefabs/tools_gun")) as GameObject;
        _effectOfGun = (Instantiate(Resources.Load("Effect/effect/effect_30")) as GameObject).GetComponent<ParticleSystem>();

        _modeOfGun.gameObject.SetActive(false);
        _effectOfGun.Stop();
    }

    /// <summary>
    /// 设置枪的位置，枪的位置随视角变化
    /// </summary>
    public void SetGunPos(int p_p_cameraAngleState)
    {
        // Every call first parents the gun to the player at (0, 0.2, 0.3). Only for state 0 is it
        // moved under the player's camera at (0, 0.2, 0.5).
        _modeOfGun.transform.parent = _transform;
        _modeOfGun.transform.localPosition = new Vector3(0, 0.2f, 0.3f);

        if (p_p_cameraAngleState == 0)
        {
            _modeOfGun.transform.localPosition = new Vector3(0, 0.2f, 0.5f);
            _modeOfGun.transform.parent = _transform.GetComponent<GamePlayer>().mCamera;
        }

        // The local rotation is reset after reparenting so the gun points along its new parent's
        // forward.
        _modeOfGun.transform.localRotation = Quaternion.identity;
    }

    public void SetPlayerAngle(Vector3 p_angle)
    {
        _angleOfPlayer = p_angle;
    }

    private void OnDestroy()
    {
        if (_effectOfGun)
            Destroy(_effectOfGun.gameObject);
        if (_modeOfGun)
            Destroy(_modeOfGun);
    }

    #region 炸弹
    /// <summary>
    /// 炸弹道具碰触触发
    /// </summary>
    private void OnBombTriggerEnter(Collider other)
    {
        GamePlayer t_GP = other.GetComponentInParent<GamePlayer>();
        if (t_GP != null)
        {
            // In team mode, players on the local gamePlayer's team are skipped, so teammates are
            // never hit.
            if (RoomDatRecorder.Instance.gameModel == GameModel.Team && t_GP.teamId == RoomManager.Instance.gamePlayer.teamId) return;

            if (!_bombUsers.Contains(t_GP.uid))
                _bombUsers.Add(t_GP.uid);
        }
    }
    #endregion

    #region 枪
    /// <summary>
    /// 枪道具碰触触发
    /// </summary>
    private void OnGunTriggerEnter(Collider other)
    {
        GamePlayer t_GP = other.GetComponentInParent<GamePlayer>();
        if (t_GP != null)
        {
            if (RoomDatRecorder.Instance.gameModel == GameModel.Team && t_GP.teamId == RoomManager.Instance.gamePlayer.teamId) return;

            Vector3 t_distance = other.transform.position - _modeOfGun.transform.position;
            // Cone test: the target counts only if the angle between the gun's forward and the
            // direction to the target is at most half of tools_parameter1. For example, a value of
            // 60 accepts targets within 30° of the aim.
            if (Vector3.Angle(t_distance, _modeOfGun.transform.forward) <= ConfigManager.tools_itemManager.dic[3001009].tools_parameter1 / 2)
            {
                if (!_gunUsers.Contains(t_GP.uid))
                    _gunUsers.Add(t_GP.uid);
            }
        }
    }

    /// <summary>
    /// 显示枪的效果
    /// </summary>
    private void EnableGun()
    {
        // Restarting the one-second hide timer keeps the gun visible for one second after the
        // latest shot.
        if (IsInvoking("DisableGun")) CancelInvoke("DisableGun");
        Invoke("DisableGun", 1);

        if (!_modeOfGun.activeSelf)
        {
            _modeOfGun.SetActive(true);
        }
        // Only the pitch (x) is taken from the player's angle. The gun's current yaw and roll are
        // kept.
        if (_angleOfPlayer != Vector3.zero)
            _modeOfGun.transform.eulerAngles = new Vector3(_angleOfPlayer.x,
                                                           _modeOfGun.transform.eulerAngles.y, _modeOfGun.transform.eulerAngles.z);

        // Stopping running tweens and resetting the scale keeps shakes from stacking when the gun
        // fires again before a shake ends.
        iTween.Stop(_modeOfGun);
        _modeOfGun.transform.localScale = Vector3.one;
        iTween.ShakeScale(_modeOfGun, new Vector3(0.2f, 0.2f, 0.2f), 0.7f);

        _effectOfGun.transform.position = _modeOfGun.transform.position;
        _effectOfGun.transform.localRotation = _modeOfGun.transform.rotation;
        _effectOfGun.Play(true);

        AudioBuilder.Instance.Build("sound_ui_28");
    }

    /// <summary>
    /// 隐藏枪的效果
    /// </summary>
    private void DisableGun()
    {
        _modeOfGun.SetActive(false);
    }
    #endregion

    /// <summary>
    /// 使用道具(特效/响应)
    /// </summary>
    public void UseItem(InGameItem p_itemDat, long p_targetUid)
    {
        // ItemCalc runs for every player's item. Cases that change UI or movement stats check
        // p_itemDat.uid against LoginManager.Uid so that only the user's own client applies them.
        StartCoroutine(ItemCalc(p_itemDat, p_targetUid));
    }

    /// <summary>
    /// 道具协程
    /// </summary>
    private IEnumerator ItemCalc(InGameItem p_itemDat, long p_targetUid)
    {
        // The dictionary indexer throws for a confid that is not in the config, before any case
        // runs.
        tools_item t_item = ConfigManager.tools_itemManager.dic[p_itemDat.confid];
        switch (p_itemDat.confid)
        {
            //能量饮料
            case 3001001:
                if (p_itemDat.uid == LoginManager.Uid)
                    RoomManager.Instance.viewOfGameUI.ShowHiderPrompt(t_item.tools_validtime,
                                                                      RoomManager.Instance.PlayersPool()[p_targetUid].selectItemId);
                break;

            //雷达
            case 3001002:
                if (p_itemDat.uid == LoginManager.Uid)
                    RoomManager.Instance.gamePlayer.movementState.EnableArrowPrompt(
                        RoomManager.Instance.PlayersPool()[p_targetUid].mTransform, t_item.tools_validtime);
                break;

            //回满血
            case 3001003:
                AudioBuilder.Instance.Build("Sound_ui_15");
                ParticleSystem t_particle3 = Singleton<EffectBuider>.Instance.Play(false,
                                                                    EffectType.retHp, _transform, _transform);
                // The heal effect is stopped after a fixed two seconds, whatever the item's valid
                // time.
                yield return new WaitForSeconds(2);
                Singleton<EffectBuider>.Instance.Stop(t_particle3);
                break;

            //炸弹
            case 3001004:
                NGUIDebug.Log("炸弹道具使用位置::" + p_itemDat.pos);
                GameObject t_bombObj = Instantiate(Resources.Load("Prefabs/" + t_item.tools_icon),
                                                    _transform.position, Quaternion.identity) as GameObject;
                Vector3[] t_paths = new Vector3[3];
                t_paths[0] = _transform.position;
                float t_dis = Vector3.Distance(p_itemDat.pos, _transform.position);
                // The control point lies halfway toward the target and is raised by 0.3 ×
                // distance. For a target 10 units away, it is 5 units along and 3 up, which gives
                // an arc.
                t_paths[1] = _transform.position + new Vector3(0, 0.3f * t_dis, 0) + (p_itemDat.pos - _transform.position).normalized * t_dis * 0.5f;
                t_paths[2] = p_itemDat.pos;

                // The one-second tween matches the wait below, so the trigger is added only once
                // the bomb has landed.
                iTween.MoveTo(t_bombObj, iTween.Hash("path", t_paths, "time", 1, "easetype", iTween.EaseType.linear));

                yield return new WaitForSeconds(1);
                // The list is cleared before the trigger exists, so only players overlapping the
                // landing point are counted.
                _bombUsers.Clear();
                // The kinematic Rigidbody lets the trigger report overlaps without physics moving
                // the bomb.
                t_bombObj.AddComponent<Rigidbody>().isKinematic = true;
                SphereCollider t_col = t_bombObj.AddComponent<SphereCollider>();
                t_col.isTrigger = true;
                // tools_parameter1 sets the bomb's blast radius.
                t_col.radius = t_item.tools_parameter1;
                TriggerEventListener.Get(t_bombObj).mTriggerEnter = OnBombTriggerEnter;
                // The short wait gives the physics step time to raise trigger events before the
                // uid list is sent.
                yield return new WaitForSeconds(0.05f);
                Singleton<BehaviorSend>.Instance.BombSettle(p_itemDat.pos, _bombUsers);
                Destroy(t_bombObj);
                ParticleSystem t_particle4 = Singleton<EffectBuider>.Instance.Play(false,
                                                                    EffectType.bomb, p_itemDat.pos, null);

                AudioBuilder.Instance.Build("Sound_ui_09");
                yield return new WaitForSeconds(2);
                Singleton<EffectBuider>.Instance.Stop(t_particle4);
                break;

            //加速
            case 3001005:
                AudioBuilder.Instance.Build("Sound_ui_14");
                ParticleSystem t_particle2 = Singleton<EffectBuider>.Instance.Play(false,
                                                                    EffectType.accSpeed, _transform, _transform);
                // The speed bonus is added and later removed with the same tools_parameter1, and
                // only on the user's own client. The effect plays for everyone.
                if (p_itemDat.uid == LoginManager.Uid)
                    RoomManager.Instance.gamePlayer.movementState.SetMoveSpeedAD(t_item.tools_parameter1);
                yield return new WaitForSeconds(t_item.tools_validtime);
                if (p_itemDat.uid == LoginManager.Uid)
                    RoomManager.Instance.gamePlayer.movementState.SetMoveSpeedRE(t_item.tools_parameter1);
                Singleton<EffectBuider>.Instance.Stop(t_particle2);
                break;

            //隐身
            case 3001006:
                ParticleSystem t_particle6 = Singleton<EffectBuider>.Instance.Play(false,
                                                                    EffectType.hiderDeath, _transform, null);
                // Other clients hide this player's model completely, while the user sees their own
                // model at half transparency.
                if (p_itemDat.uid != LoginManager.Uid)
                {
                    _transform.GetComponent<GamePlayer>().model.SetActive(false);
                }
                else
                {
                    MeshRenderer[] t_renderers = RoomManager.Instance.gamePlayer.model.GetComponentsInChildren<MeshRenderer>();
                    for (int i = 0; i < t_renderers.Length; i++)
                    {
                        t_renderers[i].material.shader = Shader.Find("Custom/SimpleAlpha");
                        t_renderers[i].material.SetFloat("_TransVal", 0.5f);
                    }
                }
                yield return new WaitForSeconds(t_item.tools_validtime);
                if (p_itemDat.uid != LoginManager.Uid)
                {
                    _transform.GetComponent<GamePlayer>().model.SetActive(true);
                }
                else
                {
                    MeshRenderer[] t_renderers = RoomManager.Instance.gamePlayer.model.GetComponentsInChildren<MeshRenderer>();
                    for (int i = 0; i < t_renderers.Length; i++)
                    {
                        // When invisibility ends, the user's renderers get the XRay shader rather
                        // than their earlier materials.
                        t_renderers[i].material.shader = Shader.Find("Custom/XRay");
                        t_renderers[i].material.SetFloat("_Alpha", 0.5f);
                    }
                }
                break;

            //感冒
            case 3001007:
                AudioBuilder.Instance.Build("Sound_ui_27");
                break;

            case 3001008:
                break;

            case 3001009:
                // This only shows the gun. Hit detection and sending happen on the firing client
                // in SendUseItem.
                EnableGun();
                break;
        }
    }
    #region 枪
    /// <summary>
    /// 发送枪道具
    /// </summary>
    private void SendUseGun()
    {
        // The id comes from the currently held item and the uids from the gun window. The range
        // object is then destroyed.
        Singleton<BehaviorSend>.Instance.UseItem(RoomManager.Instance.hadItem.id, _transform.position, _gunUsers);
        Destroy(_atkRangeOfGun);
    }
    #endregion

    /// <summary>
    /// 发送道具数据
    /// </summary>
    public void SendUseItem()
    {
        if (RoomManager.Instance.hadItem.confid == 3001004)
        {
            MootBombPath();
        }
        else if (RoomManager.Instance.hadItem.confid == 3001009)
        {
            // The list is cleared before the new range sphere exists, so only this shot's targets
            // are sent.
            _gunUsers.Clear();
            // The gun is aimed along the camera, so the cone test in OnGunTriggerEnter uses the
            // view direction.
            _modeOfGun.transform.rotation = _transform.GetComponent<GamePlayer>().mCamera.rotation;

            tools_item t_item = ConfigManager.tools_itemManager.dic[3001009];
            _atkRangeOfGun = new GameObject();
            _atkRangeOfGun.transform.position = _transform.position;
            _atkRangeOfGun.AddComponent<Rigidbody>().isKinematic = true;
            SphereCollider t_col = _atkRangeOfGun.AddComponent<SphereCollider>();
            t_col.isTrigger = true;
            // tools_parameter2 sets the gun's reach, and tools_parameter1 sets its cone angle.
            t_col.radius = t_item.tools_parameter2;

            TriggerEventListener.Get(_atkRangeOfGun).mTriggerEnter = OnGunTriggerEnter;
            // The 0.05 s delay lets the trigger collect overlaps before SendUseGun sends them.
            Invoke("SendUseGun", 0.05f);
        }
        else
        {
            Singleton<BehaviorSend>.Instance.UseItem(RoomManager.Instance.hadItem.id, _transform.position);
        }
    }

    //模拟炸弹路径
    public void MootBombPath()
    {
        Debug.Log("模拟炸弹路径");
        // The aim point lies tools_parameter2 units straight ahead of the player.
        Vector3 t_pos = _transform.position + _transform.forward * RoomManager.Instance.hadItem.itemConfig.tools_parameter2;

        _mootBombObj = new GameObject();
        // The "Item" tag makes MovementOfLock's side triggers ignore this probe, so it cannot
        // block anyone's movement.
        _mootBombObj.tag = "Item";
        _mootBombObj.transform.position = _transform.position + new Vector3(0, 0.2f, 0);
        _mootBombObj.AddComponent<Rigidbody>().isKinematic = true;
        SphereCollider t_col = _mootBombObj.AddComponent<SphereCollider>();
        t_col.isTrigger = true;
        t_col.radius = 0.05f;
        TriggerEventListener.Get(_mootBombObj).mTriggerEnter = OnMootBombTriggerEnter;

        Vector3[] t_paths = new Vector3[3];
        t_paths[0] = _mootBombObj.transform.position;
        float t_dis = Vector3.Distance(t_pos, _transform.position);
        t_paths[1] = _transform.position + new Vector3(0, 0.3f * t_dis, 0) + (t_pos - _transform.position).normalized * t_dis * 0.5f;
        // The path ends at ground height y = 0 below the aim point.
        t_paths[2] = new Vector3(t_pos.x, 0, t_pos.z);

        // The 0.1 s flight is a fast probe along the same arc shape the real bomb uses.
        iTween.MoveTo(_mootBombObj, iTween.Hash("path", t_paths, "time", 0.1f, "easetype", iTween.EaseType.linear));
    }

    //模拟炸弹碰撞触发回调
    private void OnMootBombTriggerEnter(Collider p_collider)
    {
        // Hits are ignored once the room is over or showing results, and also after the probe has
        // already been destroyed.
        if (RoomManager.Instance.roomState == enRoomState.over ||
            RoomManager.Instance.roomState == enRoomState.result ||
            _mootBombObj == null) return;

        GamePlayer t_isPlayer = p_collider.GetComponentInParent<GamePlayer>();
        Debug.Log("炸弹碰撞：" + p_collider.name);
        // Player colliders let the probe fly on. The first non-player collider sends the bomb use
        // at the probe's current position and then removes the probe.
        if (t_isPlayer == null)
        {
            Singleton<BehaviorSend>.Instance.UseItem(RoomManager.Instance.hadItem.id, _mootBombObj.transform.position);
            Destroy(_mootBombObj);
        }
    }
}
