// The game server's room results (stand-in): when the seek ends, each player's numbers from what the room recorded
// (who was found, by whom, when), the rewards added to the accounts (a level reached gives the level table's reward),
// and the daily tasks, milestones and wishes that a game counts.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
    /// <summary> A hider found in the seek: by whom (null: not known) and when (server ms). </summary>
    internal class RoomFind
    {
        public Player Finder;
        public Player Hider;
        public long Time;
    }

    internal partial class Room
    {
        /// <summary> When the seek began (server ms). </summary>
        public long SeekTime;
        /// <summary> The round's finds in order (RecordFind). </summary>
        public readonly List<RoomFind> Finds = new List<RoomFind>();
    }

    internal partial class Game
    {
        private const int EXP = 103;
        /// <summary> Gold a finder gets for each hider found; a hider for each second hidden. </summary>
        private const int FIND_GOLD = 10;
        private const int HIDE_GOLD = 1;

        /// <summary> The finder found the hider now: the room's play calls it when a hider is found. </summary>
        internal void RecordFind(Room room, Player finder, Player hider, long now)
        {
            room.Finds.Add(new RoomFind { Finder = finder, Hider = hider, Time = now });
        }

        /// <summary> Each player's result and rewards from the round's finds; the hiders are those who hid at its start
        /// (a hider out of life and not recorded counts as found at the end). Team mode: a team scores for each hider of the
        /// other team found, the higher score wins. Every player gets team_reward, the winners reward_win as well. </summary>
        partial void OnRoomEnd(Room room)
        {
            long now = Now();
            List<Player> hiders = room.Players.Where(p => p.State == 1 || room.Finds.Any(f => f.Hider == p)).ToList();
            foreach (Player hider in hiders.Where(h => h.Life <= 0 && !room.Finds.Any(f => f.Hider == h)))
                RecordFind(room, null, hider, now);
            int[] scores = new int[2];
            foreach (RoomFind find in room.Finds)
                scores[find.Hider.TeamId == 0 ? 1 : 0]++;
            int winTeam = scores[0] > scores[1] ? 0 : scores[1] > scores[0] ? 1 : -1;
            int alive = hiders.Count(h => !room.Finds.Any(f => f.Hider == h));
            JsonArray results = new JsonArray();
            // those who came in during the round only watch: no result, no reward
            foreach (Player player in room.Players.Where(p => p.State == 2 || hiders.Contains(p)))
            {
                bool hider = hiders.Contains(player);
                RoomFind found = room.Finds.FirstOrDefault(f => f.Hider == player);
                int kills = room.Finds.Count(f => f.Finder == player);
                int hideTime = hider ? (int)(((found == null ? now : found.Time) - room.SeekTime) / 1000) : 0;
                int killReward = kills * FIND_GOLD;
                int aliveReward = hideTime * HIDE_GOLD;
                bool win = room.Mode == 6 ? player.TeamId == winTeam : hider == (room.WinType == 0);
                int gold = Reward("team_reward", GOLD) + (win ? Reward("reward_win", GOLD) : 0) + killReward + aliveReward;
                int exp = Reward("team_reward", EXP) + (win ? Reward("reward_win", EXP) : 0);
                room.Rewards[player.Uid] = new List<int> { GOLD, gold, EXP, exp };
                results.Add(new JsonObject
                {
                    ["uid"] = player.Uid, ["killcount"] = kills, ["killReward"] = killReward, ["aliveReward"] = aliveReward, ["hidetime"] = hideTime,
                    ["killrate"] = hiders.Count == 0 ? 0f : (float)kills / hiders.Count, ["perrate"] = hider ? (float)alive / hiders.Count : 0f,
                });
                if (!player.Robot)
                    Settle(player, gold, exp, kills);
            }
            SendAll(room, 16, new JsonObject { ["inRoomResultData"] = new JsonObject { ["playerResultDataList"] = results, ["alivehidecount"] = alive } });
            room.Finds.Clear();
        }

        /// <summary> The count of the item in a reward_constant row. </summary>
        private int Reward(string name, int item)
        {
            JsonObject row = _tables.Rows("reward_constant").FirstOrDefault(r => Tables.Str(r, "reward_name") == name);
            int index = Tables.Ints(Tables.Str(row, "reward_itemid")).IndexOf(item);
            return index < 0 ? 0 : Tables.Ints(Tables.Str(row, "item_count"))[index];
        }

        /// <summary> Adds a game's gold and experience (each level reached gives its player_level reward) and counts the game
        /// and its finds on the daily tasks, milestones and wishes; tells the player each. </summary>
        private void Settle(Player player, int gold, int exp, int kills)
        {
            Give(player, GOLD, gold);
            player.Exp += exp;
            JsonObject level = _tables.Row("player_level", "level", player.Lv);
            while (level != null && _tables.Row("player_level", "level", player.Lv + 1) != null && player.Exp >= Tables.Int(level, "exp"))
            {
                player.Exp -= Tables.Int(level, "exp");
                player.Lv++;
                level = _tables.Row("player_level", "level", player.Lv);
                GiveList(player, Tables.Str(level, "reward_itemid"), Tables.Str(level, "item_count"), 1);
            }
            Send(player, 4, new JsonObject { ["lv"] = player.Lv, ["exp"] = player.Exp });
            // daily tasks of a game (task_type 1 in one game, 2 and 3 in all): parameter 1 counts games, 2 finds (-1: reward taken)
            foreach (int id in player.Tasks.Keys.ToList())
            {
                JsonObject task = _tables.Row("dailytask", "dailytask_id", id);
                int type = Tables.Int(task, "task_type");
                int parameter = Tables.Int(task, "task_parameter");
                int count = parameter == 1 ? 1 : parameter == 2 ? kills : 0;
                if (player.Tasks[id] != -1 && type >= 1 && type <= 3)
                    player.Tasks[id] = type == 1 ? Math.Max(player.Tasks[id], count) : player.Tasks[id] + count;
            }
            Send(player, 10, new JsonObject { ["taskData"] = Dict(player.Tasks) });
            // milestones by condition: 1 the most finds in one game, 2 the games in all
            int most;
            player.Milestones.TryGetValue(1, out most);
            player.Milestones[1] = Math.Max(most, kills);
            player.Milestones[2] = player.Milestones.TryGetValue(2, out most) ? most + 1 : 1;
            Send(player, 40, new JsonObject { ["milestoneData"] = MilestoneData(player) });
            WishProgress(player, 2, 1);
            WishProgress(player, 1, kills);
            SendActivityData(player);
        }
    }
}
