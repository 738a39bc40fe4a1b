// An object of a level file: its instance id, parent and transform as MapBuilder reads them.
using UnityEngine;

/// <summary>
/// 关卡物体数据
/// </summary>
public class MSBaseObjectData
{
    public int objID;
    public int instanceID;
    public Vector3 position;
    public Vector3 rotation;
    public Vector3 scale;
}

/// <summary>
/// 关卡物体: 从关卡数据读取自身的实例id, 父物体, 世界位置, 旋转, 缩放
/// </summary>
public class MSBaseObject : MonoBehaviour
{
    public hide_item myConf;
    public MSBaseObjectData myData = new MSBaseObjectData();
    /// <summary> 父物体的实例id, -1为关卡根 </summary>
    public int parent;

    public void Deserialize(DataStream p_stream)
    {
        myData.objID = myConf == null ? -1 : myConf.hide_id;
        myData.instanceID = p_stream.ReadSInt32();
        parent = p_stream.ReadSInt32();
        myData.position = ReadVector3(p_stream);
        myData.rotation = ReadVector3(p_stream);
        myData.scale = ReadVector3(p_stream);
    }

    private static Vector3 ReadVector3(DataStream p_stream)
    {
        return new Vector3(p_stream.ReadFloat(), p_stream.ReadFloat(), p_stream.ReadFloat());
    }

    public void init()
    {
        transform.position = myData.position;
        transform.eulerAngles = myData.rotation;
        transform.localScale = myData.scale;
    }
}
