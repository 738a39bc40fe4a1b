// The config tables' update: compares the server list with the local folder and downloads what differs (twin of MapUpdate).
using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// 配置表更新: 与服务器列表比对, 下载不同的配置表
/// </summary>
public class ConfigUpdate : GlobalBase
{
    /// <summary>
    /// Called after each check once the update list is built; subscribers read updateCount at that
    /// point.
    /// </summary>
    private System.Action _checkFinish;

    private System.Action<string, int, int> _updateProgress;
    private List<ConfigDat> _updateList = new List<ConfigDat>();

    public static string configPath
    {
        get
        {
            return Application.persistentDataPath + "/config/";
        }
    }
    /// <summary>
    /// 需要更新文件总数
    /// </summary>
    public int updateCount { get; private set; }
    private static ConfigUpdate _instance = null;
    public static ConfigUpdate Instance
    {
        get
        {
            return _instance;
        }
    }

    public void AddCheckEvent(System.Action p_action)
    {
        _checkFinish += p_action;
    }

    public void RemoveCheckEvent(System.Action p_action)
    {
        _checkFinish -= p_action;
    }

    public void AddUpdatePropressEvent(System.Action<string, int, int> p_action)
    {
        _updateProgress += p_action;
    }

    public void RemoveUpdatePropressEvent(System.Action<string, int, int> p_action)
    {
        _updateProgress -= p_action;
    }

    /// <summary>
    /// The arguments are the current file name, the files still left (the current one included) and
    /// the total. For example, with 3 files the calls are (first, 3, 3), then (second, 2, 3) and
    /// (third, 1, 3), and at the end ("last", 0, 3).
    /// </summary>
    private void SendUpdatePropressEvent(string p_name)
    {
        if (_updateProgress != null)
        {
            _updateProgress(p_name, _updateList.Count, updateCount);
        }
    }

    public void CheckConfig()
    {
        Debug.Log("检查配置表<<" + configPath);
        _updateList.Clear();
        HttpConnection.Instance.Connect(NetProtocols.CONFIGDATA_INFOPATH, CheckCallback);
    }

    private void CheckCallback(WWW p_www)
    {
        // On a failed request, CheckConfig runs again, which clears the list and re-requests, and
        // keeps doing so until the request succeeds.
        if (p_www.error != null)
        {
            CheckConfig();
            return;
        }
        JsonData _jd = JsonMapper.ToObject(p_www.text);
        for (int i = 0; i < _jd.Count; i++)
        {
            ConfigDat _dat = new ConfigDat(_jd[i]);
            // An empty name, a name holding '/' or '\\', or one starting with '.' is logged and
            // left out. For example, "a/b.json" is never compared or downloaded, so every file
            // stays a plain name directly under configPath.
            if (string.IsNullOrEmpty(_dat.name) || _dat.name.IndexOfAny(new char[] { '/', '\\' }) >= 0 || _dat.name.StartsWith("."))
            {
                Debug.LogError("配置表文件名无效::" + _dat.name);
                continue;
            }
            if (!_dat.Compare(configPath))
            {
                _updateList.Add(_dat);
            }
        }

        Debug.Log("需要更新的配置表数量::" + _updateList.Count);
        updateCount = _updateList.Count;
        if (_checkFinish != null)
        {
            _checkFinish();
        }
    }

    /// <summary>
    /// -1 means idle, 1 means the last download succeeded and 0 means it failed. DownloadCallBack
    /// only sets this value; the next Update acts on it.
    /// </summary>
    private int downloadState = -1;
    public void Update()
    {
        if (downloadState >= 0)
        {
            if (downloadState == 1)
            {
                // Only a success drops the head of the list. After a failure the same file is
                // requested again, so the list advances only as files arrive.
                _updateList.RemoveAt(0);
                UpdateConfig();
            }
            else
            {
                Debug.LogError("配置表下载失败!!");
                UpdateConfig();
            }
            downloadState = -1;
        }
    }

    private void DownloadCallBack(bool issuccess)
    {
        downloadState = issuccess ? 1 : 0;
    }

    public void UpdateConfig()
    {
        if (_updateList.Count > 0)
        {
            HttpDownloadConnection.StartDownload(NetProtocols.CONFIGDATA_PATH + _updateList[0].name, configPath, _updateList[0].name, DownloadCallBack);
            SendUpdatePropressEvent(_updateList[0].name);
        }
        else
        {
            SendUpdatePropressEvent("last");
        }
    }

    public override void Init()
    {
        if (_instance == null)
        {
            _instance = this;
        }
        else
        {
            // Only the component is destroyed, not its object, so the first instance stays the one
            // that Instance returns.
            GameObject.Destroy(this);
        }
    }
}
