/*
 * Holds user settings with defaults: effect and music volume 0.5, camera rotate speed 5, move
 * speed 2, and ten new PlayerInfo entries. Only musicVolume raises a change event.
 * AddMusicVolumeChangeEvent fires the event right after subscribing, so a new listener gets the
 * current value at once.
 */
using System;
using LitJson;
using UnityEngine;

public class SetDat
{
    private System.Action _musicVolumeChangeEvent;

    private float _audioVolume;

    private float _musicVolume;

    private float _cameraMoveSpeed;

    private float _cameraRotateSpeed;

    private PlayerInfo[] m_playerInfo = new PlayerInfo[10];

    public SetDat()
    {
        _audioVolume = 0.5f;
        _musicVolume = 0.5f;
        _cameraRotateSpeed = 5f;
        _cameraMoveSpeed = 2f;

        for (int i = 0; i < m_playerInfo.Length; i++)
        {
            PlayerInfo l_info = new PlayerInfo();
            m_playerInfo[i] = l_info;
        }
    }

    /// <summary>
    /// 音效音量
    /// </summary>
    public float audioVolume
    {
        get
        {
            return _audioVolume;
        }
        set
        {
            _audioVolume = value;
        }
    }

    /// <summary>
    /// 背景音乐音量
    /// </summary>
    public float musicVolume
    {
        get
        {
            return _musicVolume;
        }
        set
        {
            _musicVolume = value;
            SendMusicVolumeChangeEvent();
        }
    }

    /// <summary>
    /// 摄像机移动速度
    /// </summary>
    public float cameraMoveSpeed
    {
        get
        {
            return _cameraMoveSpeed;
        }
        set
        {
            _cameraMoveSpeed = value;
        }
    }

    /// <summary>
    /// 摄像机旋转速度
    /// </summary>
    public float cameraRotateSpeed
    {
        get
        {
            // The getter caps the value at 10 while the stored value stays as set; for example, 15
            // stored reads back as 10.
            return Mathf.Min(_cameraRotateSpeed, 10);
        }
        set
        {
            _cameraRotateSpeed = value;
        }
    }

    private void SendMusicVolumeChangeEvent()
    {
        if (_musicVolumeChangeEvent != null)
        {
            _musicVolumeChangeEvent();
        }
    }

    public void AddMusicVolumeChangeEvent(System.Action p_event)
    {
        _musicVolumeChangeEvent += p_event;
        // Every subscriber is invoked here, not only the one just added.
        SendMusicVolumeChangeEvent();
    }

    /// <summary>
    /// 角色信息
    /// </summary>
    public PlayerInfo[] playerInfo
    {
        get { return m_playerInfo; }
        // The setter replaces the whole array and does not check its length.
        set { m_playerInfo = value; }
    }
}
