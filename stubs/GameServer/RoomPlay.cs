// The game server's play in a room (stand-in): each player's moves, turns, jumps, squats, locks and strikes (768) handed on to the
// others; a hider's prop (room 6) to everyone; a strike on a hider's place finds it (20: its death), a strike on nothing costs the
// finder attackfailed_hpdown hp (21) and at 0 it dies, coming back after team_die_cd in the team mode; the items of tools_item
// appear during the seek (30) in a row before the hiders' start place, each at its birthtime_min, at most tools_maxnum at once,
// go after tools_failuretime (34), are picked up (31) and used (32; the bomb's hits 33).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
    internal class RoomItem
    {
        public int Id;
        public int ConfId;
        public float[] Pos;
        public long Born;
        /// <summary> The player holding it, or 0 while it lies in the room. </summary>
        public long Uid;
    }

    internal partial class Room
    {
        public readonly List<RoomItem> Items = new List<RoomItem>();
        /// <summary> The tools_item rows already come out this round. </summary>
        public readonly HashSet<int> ItemsBorn = new HashSet<int>();
    }

    internal partial class Player
    {
        /// <summary> When a dead finder of the team mode comes back (server ms), or 0. </summary>
        public long ReviveAt;
    }

    internal partial class Game
    {
        /// <summary> How near (m, on the ground) a strike must land to a hider's place to find it. </summary>
        private const float STRIKE_REACH = 1.5f;

        partial void OnRoomAction(Room room, Player player, int type, JsonNode request)
        {
            switch (type)
            {
                case 6:
                    SelectModel(room, player, Tables.Int(request, "id"));
                    break;
                case 31:
                    PickUpItem(room, player, Tables.Int(request, "id"));
                    break;
                case 32:
                    UseItem(room, player, Tables.Int(request, "id"), request);
                    break;
                case 33:
                    foreach (long uid in Longs(request["targetlist"]))
                        Find(room, player, room.Players.FirstOrDefault(p => p.Uid == uid && p.State == 1 && p.Life > 0));
                    break;
            }
        }

        partial void OnPlayerAction(Room room, Player player, int type, JsonNode request)
        {
            if (room.State < 2 || room.State > 3 || player.State == 0 || player.Life <= 0)
                return;
            JsonObject action = new JsonObject { ["type"] = type, ["uid"] = player.Uid };
            foreach (string key in new[] { "pos", "speep", "rotation" })
                if (request[key] is JsonArray)
                    action[key] = Vector(Floats(request[key]));
            action["isdown"] = Tables.Int(request, "isdown");
            action["targetid"] = Tables.Long(request, "targetid");
            if (request["pos"] is JsonArray && type != 4)
                player.Pos = Floats(request["pos"]);
            if (type == 2 && request["rotation"] is JsonArray)
                player.Rotation = Floats(request["rotation"]);
            foreach (Player other in room.Players.Where(p => p != player && p.Session != null))
                other.Session.Send(768, (JsonObject)action.DeepClone());
            if (type == 4 && room.State == 3 && player.State == 2)
                Strike(room, player, Floats(request["pos"]));
        }

        partial void OnRoomState(Room room, long now)
        {
            room.Items.Clear();
            room.ItemsBorn.Clear();
            foreach (Player player in room.Players)
                player.ReviveAt = 0;
        }

        partial void OnRoomTick(Room room, long now)
        {
            if (room.State != 3)
                return;
            JsonObject scene = _tables.Row("scene", "scene_id", room.SceneId);
            float[] start = Floats(Tables.Str(scene, "startpositons_hide"));
            List<JsonObject> tools = _tables.Rows("tools_item");
            for (int k = 0; k < tools.Count; k++)
            {
                int confId = Tables.Int(tools[k], "tools_id");
                if (room.ItemsBorn.Contains(confId) || now - room.StateTime < Tables.Int(tools[k], "birthtime_min") * 1000L
                    || room.Items.Count(i => i.Uid == 0) >= Constant("tools_maxnum"))
                    continue;
                room.ItemsBorn.Add(confId);
                RoomItem item = new RoomItem { Id = (int)_nextId++, ConfId = confId, Born = now, Pos = new[] { start[0], 0, start[2] + 2 * (k + 1) } };
                room.Items.Add(item);
                SendAll(room, 30, new JsonObject { ["item"] = ItemJson(item) });
            }
            foreach (RoomItem gone in room.Items.Where(i => i.Uid == 0 && now - i.Born >= Constant("tools_failuretime") * 1000L).ToList())
            {
                room.Items.Remove(gone);
                SendAll(room, 34, new JsonObject { ["itemid"] = gone.Id });
            }
            foreach (Player back in room.Players.Where(p => p.ReviveAt > 0 && now >= p.ReviveAt))
            {
                back.ReviveAt = 0;
                back.Life = Tables.Int(_tables.Row("seek_list", "seek_id", back.SelRole) ?? _tables.Rows("seek_list").FirstOrDefault(), "seek_hp");
                SendAll(room, 21, new JsonObject { ["uid"] = back.Uid, ["life"] = back.Life });
            }
        }

        /// <summary> A hider turns into a prop of the room's scene; everyone is told. </summary>
        private void SelectModel(Room room, Player player, int modelId)
        {
            JsonObject hideItem = _tables.Row("hide_item", "hide_id", modelId);
            if (player.State != 1 || player.Life <= 0 || hideItem == null || (room.State != 2 && room.State != 3))
                return;
            player.SelectItem = modelId;
            player.Life = Tables.Int(hideItem, "hide_hp");
            SendAll(room, 6, new JsonObject { ["uid"] = player.Uid, ["modeid"] = modelId });
        }

        /// <summary> A strike of the finder at a place: the nearest hider there is found, else the finder loses hp. </summary>
        private void Strike(Room room, Player finder, float[] pos)
        {
            Player hider = room.Players.Where(p => p.State == 1 && p.Life > 0 && Ground(p.Pos, pos) <= STRIKE_REACH)
                                       .OrderBy(p => Ground(p.Pos, pos)).FirstOrDefault();
            if (hider != null)
            {
                Find(room, finder, hider);
                return;
            }
            finder.Life = Math.Max(0, finder.Life - Constant("attackfailed_hpdown"));
            SendAll(room, 21, new JsonObject { ["uid"] = finder.Uid, ["life"] = finder.Life });
            if (finder.Life > 0)
                return;
            SendAll(room, 20, new JsonObject { ["sourceid"] = finder.Uid, ["targetid"] = finder.Uid });
            if (room.Mode == 6)
                finder.ReviveAt = Now() + Constant("team_die_cd") * 1000L;
        }

        /// <summary> The hider is found by the finder: recorded for the results, its death to everyone. </summary>
        private void Find(Room room, Player finder, Player hider)
        {
            if (hider == null)
                return;
            hider.Life = 0;
            RecordFind(room, finder, hider, Now());
            SendAll(room, 20, new JsonObject { ["sourceid"] = finder.Uid, ["targetid"] = hider.Uid });
        }

        private void PickUpItem(Room room, Player player, int id)
        {
            RoomItem item = room.Items.FirstOrDefault(i => i.Id == id && i.Uid == 0);
            if (item == null || player.Life <= 0 || room.Items.Any(i => i.Uid == player.Uid))
                return;
            item.Uid = player.Uid;
            SendAll(room, 31, new JsonObject { ["item"] = ItemJson(item) });
        }

        /// <summary> The held item is used: its effect decided here, then told to everyone with the player it aims at. </summary>
        private void UseItem(Room room, Player player, int id, JsonNode request)
        {
            RoomItem item = room.Items.FirstOrDefault(i => i.Id == id && i.Uid == player.Uid);
            if (item == null || room.State != 3)
                return;
            room.Items.Remove(item);
            if (request["pos"] is JsonArray)
                item.Pos = Floats(request["pos"]);
            // the drink and the radar aim at the nearest player of the other side
            Player target = room.Players.Where(p => p.State != 0 && p.State != player.State && p.Life > 0)
                                        .OrderBy(p => Ground(p.Pos, player.Pos)).FirstOrDefault();
            SendAll(room, 32, new JsonObject { ["item"] = ItemJson(item), ["targetid"] = target == null ? player.Uid : target.Uid });
            if (item.ConfId == 3001003)
            {
                JsonObject full = player.State == 1 ? _tables.Row("hide_item", "hide_id", player.SelectItem) : _tables.Row("seek_list", "seek_id", player.SelRole);
                player.Life = Tables.Int(full, player.State == 1 ? "hide_hp" : "seek_hp");
                SendAll(room, 21, new JsonObject { ["uid"] = player.Uid, ["life"] = player.Life });
            }
            if (item.ConfId == 3001009)
                foreach (long uid in Longs(request["targetlist"]))
                    Find(room, player, room.Players.FirstOrDefault(p => p.Uid == uid && p.State == 1 && p.Life > 0));
        }

        private static JsonObject ItemJson(RoomItem item)
        {
            return new JsonObject { ["id"] = item.Id, ["uid"] = item.Uid, ["confid"] = item.ConfId, ["pos"] = Vector(item.Pos) };
        }

        private int Constant(string name)
        {
            return Tables.Int(_tables.Rows("constant").FirstOrDefault(r => Tables.Str(r, "functionname") == name), "parameter");
        }

        private static float Ground(float[] a, float[] b)
        {
            return (float)Math.Sqrt((a[0] - b[0]) * (a[0] - b[0]) + (a[2] - b[2]) * (a[2] - b[2]));
        }

        private static float[] Floats(JsonNode array)
        {
            float[] values = new float[3];
            for (int i = 0; array is JsonArray && i < 3 && i < array.AsArray().Count; i++)
                values[i] = (float)array[i].GetValue<double>();
            return values;
        }

        private static List<long> Longs(JsonNode array)
        {
            return array is JsonArray ? array.AsArray().Select(n => (long)n.GetValue<double>()).ToList() : new List<long>();
        }
    }
}
