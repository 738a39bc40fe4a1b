/*
 * Wraps a built map root and collects spawn positions from its direct children only: children
 * named "picture" fill thiefPoints and children named "Room_55 (24)" fill capPoints. Other names
 * are ignored, and nested children are not searched.
 */
using System.Collections.Generic;
using UnityEngine;

public class MapDat
{

    public MapDat(GameObject p_map)
    {
        mapModel = p_map;
        capPoints = new List<Vector3>();
        thiefPoints = new List<Vector3>();
        for (int i = 0; i < p_map.transform.childCount; i++)
        {
            switch (p_map.transform.GetChild(i).name)
            {
                case "picture":
                    thiefPoints.Add(p_map.transform.GetChild(i).position);
                    break;
                case "Room_55 (24)":
                    capPoints.Add(p_map.transform.GetChild(i).position);
                    break;
            }
        }
    }

    public GameObject mapModel { get; private set; }//地图

    public List<Vector3> capPoints { get; private set; }//抓的人
    public List<Vector3> thiefPoints { get; private set; }//躲的人


    public void Clear()
    {
        // The map object is destroyed at once and both lists are emptied; the MapDat itself
        // remains usable only as an empty holder.
        MonoBehaviour.DestroyImmediate(mapModel);
        capPoints.Clear();
        thiefPoints.Clear();
    }
}
