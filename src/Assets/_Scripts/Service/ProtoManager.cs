// Decodes each received frame into the answer class of its protocol id and hands it to the handler registered for that id.
using System;
using System.Collections.Generic;
using LitJson;

public class ProtoManager
{
    private static ProtoManager _instance;
    /// <summary>
    /// Created lazily on first access. Dispatch runs through this one instance, so handlers
    /// registered here are the ones it finds.
    /// </summary>
    public static ProtoManager Instance
    {
        get
        {
            if (_instance == null)
                _instance = new ProtoManager();
            return _instance;
        }
    }

    /// <summary> 协议号 - 返回类解析 </summary>
    private Dictionary<int, Func<string, Resp>> _decoders = new Dictionary<int, Func<string, Resp>>
    {
        { 0, s => JsonMapper.ToObject<HeartResp>(s) },
        { 256, s => JsonMapper.ToObject<EntryGameResp>(s) },
        { 512, s => JsonMapper.ToObject<RoomResp>(s) },
        { 768, s => JsonMapper.ToObject<PlayerActionResp>(s) },
        { 1024, s => JsonMapper.ToObject<PlayerResp>(s) },
        { 1280, s => JsonMapper.ToObject<ChatResp>(s) },
        { 1536, s => JsonMapper.ToObject<ActivityResp>(s) },
        { 1792, s => JsonMapper.ToObject<TeamResp>(s) },
        { 2048, s => JsonMapper.ToObject<FriendResp>(s) },
        { 65536, s => JsonMapper.ToObject<MessageResp>(s) },
    };

    /// <summary> 协议号 - 回调 </summary>
    private Dictionary<int, Action<Resp>> _delegates = new Dictionary<int, Action<Resp>>();

    public void AddRespDelegate(int p_protocol, Action<Resp> p_delegate)
    {
        // The indexer replaces any earlier entry, so each protocol id has at most one handler, and
        // registering a second one for the same id drops the first.
        _delegates[p_protocol] = p_delegate;
    }

    /// <summary> 处理收到的一帧（主线程） </summary>
    public void Dispatch(int p_protocol, string p_body)
    {
        Func<string, Resp> decoder;
        Action<Resp> handler;
        // A frame is handled only when its id has both a decoder and a registered handler. For
        // example, id 1024 with no AddRespDelegate call is logged and dropped without parsing the
        // body.
        if (!_decoders.TryGetValue(p_protocol, out decoder) || !_delegates.TryGetValue(p_protocol, out handler))
        {
            NetTools.Log("no handler for protocol " + p_protocol);
            return;
        }
        Resp resp = decoder(p_body);
        // The protocol id comes from the frame header, not the JSON body, so it is stamped onto
        // the decoded object before the handler sees it.
        resp.SetProtocol(p_protocol);
        handler(resp);
    }
}
