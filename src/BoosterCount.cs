/*
 * Reads and writes one booster's count as a JSON object with booster and count keys. Writing
 * leaves out a key whose value is None or 0, and reading turns a missing key back into that value.
 */
using Boomlagoon.JSON;

/// <summary>
/// A number of one booster.
/// </summary>
public class BoosterCount {
    public SpellKind booster;
    public int count;

    /// <summary>
    /// A null source gives null. A missing or unparsable booster name gives None through
    /// DecodeEnum.
    /// </summary>
    public static BoosterCount DeserializeJson(JsonObject source) {
        if (source == null) {
            return null;
        }
        BoosterCount result = new BoosterCount();
        result.booster = Utils.DecodeEnum<SpellKind>(source.GetString("booster"));
        result.count = (int) source.GetLong("count");
        return result;
    }

    public string Serialize() {
        return SerializeJson().ToString();
    }

    public JsonObject SerializeJson() {
        JsonObject result = new JsonObject();
        if (booster != SpellKind.None) {
            result.Add("booster", Utils.EncodeNonAsciiCharacters(booster.ToString()));
        }
        if (count != 0) {
            result.Add("count", count);
        }
        return result;
    }
}
