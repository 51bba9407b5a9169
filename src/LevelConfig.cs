/*
 * Describes one card level (board cards, deck, boosters, goals, tutorial steps and star scores)
 * and converts it to and from JSON. DeserializeJson fills an existing object field by field, and
 * SerializeJson writes back only non-default values. The two hash methods build SHA-1 strings from
 * chosen fields. Sort, AddBoardCard and GetMaxZ keep the board cards ordered by z and renumbered
 * 1..n. ListMechanics reports which game features the level uses.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Boomlagoon.JSON;
using UnityEngine;

public class LevelConfig : LevelConfigAbstract {
    public List<SpellKind> boosters = new List<SpellKind>();
    public List<CardConfig> cards = new List<CardConfig>();
    /// <summary>
    /// These defaults of 10 columns and 5 rows are replaced during deserialization only by a number
    /// that is not NaN.
    /// </summary>
    public float numberOfColumns = 10f;
    public float numberOfRows = 5f;
    public List<ValueKind> deck = new List<ValueKind>();
    public bool additionalJoker;
    public int NeedCardsInRow;
    public int NeedCoinsLeft;
    public bool needScores;
    public int needRemainingBoardCards;
    /// <summary>
    /// Scores for two and three stars. GetIntegrityCheckError expects 0 &lt; TargetScore2 &lt;
    /// TargetScore3.
    /// </summary>
    public int TargetScore2;
    public int TargetScore3;
    public List<TutorialStep> tutorial = new List<TutorialStep>();
    public int tutorialRandomSeed;
    public bool stashDisabled;
    public bool showHints;
    public List<BoosterCount> freeBoosters = new List<BoosterCount>();

    /// <summary>
    /// Fills result in place rather than creating a new object. List fields are replaced only when
    /// the JSON holds an array for them, so a reused object keeps its older lists for keys that are
    /// missing.
    /// </summary>
    public static void Deserialize(string s, LevelConfig result) {
        DeserializeJson(JsonObject.Parse(s), result);
    }

    public static void DeserializeJson(JsonObject source, LevelConfig result) {
        {
            JSONArray v = source.GetArray("boosters");
            if (v != null) {
                result.boosters = new List<SpellKind>();
                foreach (JSONValue item in v) {
                    // Each entry starts as None and is added even when parsing fails, so the list
                    // keeps the JSON array's length. An empty name also gives None, and a bad name
                    // is logged.
                    SpellKind item2 = SpellKind.None;
                    try {
                        string str = Utils.DecodeEncodedNonAsciiCharacters(item.Str);
                        if (str != string.Empty) {
                            item2 = (SpellKind) Enum.Parse(typeof(SpellKind), str);
                        }
                    } catch (Exception ex) {
                        Debug.LogError("Enum parse error " + ex);
                    }
                    result.boosters.Add(item2);
                } // foreach (JSONValue item
            }
        }
        {
            JSONArray v = source.GetArray("cards");
            if (v != null) {
                result.cards = new List<CardConfig>();
                foreach (JSONValue item in v) {
                    // Each card is built from its own JSON object by CardConfig, so the card
                    // format is defined there.
                    CardConfig item2 = CardConfig.DeserializeJson(item.Obj);
                    result.cards.Add(item2);
                } // foreach (JSONValue item
            }
        }
        {
            // The number is cast to float before the NaN test. Only a value that is not NaN
            // replaces the current column count.
            float v = (float) source.GetNumber("numberOfColumns");
            if (! float.IsNaN(v)) {
                result.numberOfColumns = v;
            }
        }
        {
            float v = (float) source.GetNumber("numberOfRows");
            if (! float.IsNaN(v)) {
                result.numberOfRows = v;
            }
        }
        {
            JSONArray v = source.GetArray("deck");
            if (v != null) {
                result.deck = new List<ValueKind>();
                foreach (JSONValue item in v) {
                    // Same rules as for boosters: None for an empty or unparsable name, and the
                    // entry is always appended.
                    ValueKind item2 = ValueKind.None;
                    try {
                        string str = Utils.DecodeEncodedNonAsciiCharacters(item.Str);
                        if (str != string.Empty) {
                            item2 = (ValueKind) Enum.Parse(typeof(ValueKind), str);
                        }
                    } catch (Exception ex) {
                        Debug.LogError("Enum parse error " + ex);
                    }
                    result.deck.Add(item2);
                } // foreach (JSONValue item
            }
        }
        // Scalars are assigned unconditionally, so whatever GetBoolean and GetLong return for a
        // missing key overwrites the previous value. Longs are narrowed to int with a plain cast.
        result.additionalJoker = source.GetBoolean("additionalJoker");
        result.NeedCardsInRow = (int) source.GetLong("NeedCardsInRow");
        result.NeedCoinsLeft = (int) source.GetLong("NeedCoinsLeft");
        result.needScores = source.GetBoolean("needScores");
        result.needRemainingBoardCards = (int) source.GetLong("needRemainingBoardCards");
        result.TargetScore2 = (int) source.GetLong("TargetScore2");
        result.TargetScore3 = (int) source.GetLong("TargetScore3");
        {
            JSONArray v = source.GetArray("tutorial");
            if (v != null) {
                result.tutorial = new List<TutorialStep>();
                foreach (JSONValue item in v) {
                    TutorialStep item2 = TutorialStep.DeserializeJson(item.Obj);
                    result.tutorial.Add(item2);
                } // foreach (JSONValue item
            }
        }
        result.tutorialRandomSeed = (int) source.GetLong("tutorialRandomSeed");
        result.stashDisabled = source.GetBoolean("stashDisabled");
        result.showHints = source.GetBoolean("showHints");
        {
            JSONArray v = source.GetArray("freeBoosters");
            if (v != null) {
                result.freeBoosters = new List<BoosterCount>();
                foreach (JSONValue item in v) {
                    BoosterCount item2 = BoosterCount.DeserializeJson(item.Obj);
                    result.freeBoosters.Add(item2);
                } // foreach (JSONValue item
            }
        }
        // Reset to None before parsing, so a missing, empty or bad name ends as None instead of
        // the earlier value.
        result.levelDifficultyCategory = LevelDifficultyCategory.None;
        try {
            string str = Utils.DecodeEncodedNonAsciiCharacters(source.GetString("levelDifficultyCategory"));
            if (str != string.Empty) {
                result.levelDifficultyCategory = (LevelDifficultyCategory) Enum.Parse(typeof(LevelDifficultyCategory), str);
            }
        } catch (Exception ex) {
            Debug.LogError("Enum parse error " + ex);
        }
        result.TargetScore = (int) source.GetLong("TargetScore");
        result.author = source.GetString("author");
        result.authorEmail = source.GetString("authorEmail");
        result.id = source.GetString("id");
        result.description = source.GetString("description");
        result.WinCondition = WinCondition.None;
        try {
            string str = Utils.DecodeEncodedNonAsciiCharacters(source.GetString("WinCondition"));
            if (str != string.Empty) {
                result.WinCondition = (WinCondition) Enum.Parse(typeof(WinCondition), str);
            }
        } catch (Exception ex) {
            Debug.LogError("Enum parse error " + ex);
        }
        result.MoveLimit = (int) source.GetLong("MoveLimit");
        result.TimeLimit = (int) source.GetLong("TimeLimit");
        result.version = (int) source.GetLong("version");
        result.patchVersion = (int) source.GetLong("patchVersion");
        {
            JSONArray v = source.GetArray("levelModifiers");
            if (v != null) {
                result.levelModifiers = new List<LevelModifier>();
                foreach (JSONValue item in v) {
                    LevelModifier item2 = LevelModifier.DeserializeJson(item.Obj);
                    result.levelModifiers.Add(item2);
                } // foreach (JSONValue item
            }
        }
        result.backgroundKind = BackgroundKind.None;
        try {
            string str = Utils.DecodeEncodedNonAsciiCharacters(source.GetString("backgroundKind"));
            if (str != string.Empty) {
                result.backgroundKind = (BackgroundKind) Enum.Parse(typeof(BackgroundKind), str);
            }
        } catch (Exception ex) {
            Debug.LogError("Enum parse error " + ex);
        }
    }

    /// <summary>
    /// Text form of SerializeJson, which Deserialize reads back.
    /// </summary>
    public override string Serialize() {
        return SerializeJson().ToString();
    }

    /// <summary>
    /// Writes only non-default values: null lists, zero numbers, false flags, None enums and null
    /// strings are left out. As a result, a zero or false value and a missing key look the same to
    /// DeserializeJson.
    /// </summary>
    public JsonObject SerializeJson() {
        JsonObject result = new JsonObject();
        if (boosters != null) {
            JSONArray array = new JSONArray();
            foreach (SpellKind item in boosters) {
                // List enums are written by plain name, while single enum fields go through
                // EncodeNonAsciiCharacters. DeserializeJson decodes both forms.
                array.Add(item.ToString());
            }
            result.Add("boosters", array);
        }
        if (cards != null) {
            JSONArray array = new JSONArray();
            foreach (CardConfig item in cards) {
                if (item != null) {
                    array.Add(item.SerializeJson());
                } else {
                    // A null entry is kept as a JSON null so the array's positions and count match
                    // the list.
                    array.Add(new JSONValue((JsonObject) null));
                }
            }
            result.Add("cards", array);
        }
        // A zero count is skipped like any other default.
        if (numberOfColumns != 0f) {
            result.Add("numberOfColumns", numberOfColumns);
        }
        if (numberOfRows != 0f) {
            result.Add("numberOfRows", numberOfRows);
        }
        if (deck != null) {
            JSONArray array = new JSONArray();
            foreach (ValueKind item in deck) {
                array.Add(item.ToString());
            }
            result.Add("deck", array);
        }
        if (additionalJoker) {
            result.Add("additionalJoker", additionalJoker);
        }
        if (NeedCardsInRow != 0) {
            result.Add("NeedCardsInRow", NeedCardsInRow);
        }
        if (NeedCoinsLeft != 0) {
            result.Add("NeedCoinsLeft", NeedCoinsLeft);
        }
        if (needScores) {
            result.Add("needScores", needScores);
        }
        if (needRemainingBoardCards != 0) {
            result.Add("needRemainingBoardCards", needRemainingBoardCards);
        }
        if (TargetScore2 != 0) {
            result.Add("TargetScore2", TargetScore2);
        }
        if (TargetScore3 != 0) {
            result.Add("TargetScore3", TargetScore3);
        }
        if (tutorial != null) {
            JSONArray array = new JSONArray();
            foreach (TutorialStep item in tutorial) {
                if (item != null) {
                    array.Add(item.SerializeJson());
                } else {
                    array.Add(new JSONValue((JsonObject) null));
                }
            }
            result.Add("tutorial", array);
        }
        if (tutorialRandomSeed != 0) {
            result.Add("tutorialRandomSeed", tutorialRandomSeed);
        }
        if (stashDisabled) {
            result.Add("stashDisabled", stashDisabled);
        }
        if (showHints) {
            result.Add("showHints", showHints);
        }
        if (freeBoosters != null) {
            JSONArray array = new JSONArray();
            foreach (BoosterCount item in freeBoosters) {
                if (item != null) {
                    array.Add(item.SerializeJson());
                } else {
                    array.Add(new JSONValue((JsonObject) null));
                }
            }
            result.Add("freeBoosters", array);
        }
        if (levelDifficultyCategory != LevelDifficultyCategory.None) {
            result.Add("levelDifficultyCategory", Utils.EncodeNonAsciiCharacters(levelDifficultyCategory.ToString()));
        }
        if (TargetScore != 0) {
            result.Add("TargetScore", TargetScore);
        }
        if (author != null) {
            result.Add("author", author);
        }
        if (authorEmail != null) {
            result.Add("authorEmail", authorEmail);
        }
        if (id != null) {
            result.Add("id", id);
        }
        if (description != null) {
            result.Add("description", description);
        }
        if (WinCondition != WinCondition.None) {
            result.Add("WinCondition", Utils.EncodeNonAsciiCharacters(WinCondition.ToString()));
        }
        if (MoveLimit != 0) {
            result.Add("MoveLimit", MoveLimit);
        }
        if (TimeLimit != 0) {
            result.Add("TimeLimit", TimeLimit);
        }
        if (version != 0) {
            result.Add("version", version);
        }
        if (patchVersion != 0) {
            result.Add("patchVersion", patchVersion);
        }
        if (levelModifiers != null) {
            JSONArray array = new JSONArray();
            foreach (LevelModifier item in levelModifiers) {
                if (item != null) {
                    array.Add(item.SerializeJson());
                } else {
                    array.Add(new JSONValue((JsonObject) null));
                }
            }
            result.Add("levelModifiers", array);
        }
        if (backgroundKind != BackgroundKind.None) {
            result.Add("backgroundKind", Utils.EncodeNonAsciiCharacters(backgroundKind.ToString()));
        }
        return result;
    }

    /// <summary>
    /// Hashes only the board cards and the deck, concatenated in list order with no separator.
    /// Boosters, goals and scores do not affect it, but reordering cards or deck values does.
    /// </summary>
    public override string GetStructureHash() {
        StringBuilder bdr = new StringBuilder();
        foreach (CardConfig item in cards) {
            bdr.Append(item.Serialize());
        }
        foreach (ValueKind item in deck) {
            bdr.Append(item);
        }
        return Encryption.Sha1ToBase64(bdr.ToString());
    }
    /// <summary>
    /// Line-separated hash over cards, deck, boosters, layout, goals, tutorial, seed, flags, free
    /// boosters and WinCondition, in this fixed order. Moving an append changes every hash.
    /// TargetScore, MoveLimit, TimeLimit, version fields, levelModifiers, backgroundKind,
    /// levelDifficultyCategory and the text fields are not included, so editing them leaves the
    /// hash unchanged.
    /// </summary>
    public override string GetFullHash() {
        StringBuilder bdr = new StringBuilder();
        foreach (CardConfig item in cards) {
            bdr.AppendLine(item.Serialize());
        }
        foreach (ValueKind item in deck) {
            bdr.AppendLine(item.ToString());
        }
        foreach (SpellKind item in boosters) {
            bdr.AppendLine(item.ToString());
        }
        bdr.AppendLine(numberOfColumns.ToString());
        bdr.AppendLine(numberOfRows.ToString());
        bdr.AppendLine(additionalJoker.ToString());
        bdr.AppendLine(NeedCardsInRow.ToString());
        bdr.AppendLine(NeedCoinsLeft.ToString());
        bdr.AppendLine(needScores.ToString());
        bdr.AppendLine(needRemainingBoardCards.ToString());
        bdr.AppendLine(TargetScore2.ToString());
        bdr.AppendLine(TargetScore3.ToString());
        foreach (TutorialStep item in tutorial) {
            bdr.AppendLine(item.Serialize());
        }
        bdr.AppendLine(tutorialRandomSeed.ToString());
        bdr.AppendLine(stashDisabled.ToString());
        bdr.AppendLine(showHints.ToString());
        foreach (BoosterCount item in freeBoosters) {
            bdr.AppendLine(item.Serialize());
        }
        bdr.AppendLine(WinCondition.ToString());
        return Encryption.Sha1ToBase64(bdr.ToString());
    }
    /// <summary>
    /// Returns null when the scores are valid, which requires 0 &lt; TargetScore2 &lt;
    /// TargetScore3. For example, 500 and 500 fail while 500 and 800 pass. TargetScore itself is
    /// not checked.
    /// </summary>
    public string GetIntegrityCheckError() {
        if (TargetScore3 <= TargetScore2 || TargetScore2 <= 0) {
            return "Second and third star koef are WRONG: " + TargetScore2 + " " + TargetScore3;
        }

        return null;
    }

    public override int GetNeededScoreFor(int stars) {
        switch (stars) {
            // Four stars return int.MaxValue, the largest score an int can hold.
            case 4:
                return int.MaxValue;

            case 3:
                return TargetScore3;

            case 2:
                return TargetScore2;

            case 1:
                return TargetScore;
        }
        // Any other count, such as 0 or 5, is logged and falls back to the one-star target.
        Debug.LogError("Unknown stars: " + stars);
        return TargetScore;
    }

    /// <summary>
    /// Both target texts are empty for this level type.
    /// </summary>
    public override string GetFullTargetText() {
        return String.Empty;
    }

    public override string GetShortTargetText() {
        return String.Empty;
    }

    /// <summary>
    /// The lost condition's enum name serves as the localization key, and the result is trimmed.
    /// </summary>
    public override string GetLostTargetText(LostCondition lostCondition) {
        return Localization.Get(lostCondition.ToString()).Trim();
    }

    public void Sort() {
        // The comparison scales the z difference by 10 and rounds it, so cards closer than about
        // 0.05 compare equal (0.04 × 10 rounds to 0). List.Sort is not stable and may leave such
        // cards in either order.
        cards.Sort((x, y) => Mathf.RoundToInt((x.position.z - y.position.z) * 10));
        // Then z is renumbered 1..n in sorted order; for example, z values 0.5, 2 and 7 become 1,
        // 2 and 3.
        for (int i = 0; i < cards.Count; i++) {
            cards[i].position.z = i + 1;
        }
    }

    /// <summary>
    /// The new card is placed one above the current highest z, so it ends last after Sort. On an
    /// empty board it gets z 1.
    /// </summary>
    public void AddBoardCard(CardConfig newCard) {
        newCard.position.z = GetMaxZ() + 1;
        cards.Add(newCard);
        Sort();
    }

    /// <summary>
    /// Starts at 0, so an empty list or one with only negative z values gives 0.
    /// </summary>
    float GetMaxZ() {
        float max = 0;
        foreach (CardConfig cardConfig in cards) {
            max = Mathf.Max(max, cardConfig.position.z);
        }
        return max;
    }

    /// <summary>
    /// Every LevelConfig reports a move limit, whatever MoveLimit holds.
    /// </summary>
    public override bool IsMoveLimit {
        get { return true; }
    }

    /// <summary>
    /// A lazy iterator that yields a mechanic once per card that has it, so three gold cards give
    /// Gold three times. Callers that need a set must remove duplicates. Level-wide flags are
    /// yielded after all cards.
    /// </summary>
    public override IEnumerable<MechanicKind> ListMechanics() {
        foreach (CardConfig card in cards) {
            if (card.blue) {
                yield return MechanicKind.Blue;
            }

            if (card.gold) {
                yield return MechanicKind.Gold;
            }

            if (card.green) {
                yield return MechanicKind.Green;
            }

            if (card.lians) {
                yield return MechanicKind.Lians;
            }

            if (card.mummy) {
                yield return MechanicKind.Mummy;
            }

            if (card.coins > 0) {
                yield return MechanicKind.Coins;
            }

            if (card.locks != 0) {
                yield return MechanicKind.Locks;
            }

            if (card.leafs > 0) {
                yield return MechanicKind.Leafs;
            }

            if (card.rotate != 0) {
                yield return MechanicKind.Rotate;
            }
        }

        if (additionalJoker) {
            yield return MechanicKind.AdditionalJoker;
        }

        if (NeedCardsInRow > 0) {
            yield return MechanicKind.NeedCardsInRow;
        }

        if (NeedCoinsLeft > 0) {
            yield return MechanicKind.NeedCoinsLeft;
        }

        if (needScores) {
            yield return MechanicKind.Scores;
        }

        if (needRemainingBoardCards > 0) {
            yield return MechanicKind.NeedRemainingBoardCards;
        }

        if (stashDisabled) {
            yield return MechanicKind.StashDisabled;
        }
    }

}
