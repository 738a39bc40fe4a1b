// The game server's chat (stand-in, protocol 1280): a room message or face goes to everyone in the sender's room,
// a friend's message to both friends (kept for the friend until it reaches them, if they are away); the world notice
// (the notice board's rows of type 1) to each player once a session.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
    internal partial class Player
    {
        /// <summary> Friends' messages to this player that have not reached it yet. </summary>
        public List<JsonObject> PendingChats = new List<JsonObject>();
        /// <summary> The session the world notice went to. </summary>
        public Session NoticeSession;
    }

    internal partial class Game
    {
        partial void OnChat(Player player, JsonNode request)
        {
            int chatType = Tables.Int(request, "chattype");
            if (chatType == 1 || chatType == 2)
            {
                if (player.Room == null)
                    return;
                foreach (Player other in player.Room.Players.Where(p => p.Session != null))
                    other.Session.Send(1280, new JsonObject
                    {
                        ["chattype"] = chatType, ["sourceid"] = player.Uid, ["msg"] = Tables.Str(request, "msg"), ["param"] = Tables.Int(request, "param"),
                    });
                return;
            }
            if (chatType != 4)
                return;
            Player target;
            int state;
            if (!_byUid.TryGetValue(Tables.Long(request, "targetid"), out target) || !player.Friends.TryGetValue(target.Uid, out state) || state != 1)
            {
                player.Session.Send(65536, new JsonObject { ["msg"] = "tip_108" });
                return;
            }
            JsonObject chat = new JsonObject { ["id"] = _nextId++, ["sender"] = player.Uid, ["receive"] = target.Uid, ["msg"] = Tables.Str(request, "msg") };
            player.Session.Send(1280, new JsonObject { ["chattype"] = 4, ["datas"] = new JsonArray(chat.DeepClone()) });
            target.PendingChats.Add(chat);
            DeliverChats(target);
        }

        /// <summary> Sends the player the friends' messages kept for it (newest first, as the client reads them). </summary>
        private static void DeliverChats(Player player)
        {
            if (player.Session == null || player.PendingChats.Count == 0)
                return;
            player.Session.Send(1280, new JsonObject { ["chattype"] = 4, ["datas"] = new JsonArray(Enumerable.Reverse(player.PendingChats).Select(c => (JsonNode)c).ToArray()) });
            player.PendingChats.Clear();
        }

        /// <summary> The world notice goes after the session's first heartbeat: the client times it by the server's time. </summary>
        partial void OnWorldNotice(Session session)
        {
            Player player = session.Player;
            if (player == null || player.Session != session || player.NoticeSession == session)
                return;
            player.NoticeSession = session;
            string file = Path.Combine(AppContext.BaseDirectory, "Data", "notice", "notice.txt");
            foreach (JsonNode row in JsonNode.Parse(File.ReadAllText(file)).AsArray().Where(r => (string)r[7] == "1"))
                Send(player, 53, new JsonObject
                {
                    ["notice"] = new JsonObject
                    {
                        ["noticeTitle"] = (string)row[1], ["noticeContent"] = (string)row[2], ["startTime"] = (string)row[3], ["endTime"] = (string)row[4],
                        ["timeDelay"] = (string)row[5], ["image"] = (string)row[6], ["noticetype"] = (string)row[7], ["interval"] = (string)row[8],
                        ["starthour"] = (string)row[9], ["endhour"] = (string)row[10],
                    },
                });
        }
    }
}
