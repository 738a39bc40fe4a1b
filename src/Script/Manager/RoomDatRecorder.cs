/// <summary>房间数据记录</summary>
public class RoomDatRecorder : MonoBehaviourBase
{
    #region 临时数据
    /// <summary>房间为团建房间(好友房)</summary>
    public bool groupsRoom;

    /// <summary>游戏模式</summary>
    public GameModel gameModel = GameModel.Other;
    #endregion

    #region 单利类
    private static RoomDatRecorder _instance;
    public static RoomDatRecorder Instance { get { return _instance; } }
    /// <summary>
    /// Each Awake overwrites the instance, so the most recently awakened recorder wins.
    /// </summary>
    private void Awake() { _instance = this; }
    #endregion
}
