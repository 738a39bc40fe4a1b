// The shop's goods as given, the milestones (player request 40) and the feedback (player request 31).
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;

namespace GameServer
{
    internal partial class Player
    {
        /// <summary> Milestone progress by milestone_condition (3, the days logged in, is counted from LoginDays). </summary>
        public Dictionary<int, int> Milestones = new Dictionary<int, int>();
        public HashSet<int> MilestonesTaken = new HashSet<int>();
        public HashSet<DateTime> LoginDays = new HashSet<DateTime>();
    }

    internal partial class Game
    {
        private const int LOGIN_DAYS = 3;

        /// <summary> A shop goods: each of its items, goods_num and the goods_giftnum beside it (the shop shows their sum). </summary>
        private void GiveGoods(Player player, JsonObject goods)
        {
            List<int> ids = Tables.Ints(Tables.Str(goods, "goods_itemid"));
            List<int> nums = Tables.Ints(Tables.Str(goods, "goods_num"));
            List<int> gifts = Tables.Ints(Tables.Str(goods, "goods_giftnum"));
            for (int i = 0; i < ids.Count && i < nums.Count; i++)
                Give(player, ids[i], nums[i] + (i < gifts.Count ? gifts[i] : 0));
        }

        /// <summary> Counts today's login and gives the milestone data the entry sends. </summary>
        private JsonObject EntryMilestones(Player player)
        {
            player.LoginDays.Add(DateTimeOffset.UtcNow.ToOffset(TimeSpan.FromHours(8)).Date);
            return MilestoneData(player);
        }

        private int MilestoneProgress(Player player, JsonObject row)
        {
            int condition = Tables.Int(row, "milestone_condition");
            int progress;
            if (condition == LOGIN_DAYS)
                return player.LoginDays.Count;
            return player.Milestones.TryGetValue(condition, out progress) ? progress : 0;
        }

        /// <summary> Each milestone's progress; -1 once its reward is taken. </summary>
        private JsonObject MilestoneData(Player player)
        {
            JsonObject data = new JsonObject();
            foreach (JsonObject row in _tables.Rows("milestone"))
            {
                int id = Tables.Int(row, "milestone_id");
                data[id.ToString()] = player.MilestonesTaken.Contains(id) ? -1 : MilestoneProgress(player, row);
            }
            return data;
        }

        /// <summary> A reached milestone (progress + item_num up to its need, as the client counts) gives its reward once. </summary>
        private void MilestoneReward(Player player, int id)
        {
            JsonObject row = _tables.Row("milestone", "milestone_id", id);
            if (row != null && !player.MilestonesTaken.Contains(id)
                && MilestoneProgress(player, row) + Tables.Int(row, "item_num") >= Tables.Int(row, "milestone_need"))
            {
                player.MilestonesTaken.Add(id);
                GiveList(player, Tables.Str(row, "reward_itemid"), Tables.Str(row, "item_count"), 1);
            }
            Send(player, 40, new JsonObject { ["milestoneData"] = MilestoneData(player) });
        }

        /// <summary> A player's feedback is kept and printed for the staff. </summary>
        private static void Feedback(Player player, string text)
        {
            player.Feedback.Add(text);
            Console.WriteLine("[SERVER] feedback from " + player.Uid + ": " + text);
        }
    }
}
