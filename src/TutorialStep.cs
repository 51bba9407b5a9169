/*
 * Reads and writes one tutorial step as a JSON object holding up to three enum names. Writing
 * leaves out each name that is None, and reading turns a missing name back into None.
 */
using Boomlagoon.JSON;

/// <summary>
/// One step of a level's tutorial; a booster tutorial step may name its booster directly.
/// </summary>
public class TutorialStep {
    public TutorialKind tutorialKind;
    public TutorialActionKind action;
    public SpellKind booster;

    /// <summary>
    /// A null source gives null. Each missing, empty or unparsable name gives that enum's None
    /// through DecodeEnum, which logs a name that fails to parse.
    /// </summary>
    public static TutorialStep DeserializeJson(JsonObject source) {
        if (source == null) {
            return null;
        }
        TutorialStep result = new TutorialStep();
        result.tutorialKind = Utils.DecodeEnum<TutorialKind>(source.GetString("tutorialKind"));
        result.action = Utils.DecodeEnum<TutorialActionKind>(source.GetString("action"));
        // A step that names no booster keeps None here.
        result.booster = Utils.DecodeEnum<SpellKind>(source.GetString("booster"));
        return result;
    }

    public string Serialize() {
        return SerializeJson().ToString();
    }

    /// <summary>
    /// Names go through EncodeNonAsciiCharacters, and DecodeEnum reverses it, so an object written
    /// here reads back to the same three values.
    /// </summary>
    public JsonObject SerializeJson() {
        JsonObject result = new JsonObject();
        if (tutorialKind != TutorialKind.None) {
            result.Add("tutorialKind", Utils.EncodeNonAsciiCharacters(tutorialKind.ToString()));
        }
        if (action != TutorialActionKind.None) {
            result.Add("action", Utils.EncodeNonAsciiCharacters(action.ToString()));
        }
        if (booster != SpellKind.None) {
            result.Add("booster", Utils.EncodeNonAsciiCharacters(booster.ToString()));
        }
        return result;
    }
}
