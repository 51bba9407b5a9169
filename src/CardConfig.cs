/*
 * Maps a board card to and from a flat JSON object whose keys match the field names, except
 * position, which is a nested x, y, z object. Writing always includes the position but leaves out
 * every flag, count and enum at its default. Reading turns each missing key back into that
 * default, so writing and then reading gives the same field values.
 */
using Boomlagoon.JSON;
using UnityEngine;

/// <summary>
/// One card on a level's board: its place (z orders the cards), its value and its features.
/// </summary>
public class CardConfig {
    public Vector3 position;
    public ValueKind value;
    public bool gold;
    public bool blue;
    public bool green;
    public bool lians;
    public bool mummy;
    public int rotate;
    public LockColor locks;
    public LockColor key;
    public int coins;
    public int leafs;

    /// <summary>
    /// A null source gives null. A card without a position object keeps Vector3.zero.
    /// </summary>
    public static CardConfig DeserializeJson(JsonObject source) {
        if (source == null) {
            return null;
        }
        CardConfig result = new CardConfig();
        JsonObject position = source.GetObject("position");
        if (position != null) {
            result.position = new Vector3((float) position.GetNumber("x"), (float) position.GetNumber("y"), (float) position.GetNumber("z"));
        }
        // Enum names were escaped by EncodeNonAsciiCharacters on writing, and DecodeEnum undoes
        // that. An empty or unknown name gives the enum's None.
        result.value = Utils.DecodeEnum<ValueKind>(source.GetString("value"));
        result.gold = source.GetBoolean("gold");
        result.blue = source.GetBoolean("blue");
        result.green = source.GetBoolean("green");
        result.lians = source.GetBoolean("lians");
        result.mummy = source.GetBoolean("mummy");
        // rotate, coins and leafs are read as long and cast to int. By default that cast is
        // unchecked, so a value outside the int range wraps instead of throwing.
        result.rotate = (int) source.GetLong("rotate");
        result.locks = Utils.DecodeEnum<LockColor>(source.GetString("locks"));
        result.key = Utils.DecodeEnum<LockColor>(source.GetString("key"));
        result.coins = (int) source.GetLong("coins");
        result.leafs = (int) source.GetLong("leafs");
        return result;
    }

    public string Serialize() {
        return SerializeJson().ToString();
    }

    /// <summary>
    /// The position is always written; other fields only when they differ from their defaults.
    /// </summary>
    public JsonObject SerializeJson() {
        JsonObject result = new JsonObject();
        JsonObject positionJson = new JsonObject();
        // Each float axis is widened to double for its JSON value, and the reader casts it back to
        // float.
        positionJson.Add("x", position.x);
        positionJson.Add("y", position.y);
        positionJson.Add("z", position.z);
        result.Add("position", positionJson);
        if (value != ValueKind.None) {
            result.Add("value", Utils.EncodeNonAsciiCharacters(value.ToString()));
        }
        // Flags are written only when true, and reading a missing flag gives false, so the round
        // trip holds.
        if (gold) {
            result.Add("gold", gold);
        }
        if (blue) {
            result.Add("blue", blue);
        }
        if (green) {
            result.Add("green", green);
        }
        if (lians) {
            result.Add("lians", lians);
        }
        if (mummy) {
            result.Add("mummy", mummy);
        }
        // Zero counts are left out, since reading a missing number gives 0 again.
        if (rotate != 0) {
            result.Add("rotate", rotate);
        }
        if (locks != LockColor.None) {
            result.Add("locks", Utils.EncodeNonAsciiCharacters(locks.ToString()));
        }
        if (key != LockColor.None) {
            result.Add("key", Utils.EncodeNonAsciiCharacters(key.ToString()));
        }
        if (coins != 0) {
            result.Add("coins", coins);
        }
        if (leafs != 0) {
            result.Add("leafs", leafs);
        }
        return result;
    }
}
