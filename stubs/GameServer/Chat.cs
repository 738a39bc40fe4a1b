// The game server's chat (stand-in, protocol 1280): a room message or face goes to everyone in the sender's room,
// a friend's message to both friends (kept for the friend until it reaches them, if they are away).
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
    internal partial class Player
    {
        /// <summary> Friends' messages to this player that have not reached it yet. </summary>
        public List<JsonObject> PendingChats = new List<JsonObject>();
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
    }
}
