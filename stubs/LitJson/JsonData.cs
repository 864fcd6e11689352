// Stand-in for LitJson: JsonData (ordered object, array or plain value) and JsonMapper.ToObject, parsing through System.Text.Json.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Globalization;
using System.Text;
using System.Text.Json;

namespace LitJson
{
    public class JsonData : IDictionary
    {
        private OrderedDictionary m_Object;
        private System.Collections.Generic.List<JsonData> m_Array;
        private object m_Value;

        public JsonData()
        {
        }

        private JsonData(object value)
        {
            m_Value = value;
        }

        private OrderedDictionary Object
        {
            get
            {
                if (m_Object == null)
                {
                    if (m_Value != null || m_Array != null)
                    {
                        throw new InvalidOperationException("Instance of JsonData is not a dictionary");
                    }
                    m_Object = new OrderedDictionary();
                }
                return m_Object;
            }
        }

        public JsonData this[string prop]
        {
            get
            {
                if (!Object.Contains(prop))
                {
                    throw new System.Collections.Generic.KeyNotFoundException("The given key '" + prop + "' was not present in the JsonData.");
                }
                return (JsonData)Object[prop];
            }
            set { Object[prop] = value; }
        }

        /// <summary>
        /// Only string, int and long convert implicitly in this stub; LitJson also converts bool
        /// and double.
        /// </summary>
        public static implicit operator JsonData(string data)
        {
            return new JsonData(data);
        }

        public static implicit operator JsonData(int data)
        {
            return new JsonData(data);
        }

        public static implicit operator JsonData(long data)
        {
            return new JsonData(data);
        }

        private static T As<T>(JsonData data, string what)
        {
            if (data == null || !(data.m_Value is T))
            {
                throw new InvalidCastException("Instance of JsonData doesn't hold " + what);
            }
            return (T)data.m_Value;
        }

        public static explicit operator string(JsonData data)
        {
            // An empty JsonData converts to null here, where LitJson throws InvalidCastException
            // for any instance that does not hold a string.
            return data != null && data.m_Value == null && data.m_Object == null && data.m_Array == null ? null : As<string>(data, "a string");
        }

        public string ToJson()
        {
            StringBuilder sb = new StringBuilder();
            Write(sb, this);
            return sb.ToString();
        }

        private static void Write(StringBuilder sb, JsonData data)
        {
            object v = data?.m_Value;
            if (data?.m_Object != null)
            {
                sb.Append('{');
                bool first = true;
                foreach (DictionaryEntry e in data.m_Object)
                {
                    sb.Append(first ? "" : ",").Append(Quote((string)e.Key)).Append(':');
                    Write(sb, (JsonData)e.Value);
                    first = false;
                }
                sb.Append('}');
            }
            else if (data?.m_Array != null)
            {
                sb.Append('[');
                for (int i = 0; i < data.m_Array.Count; i++)
                {
                    sb.Append(i == 0 ? "" : ",");
                    Write(sb, data.m_Array[i]);
                }
                sb.Append(']');
            }
            else if (v == null)
            {
                sb.Append("null");
            }
            else if (v is string s)
            {
                sb.Append(Quote(s));
            }
            else if (v is bool b)
            {
                sb.Append(b ? "true" : "false");
            }
            else if (v is double d)
            {
                string text = d.ToString("R", CultureInfo.InvariantCulture);
                sb.Append(text.IndexOfAny(new[] { '.', 'E' }) < 0 ? text + ".0" : text);
            }
            else
            {
                sb.Append(Convert.ToString(v, CultureInfo.InvariantCulture));
            }
        }

        private static string Quote(string s)
        {
            StringBuilder sb = new StringBuilder("\"");
            foreach (char c in s)
            {
                switch (c)
                {
                    case '"':
                        sb.Append("\\\"");
                        break;
                    case '\\':
                        sb.Append("\\\\");
                        break;
                    case '\n':
                        sb.Append("\\n");
                        break;
                    case '\r':
                        sb.Append("\\r");
                        break;
                    case '\t':
                        sb.Append("\\t");
                        break;
                    default:
                        if (c < ' ' || c > '~')
                        {
                            sb.Append("\\u").Append(((int)c).ToString("X4"));
                        }
                        else
                        {
                            sb.Append(c);
                        }
                        break;
                }
            }
            return sb.Append('"').ToString();
        }

        public override string ToString()
        {
            if (m_Object != null || m_Array != null)
            {
                return m_Object != null ? "JsonData object" : "JsonData array";
            }
            return m_Value == null ? "" : Convert.ToString(m_Value, CultureInfo.InvariantCulture);
        }

        internal static JsonData From(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    JsonData obj = new JsonData();
                    foreach (JsonProperty p in e.EnumerateObject())
                    {
                        obj.Object[p.Name] = From(p.Value);
                    }
                    return obj;
                case JsonValueKind.String:
                    return new JsonData(e.GetString());
                case JsonValueKind.Number:
                    if (e.TryGetInt32(out int i))
                    {
                        return new JsonData(i);
                    }
                    return e.TryGetInt64(out long l) ? new JsonData(l) : new JsonData(e.GetDouble());
                case JsonValueKind.True:
                    return new JsonData(true);
                case JsonValueKind.False:
                    return new JsonData(false);
                case JsonValueKind.Array:
                    JsonData array = new JsonData { m_Array = new System.Collections.Generic.List<JsonData>() };
                    foreach (JsonElement item in e.EnumerateArray())
                    {
                        array.m_Array.Add(From(item));
                    }
                    return array;
                default:
                    return null;
            }
        }

        object IDictionary.this[object key]
        {
            get { return Object[key]; }
            // A value that is not a JsonData is stored as null and any key type is accepted,
            // whereas LitJson wraps plain values in a JsonData and throws ArgumentException for a
            // key that is not a string.
            set { Object[key] = value as JsonData; }
        }

        ICollection IDictionary.Keys => Object.Keys;

        ICollection IDictionary.Values => Object.Values;

        bool IDictionary.IsFixedSize => false;

        bool IDictionary.IsReadOnly => false;

        /// <summary>
        /// Count throws for an array here, since Object refuses an instance holding a list; LitJson
        /// counts array items too.
        /// </summary>
        int ICollection.Count => Object.Count;

        bool ICollection.IsSynchronized => false;

        object ICollection.SyncRoot => this;

        /// <summary>
        /// As with the indexer, a plain value becomes null instead of being wrapped.
        /// </summary>
        void IDictionary.Add(object key, object value) => Object.Add(key, value as JsonData);

        void IDictionary.Clear() => Object.Clear();

        bool IDictionary.Contains(object key) => Object.Contains(key);

        IDictionaryEnumerator IDictionary.GetEnumerator() => Object.GetEnumerator();

        /// <summary>
        /// Enumerating an array throws here for the same reason; LitJson enumerates its items.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator() => Object.GetEnumerator();

        void IDictionary.Remove(object key) => Object.Remove(key);

        void ICollection.CopyTo(Array array, int index) => ((ICollection)Object).CopyTo(array, index);
    }

    public static class JsonMapper
    {
        public static JsonData ToObject(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return new JsonData();
            }
            using (JsonDocument doc = JsonDocument.Parse(json))
            {
                return JsonData.From(doc.RootElement);
            }
        }
    }
}
