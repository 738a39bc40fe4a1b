// The game server's boss mode (stand-in): in a boss room's seek the boss (uid -1000) joins with boss_hp from the constant table,
// charges (room message 100) a second later and, boss_attack_time seconds after that, attacks (101), taking a seeker's damage from every hider still
// standing; the finders strike it (768 type 4 on -1000, the robots every few seconds), each strike one hp (21), and its death (20)
// ends the seek. The boss leaves the room when the seek is over.
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
    internal partial class Room
    {
        /// <summary> The boss's hp in this round's seek (0: no boss, or beaten). </summary>
        public int BossHp;
        /// <summary> The round the boss came in. </summary>
        public int BossRound;
        /// <summary> When the boss charges next, when its charged attack comes (0: not charging), when the robots strike it next (server ms). </summary>
        public long BossCharge;
        public long BossAttack;
        public long BossStrike;
    }

    internal partial class Game
    {
        private const long BOSS_UID = -1000;
        private const long ROBOT_STRIKE_MS = 3000;
        /// <summary> The boss charges this long after it comes in or attacks; its attack comes boss_attack_time seconds after. </summary>
        private const long BOSS_CHARGE_MS = 1000;
        /// <summary> The boss model's radius (Boss.cs: a capsule of 0.4 scaled 6 times) and a little more. </summary>
        private const float BOSS_REACH = 3f;

        partial void OnBossTick(Room room, long now)
        {
            if (room.State == 3 && room.BossRound != room.Round)
            {
                room.BossRound = room.Round;
                room.BossHp = BossConstant("boss_hp");
                room.BossStrike = now + ROBOT_STRIKE_MS;
                SendAll(room, 3, new JsonObject { ["uid"] = BOSS_UID, ["pm"] = new JsonObject
                {
                    ["uid"] = BOSS_UID, ["uname"] = "Boss", ["state"] = 0, ["life"] = room.BossHp, ["lv"] = 1,
                    ["pos"] = Vector(new float[3]), ["speep"] = Vector(new float[3]), ["rotation"] = Vector(new float[3]),
                } });
                room.BossCharge = now + BOSS_CHARGE_MS;
                room.BossAttack = 0;
                return;
            }
            if (room.State != 3)
            {
                if (room.BossRound == room.Round && room.BossCharge != 0)
                {
                    room.BossCharge = 0;
                    SendAll(room, 4, new JsonObject { ["uid"] = BOSS_UID });
                }
                return;
            }
            if (room.BossHp <= 0)
                return;
            if (room.BossAttack == 0 && now >= room.BossCharge)
            {
                room.BossAttack = now + BossConstant("boss_attack_time") * 1000L;
                SendAll(room, 100, new JsonObject());
            }
            if (room.BossAttack != 0 && now >= room.BossAttack)
            {
                SendAll(room, 101, new JsonObject());
                int damage = Tables.Int(_tables.Rows("seek_list").FirstOrDefault(), "seek_damage");
                foreach (Player hider in room.Players.Where(p => p.State == 1 && p.Life > 0))
                {
                    hider.Life = System.Math.Max(0, hider.Life - damage);
                    SendAll(room, 21, new JsonObject { ["uid"] = hider.Uid, ["life"] = hider.Life });
                    if (hider.Life == 0)
                        SendAll(room, 20, new JsonObject { ["sourceid"] = BOSS_UID, ["targetid"] = hider.Uid });
                }
                room.BossAttack = 0;
                room.BossCharge = now + BOSS_CHARGE_MS;
            }
            if (now >= room.BossStrike)
            {
                room.BossStrike = now + ROBOT_STRIKE_MS;
                foreach (Player robot in room.Players.Where(p => p.Robot && p.State == 2 && p.Life > 0).ToList())
                {
                    foreach (Player other in room.Players.Where(p => p.Session != null))
                        other.Session.Send(768, new JsonObject { ["type"] = 4, ["uid"] = robot.Uid, ["targetid"] = BOSS_UID, ["pos"] = Vector(robot.Pos), ["rotation"] = Vector(robot.Rotation) });
                    StrikeBoss(room, robot, now);
                }
            }
        }

        /// <summary> A finder's strike (768 type 4) on the boss: handed on to the others and counted. False for any other action.
        /// A player's client strikes the boss's model as on no player (-1): its place, within the model's reach of the scene's boss place, tells the boss. </summary>
        private bool BossStruck(Room room, Player player, int type, JsonNode request)
        {
            long target = Tables.Long(request, "targetid");
            if (type == 4 && target == -1 && Ground(Floats(request["pos"]), Floats(Tables.Str(_tables.Row("scene", "scene_id", room.SceneId), "startpositons_boss"))) <= BOSS_REACH)
                target = BOSS_UID;
            if (type != 4 || target != BOSS_UID || room.State != 3 || room.BossHp <= 0 || player.State != 2)
                return false;
            foreach (Player other in room.Players.Where(p => p != player && p.Session != null))
                other.Session.Send(768, new JsonObject { ["type"] = 4, ["uid"] = player.Uid, ["targetid"] = BOSS_UID, ["pos"] = Vector(Floats(request["pos"])), ["rotation"] = Vector(Floats(request["rotation"])) });
            StrikeBoss(room, player, Now());
            return true;
        }

        private void StrikeBoss(Room room, Player striker, long now)
        {
            room.BossHp--;
            SendAll(room, 21, new JsonObject { ["uid"] = BOSS_UID, ["life"] = room.BossHp });
            if (room.BossHp > 0)
                return;
            SendAll(room, 20, new JsonObject { ["sourceid"] = striker.Uid, ["targetid"] = BOSS_UID });
            // the boss beaten ends the seek: the hiders still standing win
            room.StateTime = now - StateLength(room);
        }

        private int BossConstant(string name)
        {
            return Tables.Int(_tables.Rows("constant").FirstOrDefault(r => Tables.Str(r, "functionname") == name), "parameter");
        }
    }
}
