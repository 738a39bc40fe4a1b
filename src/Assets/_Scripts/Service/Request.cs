// The requests to the game server: each one's public fields are the JSON body of one frame, sent under its protocol id.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 请求
/// </summary>
public class Request
{
    /// <summary>
    /// Private, so LitJson's ToJson leaves it out of the body. It travels only in the frame header
    /// that SocketHelper.Send writes.
    /// </summary>
    private int _protocol;

    public Request(int p_protocol)
    {
        _protocol = p_protocol;
    }

    public void Send()
    {
        // Serializes every public field of the subclass, including fields the chosen call did not
        // set, which go out with their current values. For example, a fresh PlayerRequest after
        // Logout() sends type 99, id 0, count 0, mailid 0 and str null under id 1024.
        SocketHelper.GetInstance().Send(_protocol, LitJson.JsonMapper.ToJson(this));
    }

    /// <summary>
    /// Flattens a vector to [x, y, z] so it serializes as a plain JSON number array.
    /// </summary>
    protected static float[] ToArray(Vector3 p_v)
    {
        return new float[] { p_v.x, p_v.y, p_v.z };
    }
}

/// <summary>
/// 进入游戏 256
/// </summary>
public class EntryGameRequest : Request
{
    public long uid;
    public int platform;
    public string token;

    public EntryGameRequest(long p_uid, int p_platform, string p_token) : base(256)
    {
        uid = p_uid;
        platform = p_platform;
        token = p_token;
    }
}

/// <summary>
/// 心跳 0
/// </summary>
public class HeartRequest : Request
{
    public long time;

    public HeartRequest() : base(0)
    {
    }

    public void SetTime(long p_time)
    {
        time = p_time;
    }
}

/// <summary>
/// 玩家请求 1024，type 与返回的 type 相同
/// </summary>
public class PlayerRequest : Request
{
    public int type;
    public int id;
    public int count;
    public long mailid;
    public string str;

    public PlayerRequest() : base(1024)
    {
    }

    /// <summary>
    /// Resets count and str to their defaults on every call but leaves mailid as it was, which is
    /// why the mail calls assign mailid after Set.
    /// </summary>
    private void Set(int p_type, int p_id, int p_count = 0, string p_str = null)
    {
        type = p_type;
        id = p_id;
        count = p_count;
        str = p_str;
    }

    public void Logout() { Set(99, 0); }
    public void ChangeName(string p_name) { Set(3, 0, 0, p_name); }
    public void SetNameColor(int p_colorId) { Set(8, p_colorId); }
    public void ChangeHead(string p_head) { Set(12, 0, 0, p_head); }
    public void SetRoleId(int p_id) { Set(9, p_id); }
    public void BuyItem(int p_itemId) { Set(5, p_itemId); }
    public void Shopping(int p_goodsId) { Set(13, p_goodsId); }
    public void UseItem(int p_itemId, int p_count) { Set(6, p_itemId, p_count); }
    public void TaskFinished(int p_id) { Set(10, p_id); }
    public void SetGuideProgreass(int p_progress) { Set(30, p_progress); }
    /// <summary>
    /// The face id goes in id and the slot index in count, so EquipFace(2, 7) sends type 14, id 7,
    /// count 2.
    /// </summary>
    public void EquipFace(int p_index, int p_faceId) { Set(14, p_faceId, p_index); }
    public void GetRankData(int p_grade) { Set(20, p_grade); }
    public void GetSelfRankData() { Set(21, 0); }
    public void GetRankReward(int p_grade) { Set(22, p_grade); }
    public void GetMilestoneReward(int p_id) { Set(40, p_id); }
    public void MailGetGift(long p_id) { Set(51, 0); mailid = p_id; }
    public void MailDel(long p_id) { Set(52, 0); mailid = p_id; }
    public void Feedback(string p_str) { Set(31, 0, 0, p_str); }
}

/// <summary>
/// 房间请求 512
/// </summary>
public class RoomRequest : Request
{
    /// <summary>
    /// The room calls below set only their own fields. The rest keep whatever an earlier call on
    /// the same instance left, and are sent with it.
    /// </summary>
    public int type;
    public int id;
    public string roomid;
    public float[] pos;
    public List<long> targetlist;

    public RoomRequest() : base(512)
    {
    }

    /// <summary>
    /// CreateRoom and InRoom share type 1. They differ only in whether id (a room type) or roomid
    /// (a room string) is filled.
    /// </summary>
    public void CreateRoom(int p_roomType) { type = 1; id = p_roomType; }
    public void InRoom(string p_roomId) { type = 1; roomid = p_roomId; }
    public void LeaveRoom() { type = 2; }
    public void SelMode(int p_modelId) { type = 6; id = p_modelId; }
    public void PickUpItem(int p_id) { type = 31; id = p_id; }
    /// <summary>
    /// The target list is stored by reference, so changes made to it before Send is called show up
    /// in the body.
    /// </summary>
    public void UseItem(int p_id, Vector3 p_pos, List<long> p_targetlist) { type = 32; id = p_id; pos = ToArray(p_pos); targetlist = p_targetlist; }
    public void Bomb(Vector3 p_pos, List<long> p_targetlist) { type = 33; pos = ToArray(p_pos); targetlist = p_targetlist; }
    public void RefreshBox() { type = 50; }
}

/// <summary>
/// 玩家动作 768，type 与返回的 type 相同
/// </summary>
public class PlayerActionRequest : Request
{
    /// <summary>
    /// Each action call sets type plus only the fields that action needs. Other fields keep their
    /// earlier values on a reused instance.
    /// </summary>
    public int type;
    public long targetid;
    public byte isdown;
    public float[] pos;
    public float[] speep;
    public float[] rotation;

    public PlayerActionRequest() : base(768)
    {
    }

    /// <summary>
    /// Position and speed are both flattened with ToArray. Speed goes into the field spelled speep,
    /// which is the key that appears in the JSON.
    /// </summary>
    public void Move(Vector3 p_pos, Vector3 p_speed) { type = 1; pos = ToArray(p_pos); speep = ToArray(p_speed); }
    public void Stop(Vector3 p_pos, Vector3 p_rotation) { type = 2; pos = ToArray(p_pos); rotation = ToArray(p_rotation); }
    public void Jump(Vector3 p_pos) { type = 3; pos = ToArray(p_pos); }
    public void Atk(long p_uid, Vector3 p_rotation, Vector3 p_pos) { type = 4; targetid = p_uid; rotation = ToArray(p_rotation); pos = ToArray(p_pos); }
    /// <summary>
    /// Rotate, Down and Lock all carry the byte isdown state, sent exactly as passed in.
    /// </summary>
    public void Rotate(Vector3 p_rotation, byte p_state) { type = 5; rotation = ToArray(p_rotation); isdown = p_state; }
    public void Down(byte p_state) { type = 6; isdown = p_state; }
    public void Lock(Vector3 p_pos, Vector3 p_angle, byte p_isDown) { type = 7; pos = ToArray(p_pos); rotation = ToArray(p_angle); isdown = p_isDown; }
}

/// <summary>
/// 聊天 1280，chattype 与返回的 chattype 相同
/// </summary>
public class ChatRequest : Request
{
    public int chattype;
    public int param;
    public long sourceid;
    public long targetid;
    public string msg;
    public string data;

    public ChatRequest() : base(1280)
    {
    }

    public void ChatNormal(string p_msg) { chattype = 1; msg = p_msg; }
    public void ChatFace(int p_face) { chattype = 2; param = p_face; }

    /// <summary>
    /// Out-of-game messages use chattype 4 and fill param, both ids, msg and data.
    /// </summary>
    public void ChatOutGame(int p_type, int p_param, long p_sourceid, long p_targetid, string p_msg, string p_data)
    {
        chattype = 4;
        param = p_param;
        sourceid = p_sourceid;
        targetid = p_targetid;
        msg = p_msg;
        data = p_data;
    }
}

/// <summary>
/// 组队 1792，type 与返回的 type 相同
/// </summary>
public class TeamRequest : Request
{
    public int type;
    public int id;
    public string name;
    public int roomtype;
    public string mapid;
    public string password;
    public long memberid;
    public int start;
    public int count;

    public TeamRequest() : base(1792)
    {
    }

    /// <summary>
    /// Type 1. The name, room type, map id and password set here are the fields the create call
    /// sends alongside type.
    /// </summary>
    public void CreateTeam(string p_name, int p_roomType, string p_mapId, string p_password)
    {
        type = 1;
        name = p_name;
        roomtype = p_roomType;
        mapid = p_mapId;
        password = p_password;
    }

    public void JoinTeam(int p_id, string p_password) { type = 2; id = p_id; password = p_password; }
    public void LeaveTeam() { type = 3; }
    public void KickMember(long p_uid) { type = 4; memberid = p_uid; }
    public void DissolveTeam() { type = 5; }
    /// <summary>
    /// Type 7 asks for a page of teams, with start and count sent as given. For example,
    /// GetTeamList(0, 20) sends start 0 and count 20.
    /// </summary>
    public void GetTeamList(int p_start, int p_count) { type = 7; start = p_start; count = p_count; }
    public void StartGame() { type = 11; }
}

/// <summary>
/// 好友 2048，type 与返回的 type 相同
/// </summary>
public class FriendRequest : Request
{
    public int type;
    public long id;
    public byte handle;
    public string name;

    public FriendRequest() : base(2048)
    {
    }

    public void FriendSearch(string p_name) { type = 1; name = p_name; }
    /// <summary>
    /// Type 2 sends the other player's uid in id and the byte handle unchanged.
    /// </summary>
    public void FriendHandle(long p_uid, byte p_handle) { type = 2; id = p_uid; handle = p_handle; }
    public void FriendApply(long p_uid) { type = 3; id = p_uid; }
    public void FriendInRoom(long p_uid) { type = 5; id = p_uid; }
    public void FriendList() { type = 6; }
    public void FriendStateList() { type = 7; }
}

/// <summary>
/// 活动 1536，type 与返回的 type 相同
/// </summary>
public class ActivityRequest : Request
{
    public int type;
    public int activityid;
    public int f;
    public string data;

    public ActivityRequest() : base(1536)
    {
    }

    /// <summary>
    /// Type 0 carries an activity id, the value f and a free-form data string. ConverCode reuses
    /// data for the code under type 2.
    /// </summary>
    public void ActivityFinction(int p_id, int p_f, string p_data) { type = 0; activityid = p_id; f = p_f; data = p_data; }
    public void ConverCode(string p_code) { type = 2; data = p_code; }
}
