// Stand-in for the game's server and its login SDK (namespace ZallaDexLogin), which are not rebuilt: the player's
// missions, items and reported stats kept in memory, with only the members that the pages and the example host call.
using System;
using System.Collections.Generic;

namespace ZallaDexLogin {
    public class Mission {
        public int missionID, complete, count, coin, xp;
        public string mName;
    }

    public enum StatsAction { spend }

    public class StatsQuery {
        public StatsAction action;
        public string stat;
        public int amount;

        public StatsQuery(StatsAction action, string stat, int amount) {
            this.action = action;
            this.stat = stat;
            this.amount = amount;
        }
    }

    public class ItemCount {
        public int AsInt;
    }

    // A key never held reads as null.
    public class ItemTable {
        readonly Dictionary<string, ItemCount> items = new Dictionary<string, ItemCount>();

        public ItemCount this[string key] {
            get { ItemCount count; items.TryGetValue(key, out count); return count; }
            set { items[key] = value; }
        }
    }

    public static class GameServer {
        // The current mission; one with missionID 0 when there is none.
        public static Mission LastMission = new Mission();
        public static readonly Queue<Mission> Missions = new Queue<Mission>();
        public static ItemTable ItemList = new ItemTable();
        public static readonly List<StatsQuery> Stats = new List<StatsQuery>();
        static Mission s_HandedOut;

        // Id 0 hands out the next mission; any other id claims the reward of the mission handed out last, once complete.
        public static void missionQuery(int id, Action<string, string> callback) {
            if (id == 0) {
                LastMission = s_HandedOut = Missions.Count > 0 ? Missions.Dequeue() : new Mission();
                callback(null, "mission " + LastMission.missionID);
            }
            else if (s_HandedOut != null && s_HandedOut.missionID == id && s_HandedOut.complete >= s_HandedOut.count) {
                s_HandedOut = null;
                callback(null, "claimed " + id);
            }
            else callback("mission " + id + " cannot be claimed", null);
        }

        public static void statsQuery(StatsQuery query, Action<string, string> callback) {
            Stats.Add(query);
            callback(null, "recorded");
        }

        public static void EmptyCallback(string error, string message) { }
    }
}
