// The game server's friends (stand-in, protocol 2048): search a player, ask to be friends, accept, refuse or delete,
// the friend list with each friend's online state, and joining a friend's room.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
    internal partial class Player
    {
        /// <summary> Other player's uid - 1: friends, 0: that player asked to be this one's friend. </summary>
        public Dictionary<long, int> Friends = new Dictionary<long, int>();
    }

    internal partial class Game
    {
        /// <summary> How many players an empty search recommends. </summary>
        private const int RECOMMEND = 4;

        partial void OnFriend(Player player, JsonNode request)
        {
            int type = Tables.Int(request, "type");
            Player other;
            _byUid.TryGetValue(Tables.Long(request, "id"), out other);
            switch (type)
            {
                case 1:
                    FriendSearch(player, Tables.Str(request, "name"));
                    break;
                case 2:
                    FriendHandle(player, other, Tables.Int(request, "handle"));
                    break;
                case 3:
                    if (other != null && other != player && !other.Friends.ContainsKey(player.Uid) && !player.Friends.ContainsKey(other.Uid))
                    {
                        other.Friends[player.Uid] = 0;
                        SendFriend(other, 6, new JsonObject { ["friendList"] = new JsonArray(FriendData(player, 0)) });
                    }
                    SendFriend(player, 3, new JsonObject { ["id"] = Tables.Long(request, "id") });
                    break;
                case 5:
                    bool inRoom = other != null && other.Session != null && player.Friends.ContainsKey(other.Uid) && other.Room != null && !other.Room.Closed;
                    SendFriend(player, 5, new JsonObject { ["isinroom"] = inRoom });
                    if (inRoom)
                        Match(player, other.Room.Id.ToString());
                    break;
                case 6:
                    SendFriend(player, 6, new JsonObject { ["friendList"] = new JsonArray(player.Friends.Select(f => (JsonNode)FriendData(_byUid[f.Key], f.Value)).ToArray()) });
                    DeliverChats(player);
                    break;
                case 7:
                    SendFriend(player, 7, new JsonObject { ["friendStateList"] = new JsonArray(player.Friends.Where(f => f.Value == 1).Select(f => (JsonNode)new JsonObject
                    {
                        ["id"] = f.Key, ["online"] = _byUid[f.Key].Session != null ? 1 : 0, ["roomType"] = _byUid[f.Key].Room != null ? _byUid[f.Key].Room.Mode : -1,
                    }).ToArray()) });
                    break;
            }
        }

        /// <summary> An empty name: a few players who are not yet friends; a name: that player, or the refusal if there is none. </summary>
        private void FriendSearch(Player player, string name)
        {
            List<Player> found = _byUid.Values.Where(p => p != player && !player.Friends.ContainsKey(p.Uid) && (name == string.Empty || p.UName == name))
                                              .Take(RECOMMEND).ToList();
            if (found.Count == 0 && name != string.Empty)
            {
                player.Session.Send(65536, new JsonObject { ["msg"] = "tip_103" });
                return;
            }
            SendFriend(player, 1, new JsonObject { ["baseList"] = new JsonArray(found.Select(p => (JsonNode)BaseData(p)).ToArray()) });
        }

        /// <summary> Handle 1 accepts the other's request; 2 refuses it or deletes the friend (on both sides). </summary>
        private void FriendHandle(Player player, Player other, int handle)
        {
            if (other == null)
                return;
            if (handle == 1 && player.Friends.ContainsKey(other.Uid))
            {
                player.Friends[other.Uid] = 1;
                other.Friends[player.Uid] = 1;
                SendFriend(player, 2, new JsonObject { ["id"] = other.Uid, ["handle"] = 1 });
                SendFriend(other, 6, new JsonObject { ["friendList"] = new JsonArray(FriendData(player, 1)) });
                return;
            }
            player.Friends.Remove(other.Uid);
            SendFriend(player, 2, new JsonObject { ["id"] = other.Uid, ["handle"] = 2 });
            if (other.Friends.Remove(player.Uid))
                SendFriend(other, 2, new JsonObject { ["id"] = player.Uid, ["handle"] = 2 });
        }

        private static JsonObject BaseData(Player player)
        {
            return new JsonObject
            {
                ["uid"] = player.Uid, ["name"] = player.UName, ["head"] = player.Head, ["lv"] = player.Lv, ["namecolor"] = player.NameColor, ["rankstar"] = player.StarCount,
            };
        }

        private static JsonObject FriendData(Player player, int state)
        {
            return new JsonObject { ["id"] = player.Uid, ["state"] = state, ["online"] = player.Session != null ? 1 : 0, ["pdata"] = BaseData(player) };
        }

        /// <summary> A friend answer (protocol 2048) of this type to the player, if connected. </summary>
        private static void SendFriend(Player player, int type, JsonObject body)
        {
            body["type"] = type;
            if (player.Session != null)
                player.Session.Send(2048, body);
        }
    }
}
