// Stand-in for the Boomlagoon.JSON plug-in: a JSON object model whose parsing and string escaping
// are handed on to System.Text.Json. Objects keep their keys in insertion order, and ToString
// writes compact JSON with whole numbers written without a decimal point.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace Boomlagoon.JSON {

    public class JSONValue {
        // A string, double, bool, JsonObject or JSONArray; null for JSON null.
        internal readonly object value;

        JSONValue(object value) {
            this.value = value;
        }

        public JSONValue(JsonObject obj) : this((object) obj) {
        }

        public string Str {
            get { return value as string; }
        }

        public long Long {
            get { return value is double number ? (long) number : 0; }
        }

        public JsonObject Obj {
            get { return value as JsonObject; }
        }

        public static implicit operator JSONValue(string str) {
            return new JSONValue(str);
        }

        public static implicit operator JSONValue(double number) {
            return new JSONValue(number);
        }

        public static implicit operator JSONValue(bool boolean) {
            return new JSONValue(boolean);
        }

        public static implicit operator JSONValue(JsonObject obj) {
            return new JSONValue(obj);
        }

        public static implicit operator JSONValue(JSONArray array) {
            return new JSONValue(array);
        }

        internal static JSONValue Read(JsonElement element) {
            switch (element.ValueKind) {
                case JsonValueKind.String:
                    return element.GetString();
                case JsonValueKind.Number:
                    return element.GetDouble();
                case JsonValueKind.True:
                case JsonValueKind.False:
                    return element.GetBoolean();
                case JsonValueKind.Object:
                    JsonObject obj = new JsonObject();
                    foreach (JsonProperty property in element.EnumerateObject()) {
                        obj.Add(property.Name, Read(property.Value));
                    }
                    return obj;
                case JsonValueKind.Array:
                    JSONArray array = new JSONArray();
                    foreach (JsonElement item in element.EnumerateArray()) {
                        array.Add(Read(item));
                    }
                    return array;
            }
            return new JSONValue((JsonObject) null);
        }

        internal void Write(Utf8JsonWriter writer) {
            switch (value) {
                case string str:
                    writer.WriteStringValue(str);
                    break;
                case double number:
                    if (number == Math.Truncate(number) && Math.Abs(number) < 1e18) {
                        writer.WriteNumberValue((long) number);
                    } else {
                        writer.WriteNumberValue(number);
                    }
                    break;
                case bool boolean:
                    writer.WriteBooleanValue(boolean);
                    break;
                case JsonObject obj:
                    writer.WriteStartObject();
                    foreach (KeyValuePair<string, JSONValue> pair in obj) {
                        writer.WritePropertyName(pair.Key);
                        pair.Value.Write(writer);
                    }
                    writer.WriteEndObject();
                    break;
                case JSONArray array:
                    writer.WriteStartArray();
                    foreach (JSONValue item in array) {
                        item.Write(writer);
                    }
                    writer.WriteEndArray();
                    break;
                default:
                    writer.WriteNullValue();
                    break;
            }
        }
    }

    public class JSONArray : IEnumerable<JSONValue> {
        readonly List<JSONValue> values = new List<JSONValue>();

        public void Add(JSONValue value) {
            values.Add(value);
        }

        public IEnumerator<JSONValue> GetEnumerator() {
            return values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() {
            return GetEnumerator();
        }
    }

    public class JsonObject : IEnumerable<KeyValuePair<string, JSONValue>> {
        readonly List<KeyValuePair<string, JSONValue>> values = new List<KeyValuePair<string, JSONValue>>();

        /// <summary>
        /// The object in the text, or null for text that is not a JSON object.
        /// </summary>
        public static JsonObject Parse(string text) {
            try {
                using (JsonDocument document = JsonDocument.Parse(text)) {
                    return JSONValue.Read(document.RootElement).Obj;
                }
            } catch (Exception) {
                return null;
            }
        }

        public void Add(string key, JSONValue value) {
            values.Add(new KeyValuePair<string, JSONValue>(key, value));
        }

        object Get(string key) {
            foreach (KeyValuePair<string, JSONValue> pair in values) {
                if (pair.Key == key) {
                    return pair.Value.value;
                }
            }
            return null;
        }

        public string GetString(string key) {
            return Get(key) as string ?? string.Empty;
        }

        public double GetNumber(string key) {
            return Get(key) is double number ? number : double.NaN;
        }

        public long GetLong(string key) {
            return Get(key) is double number ? (long) number : 0;
        }

        public bool GetBoolean(string key) {
            return Get(key) is bool boolean && boolean;
        }

        public JsonObject GetObject(string key) {
            return Get(key) as JsonObject;
        }

        public JSONArray GetArray(string key) {
            return Get(key) as JSONArray;
        }

        public IEnumerator<KeyValuePair<string, JSONValue>> GetEnumerator() {
            return values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() {
            return GetEnumerator();
        }

        public override string ToString() {
            MemoryStream stream = new MemoryStream();
            using (Utf8JsonWriter writer = new Utf8JsonWriter(stream, new JsonWriterOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping })) {
                new JSONValue(this).Write(writer);
            }
            return Encoding.UTF8.GetString(stream.ToArray());
        }
    }
}
