// The accounts and players the servers stand-in keeps in memory, and its answers to the login and the player's requests.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
    internal partial class Player
    {
        public long Uid;
        public string Name;
        public string Password;
        public string Token;
        public string UName;
        public int ChangeNameCount;
        public int NameColor;
        public string Head = "7000000";
        public int Lv = 1;
        public int Exp;
        public int Guide;
        public int SelRole;
        public int StarCount;
        public int GetReward;
        public Dictionary<int, int> Items = new Dictionary<int, int>();
        public List<int> Roles = new List<int>();
        public List<int> HideItems = new List<int>();
        public SortedDictionary<int, int> Faces = new SortedDictionary<int, int>();
        public Dictionary<int, int> Tasks = new Dictionary<int, int>();
        public List<JsonObject> Mails = new List<JsonObject>();
        public List<string> Feedback = new List<string>();
        public Session Session;
    }

    internal partial class Game
    {
        private const int DIAMOND = 101;
        private const int GOLD = 102;
        private const int MEDAL = 104;

        private readonly Dictionary<string, Player> _byName = new Dictionary<string, Player>();
        private readonly Dictionary<long, Player> _byUid = new Dictionary<long, Player>();
        /// <summary> order id - (uid, goods id); removed once paid </summary>
        private readonly Dictionary<string, Tuple<long, int>> _orders = new Dictionary<string, Tuple<long, int>>();
        private readonly Tables _tables = new Tables();
        private long _nextUid = 10001;
        private long _nextId = 1;

        #region login server

        public JsonObject Register(string name, string password)
        {
            lock (this)
            {
                if (name == string.Empty || _byName.ContainsKey(name))
                    return Refuse("tip_72");
                return Admit(NewPlayer(name, password));
            }
        }

        public JsonObject Login(string name, string password)
        {
            lock (this)
            {
                Player player;
                if (!_byName.TryGetValue(name, out player) || player.Password == null || player.Password != password)
                    return Refuse("tip_68");
                return Admit(player);
            }
        }

        /// <summary> A device platform's account: the game account kept for its uid. </summary>
        public JsonObject Exchange(string platformUid)
        {
            lock (this)
            {
                if (platformUid == string.Empty)
                    return Refuse("tip_68");
                Player player;
                if (!_byName.TryGetValue("sdk_" + platformUid, out player))
                    player = NewPlayer("sdk_" + platformUid, null);
                return Admit(player);
            }
        }

        private static JsonObject Refuse(string wordId)
        {
            return new JsonObject { ["code"] = 1, ["msg"] = wordId };
        }

        private JsonObject Admit(Player player)
        {
            player.Token = Guid.NewGuid().ToString("N");
            return new JsonObject { ["code"] = 0, ["uid"] = player.Uid, ["token"] = player.Token, ["uname"] = player.UName };
        }

        private Player NewPlayer(string name, string password)
        {
            Player player = new Player { Uid = _nextUid++, Name = name, Password = password, UName = name };
            player.Items[GOLD] = 1000;
            player.Items[DIAMOND] = 100;
            JsonObject role = _tables.Rows("seek_list").FirstOrDefault(r => Tables.Int(r, "unlock_type") == 0);
            player.SelRole = Tables.Int(role, "seek_id");
            JsonObject color = _tables.Rows("item").FirstOrDefault(r => Tables.Int(r, "function_type") == 4 && Tables.Str(r, "item_parameter") == "-1");
            player.NameColor = Tables.Int(color, "item_id");
            HashSet<int> groups = new HashSet<int>();
            foreach (JsonObject task in _tables.Rows("dailytask"))
            {
                if (groups.Count == 3 || Tables.Int(task, "openlv") > player.Lv || !groups.Add(Tables.Int(task, "dailytask_groupid")))
                    continue;
                player.Tasks[Tables.Int(task, "dailytask_id")] = Tables.Int(task, "task_type") == 6 ? Tables.Int(task, "task_need") : 0;
            }
            player.Mails.Add(new JsonObject
            {
                ["id"] = _nextId++, ["mailType"] = 0, ["isget"] = 0, ["mailTitle"] = "Welcome", ["mailContent"] = "Welcome to the game.",
                ["itemidlist"] = GOLD.ToString(), ["itemcountlist"] = "100",
            });
            _byName[name] = player;
            _byUid[player.Uid] = player;
            return player;
        }

        #endregion

        #region game server

        public void Leave(Session session)
        {
            lock (this)
            {
                if (session.Player != null && session.Player.Session == session)
                    session.Player.Session = null;
            }
        }

        public void Handle(Session session, int protocol, JsonNode request)
        {
            lock (this)
            {
                if (protocol == 0)
                {
                    session.Send(0, new JsonObject { ["servertime"] = Now(), ["clienttime"] = Tables.Long(request, "time") });
                    OnHeartbeat(session);
                    OnWorldNotice(session);
                    ArenaSeason(session.Player);
                    return;
                }
                if (protocol == 256)
                {
                    Entry(session, Tables.Long(request, "uid"), Tables.Str(request, "token"));
                    return;
                }
                if (session.Player == null)
                    return;
                switch (protocol)
                {
                    case 1024:
                        PlayerRequest(session.Player, request);
                        break;
                    case 512:
                    case 768:
                        OnRoom(session.Player, protocol, request);
                        break;
                    case 1280:
                        OnChat(session.Player, request);
                        break;
                    case 1536:
                        OnActivity(session.Player, request);
                        break;
                    case 1792:
                        OnTeam(session.Player, request);
                        break;
                    case 2048:
                        OnFriend(session.Player, request);
                        break;
                }
            }
        }

        // Each area of the game answers its protocol in a file of its own.
        partial void OnRoom(Player player, int protocol, JsonNode request);
        partial void OnChat(Player player, JsonNode request);
        partial void OnActivity(Player player, JsonNode request);
        partial void OnTeam(Player player, JsonNode request);
        partial void OnFriend(Player player, JsonNode request);
        partial void OnTick(long now);
        /// <summary> The slot machine's refresh in a room (room request type 50). </summary>
        partial void OnRefreshBox(Player player);
        /// <summary> A real-money order of the player is paid (before its goods are credited). </summary>
        partial void OnPaid(Player player, int goodsId);
        /// <summary> A heartbeat was answered on this session (the client now knows the server's time). </summary>
        partial void OnHeartbeat(Session session);
        /// <summary> The same, for the world notice. </summary>
        partial void OnWorldNotice(Session session);

        /// <summary> Runs the timers of the rooms; the server calls it a few times a second. </summary>
        public void Tick()
        {
            lock (this)
                OnTick(Now());
        }

        private static long Now()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        }

        private void Entry(Session session, long uid, string token)
        {
            Player player;
            if (!_byUid.TryGetValue(uid, out player) || player.Token == null || player.Token != token)
            {
                session.Send(256, new JsonObject { ["serverTime"] = -1 });
                return;
            }
            player.Session = session;
            session.Player = player;
            session.Send(256, new JsonObject { ["serverTime"] = Now() });
            Send(player, 1, new JsonObject { ["pd"] = PlayerData(player) });
            Send(player, 10, new JsonObject { ["taskData"] = Dict(player.Tasks) });
            Send(player, 40, new JsonObject { ["milestoneData"] = EntryMilestones(player) });
            Send(player, 50, new JsonObject { ["mails"] = new JsonArray(player.Mails.Select(m => (JsonNode)m.DeepClone()).ToArray()) });
        }

        private static JsonObject PlayerData(Player player)
        {
            return new JsonObject
            {
                ["uid"] = player.Uid, ["uname"] = player.UName, ["changenamecount"] = player.ChangeNameCount, ["namecolor"] = player.NameColor,
                ["head"] = player.Head, ["lv"] = player.Lv, ["exp"] = player.Exp, ["guideProgress"] = player.Guide, ["selrole"] = player.SelRole,
                ["itemList"] = Dict(player.Items), ["roleList"] = List(player.Roles), ["hideItemList"] = List(player.HideItems),
                ["equipFaceList"] = List(Enumerable.Range(0, player.Faces.Count == 0 ? 0 : player.Faces.Keys.Max() + 1)
                                         .Select(i => player.Faces.ContainsKey(i) ? player.Faces[i] : -1)),
            };
        }

        private static JsonObject Dict(Dictionary<int, int> dict)
        {
            JsonObject json = new JsonObject();
            foreach (KeyValuePair<int, int> pair in dict)
                json[pair.Key.ToString()] = pair.Value;
            return json;
        }

        private static JsonArray List(IEnumerable<int> list)
        {
            return new JsonArray(list.Select(i => (JsonNode)i).ToArray());
        }

        /// <summary> A player answer (protocol 1024) of this type to the player, if connected. </summary>
        private static void Send(Player player, int type, JsonObject body)
        {
            body["type"] = type;
            if (player.Session != null)
                player.Session.Send(1024, body);
        }

        private void PlayerRequest(Player player, JsonNode request)
        {
            int id = Tables.Int(request, "id");
            int count = Tables.Int(request, "count");
            string str = Tables.Str(request, "str");
            switch (Tables.Int(request, "type"))
            {
                case 3:
                    ChangeName(player, str.Trim());
                    break;
                case 8:
                    if (Owns(player, id))
                    {
                        player.NameColor = id;
                        Send(player, 8, new JsonObject { ["colorid"] = id });
                    }
                    else
                        Send(player, 6, new JsonObject());
                    break;
                case 12:
                    player.Head = str;
                    Send(player, 12, new JsonObject { ["head"] = str });
                    break;
                case 9:
                    JsonObject role = _tables.Row("seek_list", "seek_id", id);
                    if (role != null && (player.Roles.Contains(id) || Tables.Int(role, "unlock_type") == 0))
                    {
                        player.SelRole = id;
                        Send(player, 9, new JsonObject { ["roleid"] = id });
                    }
                    else
                        Send(player, 6, new JsonObject());
                    break;
                case 5:
                    BuyItem(player, id);
                    break;
                case 13:
                    Shopping(player, id);
                    break;
                case 6:
                    UseItem(player, id, Math.Max(count, 1));
                    break;
                case 10:
                    TaskFinished(player, id);
                    break;
                case 30:
                    player.Guide = id;
                    Send(player, 30, new JsonObject());
                    break;
                case 14:
                    player.Faces[count] = id;
                    Send(player, 14, new JsonObject { ["index"] = count, ["itemid"] = id });
                    break;
                case 20:
                    Send(player, 20, new JsonObject { ["list"] = new JsonArray(_byUid.Values.Where(p => (p.StarCount - 1) / 5 == id)
                                                                                 .OrderByDescending(p => p.StarCount).Select(p => (JsonNode)RankData(p)).ToArray()) });
                    break;
                case 22:
                    ArenaReward(player, id);
                    break;
                case 21:
                    SelfRank(player);
                    break;
                case 51:
                    MailGift(player, Tables.Long(request, "mailid"));
                    break;
                case 52:
                    long mailId = Tables.Long(request, "mailid");
                    player.Mails.RemoveAll(m => Tables.Long(m, "id") == mailId);
                    Send(player, 52, new JsonObject { ["itemid"] = mailId });
                    break;
                case 31:
                    Feedback(player, str);
                    break;
                case 40:
                    MilestoneReward(player, id);
                    break;
                case 99:
                    player.Token = null;
                    break;
            }
        }

        private void ChangeName(Player player, string name)
        {
            int errcode = 0;
            JsonObject price = _tables.Row("shop", "goods_id", 4001);
            if (name == string.Empty)
                errcode = 2;
            else if (_byUid.Values.Any(p => p != player && p.UName == name))
                errcode = 3;
            else if (player.ChangeNameCount > 0 && !Pay(player, Tables.Int(price, "resourcetype"), Tables.Int(price, "goods_price")))
                errcode = 4;
            if (errcode == 0)
            {
                player.UName = name;
                player.ChangeNameCount++;
            }
            Send(player, 3, new JsonObject { ["nickname"] = player.UName, ["errcode"] = errcode });
        }

        private static int Currency(int unlockType)
        {
            return unlockType == 2 ? GOLD : unlockType == 3 ? DIAMOND : unlockType == 7 ? MEDAL : 0;
        }

        private int Count(Player player, int id)
        {
            int count;
            return player.Items.TryGetValue(id, out count) ? count : 0;
        }

        /// <summary> Takes the price in that currency, if the player has it (a price of nothing is free). </summary>
        private bool Pay(Player player, int currency, int price)
        {
            if (price <= 0)
                return true;
            if (currency == 0 || Count(player, currency) < price)
                return false;
            Give(player, currency, -price);
            return true;
        }

        private bool Owns(Player player, int id)
        {
            return Count(player, id) > 0 || Tables.Str(_tables.Row("item", "item_id", id), "item_parameter") == "-1";
        }

        /// <summary> Adds COUNT of an item (a role or a hiding object once) and tells the player its new count. </summary>
        private void Give(Player player, int id, int count, bool tell = true)
        {
            int now;
            if (_tables.Row("seek_list", "seek_id", id) != null || _tables.Row("hide_item", "hide_id", id) != null)
            {
                List<int> owned = _tables.Row("seek_list", "seek_id", id) != null ? player.Roles : player.HideItems;
                if (!owned.Contains(id))
                    owned.Add(id);
                now = 1;
            }
            else
                now = player.Items[id] = Count(player, id) + count;
            if (tell)
                Send(player, 2, new JsonObject { ["itemid"] = id, ["itemcount"] = now });
        }

        private void GiveList(Player player, string ids, string counts, int times)
        {
            List<int> idList = Tables.Ints(ids);
            List<int> countList = Tables.Ints(counts);
            for (int i = 0; i < idList.Count && i < countList.Count; i++)
                Give(player, idList[i], countList[i] * times);
        }

        private void BuyItem(Player player, int id)
        {
            JsonObject seek = _tables.Row("seek_list", "seek_id", id);
            JsonObject hide = _tables.Row("hide_item", "hide_id", id);
            JsonObject item = _tables.Row("item", "item_id", id);
            int currency = 0;
            int price = 0;
            bool owned = false;
            if (seek != null || hide != null)
            {
                JsonObject row = seek ?? hide;
                currency = Currency(Tables.Int(row, "unlock_type"));
                price = Tables.Int(row, "unlock_price");
                owned = seek != null ? player.Roles.Contains(id) : player.HideItems.Contains(id);
            }
            else if (item != null)
            {
                currency = Currency(Tables.Int(item, "item_parameter"));
                price = Tables.Int(item, "item_num");
            }
            if (owned || currency == 0 || !Pay(player, currency, price))
            {
                Send(player, 6, new JsonObject());
                return;
            }
            Give(player, id, 1, false);
            Send(player, 5, new JsonObject { ["itemid"] = id, ["itemcount"] = seek != null || hide != null ? 1 : Count(player, id) });
        }

        private void Shopping(Player player, int goodsId)
        {
            JsonObject goods = _tables.Row("shop", "goods_id", goodsId);
            string orderId = "-1";
            if (goods != null && Tables.Int(goods, "resourcetype") == 0)
            {
                orderId = "order" + _nextId++;
                _orders[orderId] = Tuple.Create(player.Uid, goodsId);
            }
            else if (goods != null && Pay(player, Tables.Int(goods, "resourcetype"), Tables.Int(goods, "goods_price")))
                GiveGoods(player, goods);
            Send(player, 13, new JsonObject { ["itemid"] = goodsId, ["orderId"] = orderId });
        }

        public void MarkPaid(string orderId)
        {
            lock (this)
            {
                Tuple<long, int> order;
                if (!_orders.TryGetValue(orderId, out order))
                    return;
                _orders.Remove(orderId);
                JsonObject goods = _tables.Row("shop", "goods_id", order.Item2);
                OnPaid(_byUid[order.Item1], order.Item2);
                GiveGoods(_byUid[order.Item1], goods);
            }
        }

        /// <summary> Uses COUNT of an item; a box (function 1 or 8) gives what its item_parameter / item_num list. </summary>
        private void UseItem(Player player, int id, int count)
        {
            if (Count(player, id) >= count)
            {
                Give(player, id, -count);
                JsonObject item = _tables.Row("item", "item_id", id);
                int function = Tables.Int(item, "function_type");
                if (function == 1 || function == 8)
                    GiveList(player, Tables.Str(item, "item_parameter"), Tables.Str(item, "item_num"), count);
            }
            Send(player, 6, new JsonObject());
        }

        private void TaskFinished(Player player, int id)
        {
            JsonObject task = _tables.Row("dailytask", "dailytask_id", id);
            int progress;
            if (task != null && player.Tasks.TryGetValue(id, out progress) && progress >= Tables.Int(task, "task_need"))
            {
                GiveList(player, Tables.Str(task, "reward_id"), Tables.Str(task, "reward_count"), 1);
                player.Tasks[id] = -1;
            }
            Send(player, 10, new JsonObject { ["taskData"] = Dict(player.Tasks) });
        }

        private void MailGift(Player player, long mailId)
        {
            JsonObject mail = player.Mails.FirstOrDefault(m => Tables.Long(m, "id") == mailId);
            if (mail == null || Tables.Int(mail, "isget") == 1)
                return;
            mail["isget"] = 1;
            GiveList(player, Tables.Str(mail, "itemidlist"), Tables.Str(mail, "itemcountlist"), 1);
            Send(player, 51, new JsonObject { ["itemid"] = mailId });
        }

        private static JsonObject RankData(Player player)
        {
            return new JsonObject
            {
                ["uid"] = player.Uid, ["starcount"] = player.StarCount, ["headid"] = player.Head, ["uname"] = player.UName,
                ["lv"] = player.Lv, ["viplv"] = 0, ["getReward"] = player.GetReward, ["maxgrade"] = 0,
            };
        }

        private void SelfRank(Player player)
        {
            int rank = _byUid.Values.Count(p => p.StarCount > player.StarCount) + 1;
            Send(player, 21, new JsonObject { ["selfRankData"] = RankData(player), ["selfRank"] = rank });
        }

        #endregion
    }
}
