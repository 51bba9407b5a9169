using Boomlagoon.JSON;

/// <summary>
/// A modifier listed by a level; it carries no settings of its own.
/// </summary>
public class LevelModifier {

    public static LevelModifier DeserializeJson(JsonObject source) {
        if (source == null) {
            return null;
        }
        return new LevelModifier();
    }

    public JsonObject SerializeJson() {
        return new JsonObject();
    }
}
