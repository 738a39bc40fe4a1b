// The config tables the game server prices and rewards from (item, shop, seek_list, hide_item, dailytask), read from Data/ beside the assembly.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
    internal class Tables
    {
        private readonly Dictionary<string, List<JsonObject>> _tables = new Dictionary<string, List<JsonObject>>();

        /// <summary> Rows of a table: the JSON array in Data/**/NAME.json. </summary>
        public List<JsonObject> Rows(string name)
        {
            List<JsonObject> rows;
            if (!_tables.TryGetValue(name, out rows))
            {
                string dir = Path.Combine(AppContext.BaseDirectory, "Data");
                string file = Directory.Exists(dir) ? Directory.GetFiles(dir, name + ".json", SearchOption.AllDirectories).FirstOrDefault() : null;
                rows = file == null ? new List<JsonObject>() : JsonNode.Parse(File.ReadAllText(file)).AsArray().Select(n => n.AsObject()).ToList();
                _tables[name] = rows;
            }
            return rows;
        }

        /// <summary> The row whose KEY is ID, or null. </summary>
        public JsonObject Row(string name, string key, int id)
        {
            return Rows(name).FirstOrDefault(r => Int(r, key) == id);
        }

        public static string Str(JsonNode node, string key)
        {
            JsonNode value = node == null ? null : node[key];
            return value == null ? string.Empty : value.ToString();
        }

        public static int Int(JsonNode node, string key)
        {
            int value;
            return int.TryParse(Str(node, key), out value) ? value : 0;
        }

        public static long Long(JsonNode node, string key)
        {
            long value;
            return long.TryParse(Str(node, key), out value) ? value : 0;
        }

        /// <summary> "a;b;c" as numbers; those that are not numbers are left out. </summary>
        public static List<int> Ints(string list)
        {
            List<int> values = new List<int>();
            foreach (string part in list.Split(';'))
            {
                int value;
                if (int.TryParse(part, out value))
                    values.Add(value);
            }
            return values;
        }
    }
}
