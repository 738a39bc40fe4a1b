// A level's settings (version, name, size): the component on the level root and its data.
using UnityEngine;

/// <summary>
/// 关卡设置: 挂在关卡根物体上
/// </summary>
public class LevelOption : MonoBehaviour
{
    public float version;
    public string levelName;
    public int mapWidth;
    public int mapHeight;
}

/// <summary>
/// 关卡设置数据
/// </summary>
public class MSLevelOptionDataModel
{
    public float version;
    public string levelName;
    public int mapWidth;
    public int mapHeight;
}
