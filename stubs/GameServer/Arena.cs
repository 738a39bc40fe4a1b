// The game server's arena (stand-in): a star for each arena game won, the grade of every five stars (rank_game rows),
// and the grade's reward (ranking_id / ranking_quantity) taken once a grade.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
    internal partial class Player
    {
        /// <summary> The season (month, server time) the account's stars count for. </summary>
        public int StarMonth = Game.ArenaMonth(0);
    }

    internal partial class Game
    {
        /// <summary> A season is a month of the server's time (UTC+8, as the client's serverDate): its number, months ago. </summary>
        internal static int ArenaMonth(int monthsAgo)
        {
            DateTime now = DateTimeOffset.UtcNow.ToOffset(TimeSpan.FromHours(8)).DateTime.AddMonths(-monthsAgo);
            return now.Year * 12 + now.Month - 1;
        }

        /// <summary> At a heartbeat (the client dates the settlement by the server's time it tells), once a season ended since the
        /// account's stars: 23 with the last season's stars (0 if the account played none of it), that grade's season reward
        /// (rank_game rankmonths_*), and the new season's stars from none. </summary>
        private void ArenaSeason(Player player)
        {
            if (player == null || player.Session == null || player.StarMonth >= ArenaMonth(0))
                return;
            int stars = player.StarMonth == ArenaMonth(1) ? player.StarCount : 0;
            JsonObject row = _tables.Rows("rank_game")[Math.Min(Math.Max((stars - 1) / 5, 0), _tables.Rows("rank_game").Count - 1)];
            Send(player, 23, new JsonObject { ["lastMonthStarCount"] = stars });
            GiveList(player, Tables.Str(row, "rankmonths_id"), Tables.Str(row, "rankmonths_quantity"), 1);
            player.StarCount = 0;
            player.GetReward = 0;
            player.StarMonth = ArenaMonth(0);
            SelfRank(player);
        }

        /// <summary> The grade the stars reach, as the client counts it: one each five stars, at most the last rank_game row. </summary>
        private int ArenaGrade(Player player)
        {
            return Math.Min((player.StarCount - 1) / 5, _tables.Rows("rank_game").Count - 1);
        }

        /// <summary> Player request 22: the reward of the grade reached, once (bit 1 &lt;&lt; grade of GetReward); grade 0 has none. </summary>
        private void ArenaReward(Player player, int grade)
        {
            int bit = 1 << grade;
            if (grade > 0 && grade == ArenaGrade(player) && (player.GetReward & bit) == 0)
            {
                JsonObject row = _tables.Rows("rank_game")[grade];
                player.GetReward |= bit;
                GiveList(player, Tables.Str(row, "ranking_id"), Tables.Str(row, "ranking_quantity"), 1);
            }
            SelfRank(player);
        }

        /// <summary> An arena game ended: each winner gains a star; everyone is told their rank. </summary>
        private void ArenaEnd(Room room)
        {
            foreach (Player player in room.Players.Where(p => !p.Robot))
            {
                if ((room.WinType == 0 && player.State == 1) || (room.WinType == 1 && player.State == 2))
                    player.StarCount++;
                SelfRank(player);
            }
        }

        /// <summary> Arena games won outside a test's view: stars added to the account of this name. </summary>
        public void AddArenaStars(string name, int stars)
        {
            lock (this)
                _byName[name].StarCount += stars;
        }

        /// <summary> Stars an account won in the last season (a test's view cannot wait for a month's end). </summary>
        public void SetLastSeasonStars(string name, int stars)
        {
            lock (this)
            {
                _byName[name].StarCount = stars;
                _byName[name].StarMonth = ArenaMonth(1);
            }
        }
    }
}
