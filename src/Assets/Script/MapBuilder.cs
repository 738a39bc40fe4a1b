/*
 * Builds a level from a gzip-compressed ".lmd" file under MapUpdate.configPath. Build clears the
 * previous map, reads and decompresses the file, and hands the stream to ReloadScene. ReloadScene
 * creates a "LevelOption" root and one GameObject per record; the root is then wrapped in a MapDat
 * stored as currentMap. The read order must match the file: header (version, name, width, height),
 * then the object count, then for each object an id followed by that object's own Deserialize
 * data.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class MapBuilder : Singleton<MapBuilder>
{
    public MapDat currentMap;
    public GameObject currentMapModel;
    /// <summary>
    /// 构建地图
    /// </summary>
    /// <param name="fileName">文件路径</param>
    public void Build(string fileName)
    {
        Clear();
        Debug.Log(MapUpdate.configPath + fileName + ".lmd");
        byte[] _gzipBytes = GameCommon.ReadByteToFile(MapUpdate.configPath + fileName + ".lmd");
        Debug.Log("[地图数据]levelGzipData.Length:" + _gzipBytes.Length);
        // Logs the entire compressed byte array as JSON, so the log grows with the file size.
        Debug.Log("[地图数据]levelGzipData:" + JsonMapper.ToJson(_gzipBytes));
        byte[] _dataBytes = GameCommon.UnGZip(_gzipBytes);
        DataStream _dataStream = new DataStream(_dataBytes, true);

        currentMap = new MapDat(ReloadScene(_dataStream));
    }

    public void Clear()
    {
        if (currentMapModel)
        {
            // MapDat.Clear destroys the map object immediately, after which currentMapModel
            // compares equal to null.
            currentMap.Clear();
        }
        currentMap = null;
        Resources.UnloadUnusedAssets();
    }

    static void SetLevelOption(LevelOption lo, MSLevelOptionDataModel od)
    {
        lo.version = od.version;
        lo.levelName = od.levelName;
        lo.mapWidth = od.mapWidth;
        lo.mapHeight = od.mapHeight;
    }

    GameObject ReloadScene(DataStream datastream)
    {
        Debug.Log("ReloadScene");
        MSLevelOptionDataModel lodatamod = new MSLevelOptionDataModel();
        // The version is stored as an integer scaled by 10000; for example, 12345 in the file
        // becomes 1.2345.
        lodatamod.version = datastream.ReadSInt32() / 10000f;
        lodatamod.levelName = datastream.ReadString16();
        lodatamod.mapWidth = datastream.ReadSInt32();
        lodatamod.mapHeight = datastream.ReadSInt32();

        List<GameObject> gobjlist = new List<GameObject>();

        LevelOption LOSelf = null;

        // LOSelf is set to null just above, so a new root is created on every call.
        if (LOSelf == null)
        {
            GameObject lo = new GameObject("LevelOption");
            LOSelf = lo.AddComponent<LevelOption>();
            SetLevelOption(LOSelf, lodatamod);
            // The version is published globally before any object record is read.
            GameCommon.LOAD_DATA_VERSION = lodatamod.version;
        }
        int len = datastream.ReadSInt32();
        Dictionary<int, MSBaseObject> objDict = new Dictionary<int, MSBaseObject>();
        for (int i = 0; i < len; i++)
        {
            int objID = datastream.ReadSInt32();
            GameObject go;
            hide_item conf = null;
            // An id of -1 yields an empty object with conf left null.
            if (objID == -1)
            {
                go = new GameObject("LevelOption");
            }
            else
            {
                conf = ConfigManager.hideItemManager.GetItemById(objID);
                if (conf == null)
                {
                    Debug.Log("objid : " + objID + " IS NULL");
                    // Unknown ids fall back to config item 1001001, so the record is still
                    // deserialized and the stream stays aligned for the next record.
                    conf = ConfigManager.hideItemManager.GetItemById(1001001);
                }
                Object goobj = Resources.Load("Prefabs/" + conf.scene_id+"/"+conf.hide_model);
                if (goobj == null)
                {
                    Debug.Log(conf.scene_id + "/" + conf.hide_model+" is null!");
                }
                // A missing prefab becomes an empty object named after the model, so its data is
                // still consumed from the stream.
                go = goobj == null ? new GameObject(conf.hide_model) : (GameObject)MonoBehaviour.Instantiate(goobj);
                goobj = null;
                go.isStatic = true;
            }
            MSBaseObject GMO = go.GetComponent<MSBaseObject>();
            if (GMO == null)
            {
                GMO = go.AddComponent<MSBaseObject>();
            }
            GMO.myConf = conf;
            GMO.Deserialize(datastream);
            GMO.init();
            // Nesting works only when the parent's record came earlier in the stream; otherwise
            // the object goes under the root. A repeated instanceID makes Dictionary.Add throw.
            if (objDict.ContainsKey(GMO.parent))
            {
                go.transform.parent = objDict[GMO.parent].transform;
            }
            else
            {
                go.transform.parent = LOSelf.transform;
            }
            objDict.Add(GMO.myData.instanceID, GMO);
        }
        datastream.Close();
        // Static batching runs once every object is placed and marked static.
        StaticBatchingUtility.Combine(LOSelf.gameObject);
        currentMapModel = LOSelf.gameObject;
        return LOSelf.gameObject;
    }

}
