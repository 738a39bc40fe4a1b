// The game server's activities (stand-in): first charge, super value gift, sign-in, wish, big roulette, invite codes,
// exchange codes (protocol 1536) and the slot machine's refresh in a room, answered from the activity tables and what each account has done.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
    internal partial class Player
    {
        /// <summary> first_pay_count: real-money orders paid; -1 once the first-charge gift is taken </summary>
        public int FirstPay;
        /// <summary> gift_box: super value gifts paid </summary>
        public int GiftBox;
        /// <summary> days signed this month, the made-up days (bit per day), time of the last sign (-1 never) </summary>
        public int SignCount;
        public int SignRepair;
        public long SignTime = -1;
        /// <summary> the day the wish belongs to, its task (-1 all three done) and the task's progress </summary>
        public long WishTime = -1;
        public int WishTask = -1;
        public int WishVal;
        public long RouletteTime = -1;
        public string InviteCode;
        /// <summary> uids of the players who entered this player's invite code </summary>
        public List<long> InviteUsers = new List<long>();
        /// <summary> giftcount: the invited_share_count of the last invite reward taken </summary>
        public int InviteGift;
        /// <summary> the invite code this player entered </summary>
        public string InviteUsed = string.Empty;
        public HashSet<string> CodesUsed = new HashSet<string>();
        /// <summary> the slot machine's refreshes in the round RefreshBoxRound of the room RefreshBoxRoom </summary>
        public int RefreshBoxCount;
        public Room RefreshBoxRoom;
        public int RefreshBoxRound;
        /// <summary> the session that has been sent the activity data </summary>
        public Session ActivitySession;
    }

    internal partial class Game
    {
        /// <summary> The exchange codes the server has handed out: code - its code_type in activity_exchange. </summary>
        private readonly Dictionary<string, string> _exchangeCodes = new Dictionary<string, string> { { "HIDE2026", "1" } };

        partial void OnActivity(Player player, JsonNode request)
        {
            if (Tables.Int(request, "type") == 2)
            {
                ExchangeCode(player, Tables.Str(request, "data").Trim());
                return;
            }
            int activityId = Tables.Int(request, "activityid");
            int f = Tables.Int(request, "f");
            string data = Tables.Str(request, "data");
            List<int> rewards = null;
            switch (activityId)
            {
                case 1:
                    if (player.FirstPay > 0)
                    {
                        rewards = GiveRows(player, _tables.Rows("activity_first_gift"), "reward_itemid", "item_count");
                        player.FirstPay = -1;
                    }
                    break;
                case 3:
                    rewards = Sign(player);
                    break;
                case 4:
                    rewards = f == 1 ? SaveWish(player) : TakeWish(player);
                    break;
                case 5:
                    rewards = Roulette(player);
                    break;
                case 6:
                    rewards = f == 0 ? EnterInvite(player, data.Trim()) : TakeInviteGift(player);
                    break;
            }
            SendActivityData(player);
            if (rewards != null)
                player.Session.Send(1536, new JsonObject
                {
                    ["type"] = 0, ["activityid"] = activityId, ["f"] = f, ["data"] = data, ["rewardlist"] = List(rewards),
                });
        }

        /// <summary> The activity data goes to a player once a session, after the first heartbeat's answer: the client counts its days by the server's time, which only a heartbeat tells it. </summary>
        partial void OnHeartbeat(Session session)
        {
            if (session.Player != null && session.Player.Session == session && session.Player.ActivitySession != session)
            {
                session.Player.ActivitySession = session;
                SendActivityData(session.Player);
            }
        }

        /// <summary> The account's activity data (ActivityResp type 1), after the day's changes. </summary>
        private void SendActivityData(Player player)
        {
            if (player.Session != null)
                player.Session.Send(1536, new JsonObject { ["type"] = 1, ["pad"] = ActivityData(player) });
        }

        private JsonObject ActivityData(Player player)
        {
            long now = Now();
            DateTime today = Day(now);
            if (player.InviteCode == null)
                player.InviteCode = player.Uid.ToString("D8");
            if (player.SignTime != -1 && (Day(player.SignTime).Month != today.Month || Day(player.SignTime).Year != today.Year))
            {
                player.SignCount = 0;
                player.SignRepair = 0;
            }
            // a new day's wish: once yesterday's wishes are taken (or there were none) the first task begins
            if ((player.WishTime == -1 || Day(player.WishTime) != today) && FinishedWishes(player) == 0)
                NextWish(player, 1, now);
            return new JsonObject
            {
                ["first_pay_count"] = player.FirstPay, ["gift_box"] = player.GiftBox, ["daily_count"] = player.SignCount,
                ["daily_repair"] = player.SignRepair, ["daily_time"] = player.SignTime, ["wish_time"] = player.WishTime,
                ["wish_task_id"] = player.WishTask, ["wish_task_val"] = player.WishVal, ["roulette_time"] = player.RouletteTime,
                ["invite_use_record"] = player.InviteUsed,
                ["icd"] = new JsonObject
                {
                    ["code"] = player.InviteCode, ["giftcount"] = player.InviteGift,
                    ["useplayer"] = string.Join(",", player.InviteUsers),
                },
            };
        }

        /// <summary> The date of a server time as the client counts it (UTC+8). </summary>
        private static DateTime Day(long time)
        {
            return DateTimeOffset.FromUnixTimeMilliseconds(time).ToOffset(TimeSpan.FromHours(8)).Date;
        }

        /// <summary> Gives the items of these rows' ID / COUNT lists; the reward list [id, count, ...]. </summary>
        private List<int> GiveRows(Player player, IEnumerable<JsonObject> rows, string ids, string counts)
        {
            List<int> rewards = new List<int>();
            foreach (JsonObject row in rows)
            {
                List<int> idList = Tables.Ints(Tables.Str(row, ids));
                List<int> countList = Tables.Ints(Tables.Str(row, counts));
                for (int i = 0; i < idList.Count && i < countList.Count; i++)
                {
                    Give(player, idList[i], countList[i]);
                    rewards.Add(idList[i]);
                    rewards.Add(countList[i]);
                }
            }
            return rewards;
        }

        /// <summary> A paid real-money order: the first charge is counted, the super value gift is bought. </summary>
        partial void OnPaid(Player player, int goodsId)
        {
            if (player.FirstPay >= 0)
                player.FirstPay++;
            if (goodsId == 4003)
                player.GiftBox++;
            SendActivityData(player);
        }

        /// <summary> Signs today, or once today is signed makes up the next missed day of the month for diamonds. </summary>
        private List<int> Sign(Player player)
        {
            long now = Now();
            DateTime today = Day(now);
            List<JsonObject> month = _tables.Rows("activity_sign_in").Where(r => Tables.Str(r, "sign_in_time").Split('-').ElementAtOrDefault(1) == today.Month.ToString()).ToList();
            if (player.SignCount >= month.Count)
                return null;
            if (player.SignTime == -1 || Day(player.SignTime) != today)
                player.SignTime = now;
            else
            {
                int repaired = Enumerable.Range(0, 31).Count(i => (player.SignRepair & (1 << i)) != 0);
                JsonObject set = _tables.Rows("activity_set").FirstOrDefault();
                if (player.SignCount >= today.Day || !Pay(player, DIAMOND, (repaired + 1) * Tables.Int(set, "sign_in_diamond")))
                    return null;
                player.SignRepair |= 1 << player.SignCount;
            }
            return GiveRows(player, new[] { month[player.SignCount++] }, "reward_itemid", "item_count");
        }

        /// <summary> How many of the day's three wish tasks are done (by the group of the current task). </summary>
        private int FinishedWishes(Player player)
        {
            if (player.WishTask == -1)
                return player.WishTime == -1 ? 0 : 3;
            return Tables.Int(_tables.Row("activity_wish_task", "wishtask_id", player.WishTask), "wishtask_groupid") - 1;
        }

        /// <summary> Starts a task of the group (or ends the day's wishes after the third); a login task is done at once. </summary>
        private void NextWish(Player player, int group, long now)
        {
            List<JsonObject> tasks = _tables.Rows("activity_wish_task").Where(r => Tables.Int(r, "wishtask_groupid") == group).ToList();
            JsonObject task = tasks.Count == 0 ? null : tasks[new Random().Next(tasks.Count)];
            player.WishTime = now;
            player.WishTask = task == null ? -1 : Tables.Int(task, "wishtask_id");
            player.WishVal = Tables.Int(task, "wishtask_confine") == 6 ? 1 : 0;
        }

        /// <summary> Counts progress on the current wish task of this confine (1 one game, 2 games in all ...). </summary>
        internal void WishProgress(Player player, int confine, int count)
        {
            JsonObject task = _tables.Row("activity_wish_task", "wishtask_id", player.WishTask);
            if (task != null && Tables.Int(task, "wishtask_confine") == confine && Day(player.WishTime) == Day(Now()))
                player.WishVal += count;
        }

        /// <summary> Today's task is done: its wish is kept for tomorrow and the next group's task begins. </summary>
        private List<int> SaveWish(Player player)
        {
            JsonObject task = _tables.Row("activity_wish_task", "wishtask_id", player.WishTask);
            if (task == null || Day(player.WishTime) != Day(Now()) || player.WishVal < Tables.Int(task, "wishtask_need"))
                return null;
            NextWish(player, Tables.Int(task, "wishtask_groupid") + 1, Now());
            return new List<int>();
        }

        /// <summary> Gives the wishes kept on an earlier day, and the day's first task begins. </summary>
        private List<int> TakeWish(Player player)
        {
            if (player.WishTime == -1 || Day(player.WishTime) == Day(Now()))
                return null;
            int finished = FinishedWishes(player);
            List<int> rewards = GiveRows(player, _tables.Rows("activity_wish_reward").Take(finished), "reward_itemid", "item_count");
            NextWish(player, 1, Now());
            return rewards;
        }

        /// <summary> A spin, once the wait of activity_set's roulette_time hours is over: draws one of activity_roulette_2's rows. </summary>
        private List<int> Roulette(Player player)
        {
            long now = Now();
            double hours = double.Parse(Tables.Str(_tables.Rows("activity_set").FirstOrDefault(), "roulette_time"), System.Globalization.CultureInfo.InvariantCulture);
            List<JsonObject> rows = _tables.Rows("activity_roulette_2");
            if (rows.Count == 0 || (player.RouletteTime != -1 && now - player.RouletteTime < hours * 3600000))
                return null;
            player.RouletteTime = now;
            return GiveRows(player, new[] { rows[new Random().Next(rows.Count)] }, "reward_itemid", "item_count");
        }

        /// <summary> Enters another player's invite code, once: this player gets the code reward, the owner counts one more friend (else tip_73, the code is not valid). </summary>
        private List<int> EnterInvite(Player player, string code)
        {
            Player owner = _byUid.Values.FirstOrDefault(p => p.InviteCode == code);
            if (player.InviteUsed != string.Empty || owner == null || owner == player)
            {
                player.Session.Send(65536, new JsonObject { ["msg"] = "tip_73" });
                return null;
            }
            player.InviteUsed = code;
            owner.InviteUsers.Add(player.Uid);
            SendActivityData(owner);
            return GiveRows(player, _tables.Rows("invited_share").Where(r => Tables.Int(r, "invited_share_condition") == 2), "reward_itemid", "item_count");
        }

        /// <summary> Takes the next invite reward whose friend count is reached. </summary>
        private List<int> TakeInviteGift(Player player)
        {
            JsonObject row = _tables.Rows("invited_share").Where(r => Tables.Int(r, "invited_share_condition") == 1)
                .OrderBy(r => Tables.Int(r, "invited_share_count"))
                .FirstOrDefault(r => Tables.Int(r, "invited_share_count") > player.InviteGift && Tables.Int(r, "invited_share_count") <= player.InviteUsers.Count);
            if (row == null)
                return null;
            player.InviteGift = Tables.Int(row, "invited_share_count");
            return GiveRows(player, new[] { row }, "reward_itemid", "item_count");
        }

        /// <summary> An exchange code gives its code type's items once to an account: errcode 1 unknown, 3 used. </summary>
        private void ExchangeCode(Player player, string code)
        {
            string codeType;
            int errcode = 0;
            if (!_exchangeCodes.TryGetValue(code, out codeType))
                errcode = 1;
            else if (!player.CodesUsed.Add(code))
                errcode = 3;
            else
                GiveRows(player, _tables.Rows("activity_exchange").Where(r => Tables.Str(r, "code_type") == codeType), "reward_id", "reward_count");
            player.Session.Send(1536, new JsonObject { ["type"] = 2, ["errcode"] = errcode, ["codetype"] = errcode == 0 ? int.Parse(codeType) : 0 });
        }

        /// <summary> The slot machine's refresh: up to box_max a round, each costing box_refresh gold times its number (free in a friends' room). </summary>
        partial void OnRefreshBox(Player player)
        {
            if (player.RefreshBoxRoom != player.Room || player.Room == null || player.RefreshBoxRound != player.Room.Round)
            {
                player.RefreshBoxRoom = player.Room;
                player.RefreshBoxRound = player.Room == null ? 0 : player.Room.Round;
                player.RefreshBoxCount = 0;
            }
            int max = Tables.Int(_tables.Rows("constant").FirstOrDefault(r => Tables.Str(r, "functionname") == "box_max"), "parameter");
            int price = Tables.Int(_tables.Rows("constant").FirstOrDefault(r => Tables.Str(r, "functionname") == "box_refresh"), "parameter");
            if (player.RefreshBoxCount < max && (player.Room != null && player.Room.Closed || Pay(player, GOLD, price * (player.RefreshBoxCount + 1))))
                player.RefreshBoxCount++;
            player.Session.Send(512, new JsonObject { ["type"] = 50, ["refreshBoxCount"] = player.RefreshBoxCount });
        }
    }
}
