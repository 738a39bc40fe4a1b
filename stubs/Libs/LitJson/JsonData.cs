// Stand-in for LitJson's JsonData and JsonType: a parsed JSON value (object, array, string, number, bool).
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LitJson
{
    /// <summary>
    /// JSON is read and written here through Newtonsoft's JToken and JsonWriter rather than through
    /// LitJson's own reader and writer.
    /// </summary>
    public enum JsonType
    {
        None,
        Object,
        Array,
        String,
        Int,
        Long,
        Double,
        Boolean
    }

    [JsonConverter(typeof(JsonDataConverter))]
    public class JsonData
    {
        private JsonType _type;
        private object _value;
        private List<JsonData> _list;
        private OrderedDictionary<string, JsonData> _object;

        public JsonData()
        {
        }

        // Wraps a bool, int, long, double or string.
        public JsonData(object obj)
        {
            // A long in int range becomes Int and a float becomes Double here. LitJson keeps a
            // long as Long and throws on a float.
            if (obj is long l && l >= int.MinValue && l <= int.MaxValue)
            {
                obj = (int)l;
            }
            else if (obj is float f)
            {
                obj = (double)f;
            }
            _value = obj;
            switch (obj)
            {
                case bool: _type = JsonType.Boolean; break;
                case int: _type = JsonType.Int; break;
                case long: _type = JsonType.Long; break;
                case double: _type = JsonType.Double; break;
                case string: _type = JsonType.String; break;
                default: throw new ArgumentException("Unable to wrap the given object with JsonData");
            }
        }

        public int Count
        {
            // On a fresh JsonData this turns it into an empty object and gives 0. LitJson throws
            // until the instance has been made an array or object.
            get { return _type == JsonType.Array ? _list.Count : Obj().Count; }
        }

        public ICollection<string> Keys
        {
            get { return Obj().Keys; }
        }

        public bool IsArray { get { return _type == JsonType.Array; } }
        public bool IsObject { get { return _type == JsonType.Object; } }
        public bool IsString { get { return _type == JsonType.String; } }
        public bool IsInt { get { return _type == JsonType.Int; } }
        public bool IsLong { get { return _type == JsonType.Long; } }
        public bool IsDouble { get { return _type == JsonType.Double; } }
        public bool IsBoolean { get { return _type == JsonType.Boolean; } }

        public JsonData this[string name]
        {
            get { return Obj()[name]; }
            set { Obj()[name] = value; }
        }

        // An object's members are indexed in their order too, as in LitJson.
        public JsonData this[int index]
        {
            get { return _type == JsonType.Object ? _object.GetAt(index).Value : List()[index]; }
            set
            {
                if (_type == JsonType.Object)
                {
                    _object.SetAt(index, value);
                }
                else
                {
                    List()[index] = value;
                }
            }
        }

        public JsonType GetJsonType()
        {
            return _type;
        }

        public void SetJsonType(JsonType type)
        {
            // Setting a scalar kind keeps the old _value here, where LitJson resets it to that
            // kind's default, so a fresh JsonData set to Int gives null rather than 0.
            _type = type;
            _list = type == JsonType.Array ? new List<JsonData>() : null;
            _object = type == JsonType.Object ? new OrderedDictionary<string, JsonData>() : null;
        }

        public int Add(object value)
        {
            List().Add(value == null || value is JsonData ? (JsonData)value : new JsonData(value));
            return _list.Count - 1;
        }

        public bool ContainsKey(string key)
        {
            return Obj().ContainsKey(key);
        }

        public string ToJson()
        {
            return JsonMapper.ToJson(this);
        }

        public override string ToString()
        {
            switch (_type)
            {
                case JsonType.Object: return "JsonData object";
                case JsonType.Array: return "JsonData array";
                case JsonType.None: return "Uninitialized JsonData";
                default: return _value.ToString();
            }
        }

        // A fresh JsonData becomes an array or an object on its first use as one.
        private List<JsonData> List()
        {
            if (_type == JsonType.None)
            {
                SetJsonType(JsonType.Array);
            }
            if (_type != JsonType.Array)
            {
                throw new InvalidOperationException("Instance of JsonData is not a list");
            }
            return _list;
        }

        private OrderedDictionary<string, JsonData> Obj()
        {
            if (_type == JsonType.None)
            {
                SetJsonType(JsonType.Object);
            }
            if (_type != JsonType.Object)
            {
                throw new InvalidOperationException("Instance of JsonData is not a dictionary");
            }
            return _object;
        }

        private IConvertible Number()
        {
            if (_type != JsonType.Int && _type != JsonType.Long && _type != JsonType.Double)
            {
                throw new InvalidCastException("Instance of JsonData doesn't hold a number");
            }
            return (IConvertible)_value;
        }

        public static implicit operator JsonData(bool data) { return new JsonData(data); }
        public static implicit operator JsonData(int data) { return new JsonData(data); }
        public static implicit operator JsonData(long data) { return new JsonData(data); }
        public static implicit operator JsonData(double data) { return new JsonData(data); }
        /// <summary>
        /// A null string gives null here, where LitJson gives a string-kind JsonData holding null.
        /// </summary>
        public static implicit operator JsonData(string data) { return data == null ? null : new JsonData(data); }

        public static explicit operator bool(JsonData data) { return (bool)data._value; }
        /// <summary>
        /// The int and double casts here convert any of the three number kinds, where LitJson
        /// throws unless the value is already of that kind.
        /// </summary>
        public static explicit operator int(JsonData data) { return data.Number().ToInt32(null); }
        public static explicit operator long(JsonData data) { return data.Number().ToInt64(null); }
        public static explicit operator double(JsonData data) { return data.Number().ToDouble(null); }
        public static explicit operator string(JsonData data) { return (string)data._value; }

        internal static JsonData From(JToken token)
        {
            JsonData data = new JsonData();
            switch (token.Type)
            {
                case JTokenType.Null:
                    return null;
                case JTokenType.Array:
                    data.SetJsonType(JsonType.Array);
                    foreach (JToken item in token)
                    {
                        data._list.Add(From(item));
                    }
                    return data;
                case JTokenType.Object:
                    data.SetJsonType(JsonType.Object);
                    foreach (JProperty member in token)
                    {
                        data._object[member.Name] = From(member.Value);
                    }
                    return data;
                default:
                    return new JsonData(((JValue)token).Value);
            }
        }

        internal void Write(JsonWriter writer)
        {
            if (_type == JsonType.Array)
            {
                writer.WriteStartArray();
                foreach (JsonData item in _list)
                {
                    WriteItem(writer, item);
                }
                writer.WriteEndArray();
            }
            else if (_type == JsonType.Object)
            {
                writer.WriteStartObject();
                foreach (KeyValuePair<string, JsonData> member in _object)
                {
                    writer.WritePropertyName(member.Key);
                    WriteItem(writer, member.Value);
                }
                writer.WriteEndObject();
            }
            else
            {
                writer.WriteValue(_value);
            }
        }

        private static void WriteItem(JsonWriter writer, JsonData item)
        {
            if (item == null)
            {
                writer.WriteNull();
            }
            else
            {
                item.Write(writer);
            }
        }
    }

    // Lets Newtonsoft read and write JsonData, also as a member of a mapped class.
    internal class JsonDataConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(JsonData);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            return JsonData.From(JToken.Load(reader));
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            ((JsonData)value).Write(writer);
        }
    }
}
