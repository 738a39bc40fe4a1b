/*
 * Keeps the map level files in persistentDataPath/mapConfig in step with the server. CheckConfig
 * requests the server's file list. CheckCallback queues each entry whose ConfigDat.Compare against
 * the local folder fails, and SendCheckEvent totals the count and size, then notifies subscribers.
 * UpdateConfig then downloads the head of the queue. DownloadCallBack only records the result in
 * downloadState; Update acts on it on the next frame, dropping the head on success or requesting
 * the same file again on failure. Once the queue is empty, progress reports "last".
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class MapUpdate : GlobalBase
{
    private System.Action _checkFinish;

    private System.Action<string, int, int> _updateProgress;
    private List<ConfigDat> _updateList = new List<ConfigDat>();

    public static string configPath
    {
        get
        {
            return Application.persistentDataPath + "/mapConfig/";
        }
    }
    /// <summary>
    /// 需要更新文件大小
    /// </summary>
    public int updateSize { get; private set; }
    /// <summary>
    /// 需要更新文件总数
    /// </summary>
    public int updateCount { get; private set; }
    /// <summary>
    /// Set by the first Init; a later instance destroys its own component.
    /// </summary>
    private static MapUpdate _instance = null;
    public static MapUpdate Instance
    {
        get
        {
            return _instance;
        }
    }


    /// <summary>
    /// 添加检查完成事件
    /// </summary>
    /// <param name="p_action"></param>
    public void AddCheckEvent(System.Action p_action)
    {
        _checkFinish += p_action;
    }

    /// <summary>
    /// 移除检查完成事件
    /// </summary>
    /// <param name="p_action"></param>
    public void RemoveCheckEvent(System.Action p_action)
    {
        _checkFinish -= p_action;
    }

    /// <summary>
    /// 发出检查完成事件
    /// </summary>
    private void SendCheckEvent()
    {
        updateCount = _updateList.Count;
        updateSize = 0;
        for (int i = 0; i < _updateList.Count; i++)
        {
            updateSize += _updateList[i].size;
        }

        if (_checkFinish != null)
        {
            _checkFinish();
        }
    }

    /// <summary>
    /// 添加升级进度事件
    /// </summary>
    /// <param name="p_action"></param>
    public void AddUpdatePropressEvent(System.Action<string, int, int> p_action)
    {
        _updateProgress += p_action;
    }

    /// <summary>
    /// 移除升级进度事件
    /// </summary>
    /// <param name="p_action"></param>
    public void RemoveUpdatePropressEvent(System.Action<string, int, int> p_action)
    {
        _updateProgress -= p_action;
    }

    /// <summary>
    /// 发出升级进度事件
    /// </summary>
    /// <param name="p_name"></param>
    private void SendUpdatePropressEvent(string p_name)
    {
        if (_updateProgress != null)
        {
            // Arguments are the file name, the count still queued, and the total from the last
            // check. With three files: (first,3,3), then (second,2,3), then ("last",0,3).
            _updateProgress(p_name, _updateList.Count, updateCount);
        }
    }

    public void CheckConfig()
    {
        Debug.Log("检查地图配置表<<" + configPath);
        _updateList.Clear();
        HttpConnection.Instance.Connect(NetProtocols.LEVELDATA_INFOPATH, CheckCallback);
    }

    private void CheckCallback(WWW p_www)
    {
        Debug.Log(p_www.text);
        if (p_www.error != null)
        {
            // On an HTTP error the check is requested again at once, with no delay or limit.
            CheckConfig();
            return;
        }
        JsonData _jd = JsonMapper.ToObject(p_www.text);
        ConfigDat[] _serverConfigTable = new ConfigDat[_jd.Count];

        for (int i = 0; i < _jd.Count; i++)
        {
            _serverConfigTable[i] = new ConfigDat(_jd[i]);

            // Names that resolve outside the folder, such as "../x", are logged and skipped rather
            // than queued.
            if (!IsInsideConfigPath(_serverConfigTable[i].name))
            {
                Debug.LogError("地图配置表文件名无效::" + _serverConfigTable[i].name);
                continue;
            }

            if (!_serverConfigTable[i].Compare(configPath))
            {
                _updateList.Add(_serverConfigTable[i]);
            }
        }

        Debug.Log("需要更新的地图配置表数量::" + _updateList.Count);
        SendCheckEvent();
    }

    private static bool IsInsideConfigPath(string p_name)
    {
        if (string.IsNullOrEmpty(p_name))
        {
            return false;
        }
        try
        {
            string l_base = System.IO.Path.GetFullPath(configPath);
            string l_full = System.IO.Path.GetFullPath(System.IO.Path.Combine(configPath, p_name));
            // GetFullPath keeps the trailing separator of configPath, so a sibling folder sharing
            // the prefix cannot match. The length test rejects names like "." that resolve to the
            // folder itself, while "a.lmd" passes.
            return l_full.Length > l_base.Length && l_full.StartsWith(l_base, System.StringComparison.Ordinal);
        }
        catch (System.Exception)
        {
            // Invalid path characters or other path errors count as a rejection.
            return false;
        }
    }

    /// <summary>
    /// -1 means idle, 0 means the last download failed and 1 means it succeeded; the value is
    /// consumed and reset in Update.
    /// </summary>
    private int downloadState = -1;
    public void Update()
    {
        if (downloadState >= 0)
        {
            if (downloadState == 1)
            {
                _updateList.RemoveAt(0);
                UpdateConfig();
            }
            else
            {
                Debug.LogError("关卡文件下载失败!!");
                // The failed head entry is not removed, so the same file is requested again,
                // without limit.
                UpdateConfig();
            }
            downloadState = -1;
        }
    }

    public void DownloadCallBack(bool issuccess)
    {
        if (issuccess)
        {
            downloadState = 1;
        }
        else
        {
            downloadState = 0;
        }
    }

    public void UpdateConfig()
    {

        if (_updateList.Count > 0)
        {
            // The file is fetched from the host's leveldata path and saved as configPath plus the
            // same name that passed the folder check.
            HttpDownloadConnection.StartDownload("http://" + NetProtocols.HOST + "/hideseek/leveldata/" + _updateList[0].name, configPath, _updateList[0].name,DownloadCallBack);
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
            GameObject.Destroy(this);
        }
    }
}
