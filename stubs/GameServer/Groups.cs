// The game server's friends' rooms (stand-in, protocol 1792): a player makes a room of a mode and map with a password,
// others see it in the list and join it with that password, the owner kicks a member or starts the game, and then every
// member goes into one game room of that mode and map that no other match joins.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
    internal class Team
    {
        public int Id;
        public string Name;
        public int RoomType;
        public string MapId;
        public string Password;
        public Player Lead;
        public readonly List<Player> Members = new List<Player>();
    }

    internal partial class Player
    {
        /// <summary> The friends' room the player waits in, or null. </summary>
        public Team Team;
    }

    internal partial class Game
    {
        private readonly List<Team> _teams = new List<Team>();

        partial void OnTeam(Player player, JsonNode request)
        {
            Team team = player.Team;
            switch (Tables.Int(request, "type"))
            {
                case 1:
                    LeaveTeam(player);
                    team = new Team
                    {
                        Id = (int)_nextId++, Name = Tables.Str(request, "name"), RoomType = Tables.Int(request, "roomtype"),
                        MapId = Tables.Str(request, "mapid"), Password = Tables.Str(request, "password"), Lead = player,
                    };
                    _teams.Add(team);
                    team.Members.Add(player);
                    player.Team = team;
                    SendTeam(player, 1, new JsonObject { ["team"] = TeamData(team) });
                    break;
                case 2:
                    JoinTeam(player, Tables.Int(request, "id"), Tables.Str(request, "password"));
                    break;
                case 3:
                    LeaveTeam(player);
                    break;
                case 4:
                    Player member = team == null || team.Lead != player ? null : team.Members.FirstOrDefault(m => m.Uid == Tables.Long(request, "memberid") && m != player);
                    if (member == null)
                        return;
                    foreach (Player other in team.Members)
                        SendTeam(other, 4, new JsonObject { ["memberid"] = member.Uid });
                    team.Members.Remove(member);
                    member.Team = null;
                    break;
                case 5:
                    if (team == null || team.Lead != player)
                        return;
                    foreach (Player other in team.Members)
                    {
                        other.Team = null;
                        if (other != player)
                            SendTeam(other, 5, new JsonObject());
                    }
                    _teams.Remove(team);
                    break;
                case 7:
                    SendTeam(player, 7, new JsonObject { ["teamlist"] = new JsonArray(_teams.Select(t => (JsonNode)TeamData(t, true)).ToArray()) });
                    break;
                case 11:
                    if (team != null && team.Lead == player)
                        StartTeam(team);
                    break;
            }
        }

        private void JoinTeam(Player player, int id, string password)
        {
            Team team = _teams.FirstOrDefault(t => t.Id == id);
            if (team == null || team.Password != (password ?? string.Empty))
            {
                SendTeam(player, 12, new JsonObject { ["errorCode"] = team == null ? 1 : 0 });
                return;
            }
            if (team.Members.Contains(player))
                return;
            LeaveTeam(player);
            foreach (Player other in team.Members)
                SendTeam(other, 6, new JsonObject { ["tm"] = Member(player) });
            team.Members.Add(player);
            player.Team = team;
            SendTeam(player, 2, new JsonObject { ["team"] = TeamData(team) });
        }

        /// <summary> A member leaves (the others are told); the owner leaving ends the friends' room. </summary>
        private void LeaveTeam(Player player)
        {
            Team team = player.Team;
            if (team == null)
                return;
            team.Members.Remove(player);
            player.Team = null;
            foreach (Player other in team.Members)
                SendTeam(other, team.Lead == player ? 5 : 3, new JsonObject { ["memberid"] = player.Uid });
            if (team.Lead == player)
            {
                foreach (Player other in team.Members)
                    other.Team = null;
                _teams.Remove(team);
            }
        }

        /// <summary> The owner starts: one closed game room of the mode, on the map chosen, with every member in it. </summary>
        private void StartTeam(Team team)
        {
            _teams.Remove(team);
            Room room = NewRoom(team.RoomType);
            room.Closed = true;
            JsonObject scene = _tables.Rows("scene").FirstOrDefault(s => Tables.Str(s, "scene_team") == team.MapId);
            if (scene != null)
                room.SceneId = Tables.Int(scene, "scene_id");
            foreach (Player member in team.Members)
            {
                member.Team = null;
                SendTeam(member, 11, new JsonObject());
                if (member.Room != null)
                    LeaveRoom(member);
                JoinRoom(room, member);
            }
        }

        /// <summary> A friends' room as GameTeam reads it; in the list a password shows only that there is one. </summary>
        private static JsonObject TeamData(Team team, bool listed = false)
        {
            return new JsonObject
            {
                ["id"] = team.Id, ["name"] = team.Name, ["roomtype"] = team.RoomType, ["mapid"] = team.MapId,
                ["password"] = listed && team.Password != string.Empty ? "***" : team.Password, ["leadid"] = team.Lead.Uid,
                ["leadname"] = team.Lead.UName, ["leadnamecolor"] = team.Lead.NameColor, ["memcount"] = team.Members.Count,
                ["memberList"] = new JsonArray(team.Members.Select(m => (JsonNode)Member(m)).ToArray()),
            };
        }

        private static JsonObject Member(Player player)
        {
            return new JsonObject { ["uid"] = player.Uid, ["uname"] = player.UName, ["head"] = player.Head, ["lv"] = player.Lv, ["namecolor"] = player.NameColor };
        }

        /// <summary> A friends' room answer (1792) of this type to the player, if connected. </summary>
        private static void SendTeam(Player player, int type, JsonObject body)
        {
            body["type"] = type;
            if (player.Session != null)
                player.Session.Send(1792, body);
        }
    }
}
