// The game server's rooms (stand-in): matching a player into a room of the mode asked (filled with robot players up to the
// fewest the mode allows), the room's messages (protocol 512) in the order ServerConnection.RoomResponse reads them, and the
// room's timer through its states: wait, ready, hide, seek (find), over, result, and back to wait for the next round.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
    internal partial class Room
    {
        public readonly List<Player> Players = new List<Player>();
        public int Id;
        /// <summary> GameModel number: 1 normal, 2 arena, 3 chase, 4 zombie, 5 boss, 6 team. </summary>
        public int Mode;
        public int SceneId;
        /// <summary> enRoomState: 0 wait, 1 ready, 2 hide, 3 find, 4 over, 5 result. </summary>
        public int State;
        /// <summary> When the current state began (server ms); its length comes from the player_assignment row. </summary>
        public long StateTime;
        public int Round;
        /// <summary> 0: the hiders won, 1: the finders won (set when the seek ends, before OnRoomEnd). </summary>
        public byte WinType;
        /// <summary> Each player's reward list sent with the over message; OnRoomEnd may fill it. </summary>
        public readonly Dictionary<long, List<int>> Rewards = new Dictionary<long, List<int>>();
        /// <summary> A friends' room started by its owner: only its members, no other match joins it. </summary>
        public bool Closed;
        public JsonObject Assignment;
        public long NextRobotMove;
    }

    internal partial class Player
    {
        /// <summary> The room the player is in, or null. </summary>
        public Room Room;
        /// <summary> A player the server plays itself (no session). </summary>
        public bool Robot;
        /// <summary> enInGamePlayerState in the room: 0 wait, 1 hide, 2 find. </summary>
        public int State;
        public int Life;
        public int SelectItem;
        public int TeamId;
        public float[] Pos = new float[3];
        public float[] Rotation = new float[3];
    }

    internal partial class Game
    {
        private const int ROBOT_UID = 90001;
        private const long WAIT_MS = 1500;
        private readonly List<Room> _rooms = new List<Room>();
        private long _nextRobot = ROBOT_UID;
        private readonly Random _random = new Random();

        // Hooks that the other areas implement in their own files.
        /// <summary> A room request (512) of a type the rooms do not answer themselves (select a model, items...). </summary>
        partial void OnRoomAction(Room room, Player player, int type, JsonNode request);
        /// <summary> A player action (768: move, jump, strike...) in a room. </summary>
        partial void OnPlayerAction(Room room, Player player, int type, JsonNode request);
        /// <summary> The room has just entered a new state (its message sent). </summary>
        partial void OnRoomState(Room room, long now);
        /// <summary> Every tick, for each room. </summary>
        partial void OnRoomTick(Room room, long now);
        /// <summary> Every tick, for each room of the boss mode. </summary>
        partial void OnBossTick(Room room, long now);
        /// <summary> The seek has ended (WinType set): results and rewards, before the over message goes out. </summary>
        partial void OnRoomEnd(Room room);

        partial void OnRoom(Player player, int protocol, JsonNode request)
        {
            int type = Tables.Int(request, "type");
            Room room = player.Room;
            if (protocol == 768)
            {
                if (room != null && room.Mode == 5 && BossStruck(room, player, type, request))
                    return;
                if (room != null)
                    OnPlayerAction(room, player, type, request);
                return;
            }
            switch (type)
            {
                case 1:
                    Match(player, Tables.Str(request, "roomid"));
                    break;
                case 2:
                    LeaveRoom(player);
                    break;
                case 50:
                    OnRefreshBox(player);
                    break;
                default:
                    if (room != null)
                        OnRoomAction(room, player, type, request);
                    break;
            }
        }

        partial void OnTick(long now)
        {
            foreach (Room room in _rooms.ToList())
            {
                foreach (Player gone in room.Players.Where(p => !p.Robot && p.Session == null).ToList())
                    LeaveRoom(gone);
                if (!room.Players.Any(p => !p.Robot))
                {
                    Close(room);
                    continue;
                }
                RoomTimer(room, now);
                OnRoomTick(room, now);
                if (room.Mode == 5)
                    OnBossTick(room, now);
            }
        }

        /// <summary> "-N": a room of mode N (a waiting one with room, or a new one); a room id: that room. </summary>
        private void Match(Player player, string roomId)
        {
            if (player.Room != null)
                LeaveRoom(player);
            int id;
            int.TryParse(roomId, out id);
            Room room;
            if (id < 0)
            {
                JsonObject assignment = _tables.Rows("player_assignment").FirstOrDefault(r => Tables.Int(r, "use_confine") == -id);
                room = _rooms.FirstOrDefault(r => r.Mode == -id && !r.Closed && r.State == 0 && r.Players.Count(p => !p.Robot) < Tables.Int(assignment, "room_max"));
                if (room == null && assignment != null)
                    room = NewRoom(-id);
            }
            else
                room = _rooms.FirstOrDefault(r => r.Id == id);
            if (room == null)
            {
                player.Session.Send(65536, new JsonObject { ["msg"] = "tip_84" });
                return;
            }
            JoinRoom(room, player);
        }

        private Room NewRoom(int mode)
        {
            Room room = new Room { Id = (int)_nextId++, Mode = mode, StateTime = Now() };
            room.Assignment = _tables.Rows("player_assignment").FirstOrDefault(r => Tables.Int(r, "use_confine") == mode);
            string name = ((GameModelName)mode).ToString();
            List<JsonObject> scenes = _tables.Rows("scene").Where(s => Tables.Str(s, "scene_confine").Split('|').Contains(name)).ToList();
            room.SceneId = scenes.Count == 0 ? 0 : Tables.Int(scenes[room.Id % scenes.Count], "scene_id");
            _rooms.Add(room);
            return room;
        }

        /// <summary> Puts the player in the room: the room with everyone in it to the player, the player to the others. </summary>
        internal void JoinRoom(Room room, Player player)
        {
            player.Room = room;
            player.State = 0;
            player.Life = 0;
            room.Players.Add(player);
            SendRoom(player, 1, new JsonObject
            {
                ["room"] = new JsonObject { ["roomid"] = room.Id.ToString(), ["state"] = room.State, ["roomtype"] = room.SceneId, ["starttime"] = room.StateTime },
                ["playerList"] = new JsonArray(room.Players.Select(p => (JsonNode)InRoomPlayer(p)).ToArray()),
            });
            foreach (Player other in room.Players.Where(p => p != player))
                SendRoom(other, 3, new JsonObject { ["uid"] = player.Uid, ["pm"] = InRoomPlayer(player) });
        }

        private void LeaveRoom(Player player)
        {
            Room room = player.Room;
            if (room == null)
                return;
            room.Players.Remove(player);
            player.Room = null;
            SendRoom(player, 2, new JsonObject { ["uid"] = player.Uid });
            foreach (Player other in room.Players)
                SendRoom(other, 4, new JsonObject { ["uid"] = player.Uid });
        }

        private void Close(Room room)
        {
            foreach (Player player in room.Players)
                player.Room = null;
            room.Players.Clear();
            _rooms.Remove(room);
        }

        /// <summary> Seconds the room stays in its state, from its player_assignment row (the wait: until it has its players). </summary>
        private long StateLength(Room room)
        {
            switch (room.State)
            {
                case 1: return Tables.Int(room.Assignment, "readtime_sys") * 1000L;
                case 2: return Tables.Int(room.Assignment, "readtime_player") * 1000L;
                case 3: return Tables.Int(room.Assignment, "gametime_max") * 1000L;
                case 4: return Tables.Int(room.Assignment, "endtime_sys") * 1000L;
                case 5: return Tables.Int(room.Assignment, "endwaittime_sys") * 1000L;
                default: return WAIT_MS;
            }
        }

        private int MinPlayers()
        {
            return Math.Max(2, Tables.Int(_tables.Row("constant", "functionid", 8), "parameter"));
        }

        private void RoomTimer(Room room, long now)
        {
            if (room.State == 3 && room.Players.Any(p => p.State == 2) && !room.Players.Any(p => p.State == 1 && p.Life > 0))
                room.StateTime = now - StateLength(room);
            if (room.State == 3 && room.Players.Any(p => p.State == 1) && !room.Players.Any(p => p.State == 2 && (p.Life > 0 || p.ReviveAt > 0)))
                room.StateTime = now - StateLength(room);
            if (room.State == 2 || room.State == 3)
                MoveRobots(room, now);
            if (now - room.StateTime < StateLength(room))
                return;
            room.StateTime = now;
            switch (room.State)
            {
                case 0:
                    while (room.Players.Count < MinPlayers())
                        JoinRoom(room, NewRobot());
                    room.State = 1;
                    room.Round++;
                    foreach (Player player in room.Players)
                        player.State = 0;
                    SendAll(room, 10, new JsonObject { ["time"] = now, ["levelid"] = room.SceneId });
                    break;
                case 1:
                    room.State = 2;
                    AssignSides(room);
                    SendAll(room, 11, new JsonObject { ["time"] = now, ["playerList"] = new JsonArray(room.Players.Select(p => (JsonNode)InRoomPlayer(p)).ToArray()) });
                    foreach (Player robot in room.Players.Where(p => p.Robot && p.State == 1))
                        SendAll(room, 6, new JsonObject { ["uid"] = robot.Uid, ["modeid"] = robot.SelectItem });
                    break;
                case 2:
                    room.State = 3;
                    room.SeekTime = now;
                    SendAll(room, 12, new JsonObject { ["time"] = now });
                    break;
                case 3:
                    room.State = 4;
                    room.WinType = (byte)(room.Players.Any(p => p.State == 1 && p.Life > 0) ? 0 : 1);
                    room.Rewards.Clear();
                    OnRoomEnd(room);
                    if (room.Mode == 2)
                        ArenaEnd(room);
                    foreach (Player player in room.Players)
                    {
                        List<int> rewards;
                        room.Rewards.TryGetValue(player.Uid, out rewards);
                        SendRoom(player, 13, new JsonObject { ["time"] = now, ["winType"] = room.WinType, ["rewardList"] = List(rewards ?? new List<int>()) });
                    }
                    break;
                case 4:
                    room.State = 5;
                    SendAll(room, 14, new JsonObject());
                    break;
                default:
                    room.State = 0;
                    foreach (Player player in room.Players)
                        player.State = 0;
                    SendAll(room, 15, new JsonObject());
                    break;
            }
            OnRoomState(room, now);
        }

        private Player NewRobot()
        {
            long uid = _nextRobot++;
            return new Player { Uid = uid, Name = "robot" + uid, UName = "Robot" + (uid - ROBOT_UID + 1), Robot = true,
                                SelRole = Tables.Int(_tables.Rows("seek_list").FirstOrDefault(), "seek_id") };
        }

        /// <summary> The room's seek_num finders (the last ones in, one further each round), the others hide; each at its start place. </summary>
        private void AssignSides(Room room)
        {
            JsonObject scene = _tables.Row("scene", "scene_id", room.SceneId);
            int seekNum = Math.Max(1, Tables.Int(room.Assignment, "seek_num"));
            int count = room.Players.Count;
            JsonObject hideItem = _tables.Rows("hide_item").FirstOrDefault(h => Tables.Int(h, "scene_id") == room.SceneId && Tables.Int(h, "unlock_type") == 0);
            for (int i = 0; i < count; i++)
            {
                Player player = room.Players[i];
                bool finder = ((i - (room.Round - 1)) % count + count) % count >= count - seekNum;
                player.State = finder ? 2 : 1;
                player.TeamId = 0;
                float[] start = Floats(Tables.Str(scene, finder ? "startpositons_find" : "startpositons_hide"));
                player.Pos = new[] { start[0] + (finder ? 0 : 2 * i), start[1], start[2] };
                player.Rotation = new float[3];
                if (finder)
                {
                    JsonObject role = _tables.Row("seek_list", "seek_id", player.SelRole) ?? _tables.Rows("seek_list").FirstOrDefault();
                    player.Life = Tables.Int(role, "seek_hp");
                    player.SelectItem = 0;
                }
                else
                {
                    player.SelectItem = Tables.Int(hideItem, "hide_id");
                    player.Life = Tables.Int(hideItem, "hide_hp");
                }
            }
        }

        /// <summary> Robots walk a little each second while the room plays. </summary>
        private void MoveRobots(Room room, long now)
        {
            if (now < room.NextRobotMove)
                return;
            room.NextRobotMove = now + 1000;
            foreach (Player robot in room.Players.Where(p => p.Robot && p.Life > 0 && (p.State == 2 ? room.State == 3 : p.State == 1)))
            {
                float[] speed = { (float)(_random.NextDouble() * 2 - 1), 0, (float)(_random.NextDouble() * 2 - 1) };
                robot.Pos = new[] { robot.Pos[0] + speed[0], robot.Pos[1], robot.Pos[2] + speed[2] };
                foreach (Player other in room.Players.Where(p => p != robot && p.Session != null))
                    other.Session.Send(768, new JsonObject { ["type"] = 1, ["uid"] = robot.Uid, ["pos"] = Vector(robot.Pos), ["speep"] = Vector(speed) });
            }
        }

        private static float[] Floats(string text)
        {
            float[] values = new float[3];
            string[] parts = text.Split(',');
            for (int i = 0; i < 3 && i < parts.Length; i++)
                float.TryParse(parts[i], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out values[i]);
            return values;
        }

        internal static JsonObject Vector(float[] v)
        {
            return new JsonObject { ["x"] = v[0], ["y"] = v[1], ["z"] = v[2] };
        }

        /// <summary> A player as the room's lists carry it (InRoomPlayerManager). </summary>
        internal static JsonObject InRoomPlayer(Player player)
        {
            return new JsonObject
            {
                ["uid"] = player.Uid, ["uname"] = player.UName, ["namecolor"] = player.NameColor, ["selectItem"] = player.SelectItem,
                ["selrole"] = player.SelRole, ["state"] = player.State, ["pos"] = Vector(player.Pos), ["speep"] = Vector(new float[3]),
                ["rotation"] = Vector(player.Rotation), ["life"] = player.Life, ["lv"] = player.Lv, ["islock"] = 0, ["teamid"] = player.TeamId,
            };
        }

        /// <summary> A room message (512) of this type to the player, if connected. </summary>
        internal static void SendRoom(Player player, int type, JsonObject body)
        {
            body["type"] = type;
            if (player.Session != null)
                player.Session.Send(512, body);
        }

        internal static void SendAll(Room room, int type, JsonObject body)
        {
            foreach (Player player in room.Players)
                SendRoom(player, type, (JsonObject)body.DeepClone());
        }

        /// <summary> The GameModel names that scene_confine lists. </summary>
        private enum GameModelName
        {
            Teach = 0, Normal = 1, Arena = 2, Chase = 3, Zombie = 4, Boss = 5, Team = 6,
        }
    }
}
