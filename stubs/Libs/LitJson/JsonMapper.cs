// Stand-in for LitJson's JsonMapper: parsing and object mapping handed on to Newtonsoft.Json.
using Newtonsoft.Json;

namespace LitJson
{
    public class JsonMapper
    {
        // Date-like strings stay strings, as in LitJson.
        internal static readonly JsonSerializerSettings Settings = new JsonSerializerSettings { DateParseHandling = DateParseHandling.None };

        public static JsonData ToObject(string json)
        {
            return JsonConvert.DeserializeObject<JsonData>(json, Settings);
        }

        public static T ToObject<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json, Settings);
        }

        public static string ToJson(object obj)
        {
            return JsonConvert.SerializeObject(obj, Settings);
        }
    }
}
