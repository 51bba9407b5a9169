/*
 * Reads levels through LevelConfig's JSON reader and writer and checks the values derived from
 * them: the two hashes, star targets, the integrity error, lost-condition text, card order and the
 * mechanic list. FullLevel sets every field, in the order Serialize writes them, so that writing
 * it back must give the same text. Deserialize fills an instance it is given, so one test reads
 * into a full level to see which fields a partial read resets and which it keeps.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelConfigTests {

    // Every field, in the order Serialize writes them.
    static readonly string FullLevel = (
        "{'boosters':['Joker','AddTime'],"
        + "'cards':[{'position':{'x':1.5,'y':2,'z':1},'value':'Ace','gold':true,'blue':true,'green':true,"
        + "'lians':true,'mummy':true,'rotate':90,'locks':'Red','key':'Blue','coins':3,'leafs':2},"
        + "{'position':{'x':0,'y':0,'z':2},'value':'Joker'}],"
        + "'numberOfColumns':8,'numberOfRows':4,'deck':['Two','King'],'additionalJoker':true,"
        + "'NeedCardsInRow':5,'NeedCoinsLeft':6,'needScores':true,'needRemainingBoardCards':7,"
        + "'TargetScore2':1000,'TargetScore3':2000,"
        + "'tutorial':[{'tutorialKind':'BoosterJoker','action':'BoosterTutorial','booster':'Joker'}],"
        + "'tutorialRandomSeed':42,'stashDisabled':true,'showHints':true,"
        + "'freeBoosters':[{'booster':'Shuffle','count':2}],'levelDifficultyCategory':'Hard',"
        + "'TargetScore':500,'author':'Ann','authorEmail':'ann@example.com','id':'level-1',"
        + "'description':'A test level','WinCondition':'ClearBoard','MoveLimit':30,'TimeLimit':120,"
        + "'version':3,'patchVersion':1,'levelModifiers':[{}],'backgroundKind':'Default'}").Replace('\'', '"');

    /// <summary>
    /// Deserialize fills an existing instance rather than returning one, so a new LevelConfig is
    /// passed each time.
    /// </summary>
    static LevelConfig Read(string json) {
        LevelConfig level = new LevelConfig();
        LevelConfig.Deserialize(json, level);
        return level;
    }

    /// <summary>
    /// Only z matters to the ordering test; x and y stay 0.
    /// </summary>
    static CardConfig Card(float z) {
        return new CardConfig { position = new Vector3(0f, 0f, z) };
    }

    [Fact]
    public void LevelReadsEveryFieldAndWritesItBack() {
        LevelConfig level = Read(FullLevel);

        Assert.Equal(new[] { SpellKind.Joker, SpellKind.AddTime }, level.boosters);
        Assert.Equal(LockColor.Blue, level.cards[0].key);
        Assert.Equal(1.5f, level.cards[0].position.x);
        Assert.Equal(ValueKind.King, level.deck[1]);
        Assert.Equal(TutorialKind.BoosterJoker, level.tutorial[0].tutorialKind);
        Assert.Equal(2, level.freeBoosters[0].count);
        Assert.Equal(WinCondition.ClearBoard, level.WinCondition);
        // Matching the input means the writer keeps the field order and number forms such as 1.5,
        // 2 and 90, and leaves out the second card's unset fields entirely.
        Assert.Equal(FullLevel, level.Serialize());
    }

    [Fact]
    public void LevelMissingKeysGiveDefaultsAndUnknownEnumNamesGiveNone() {
        LevelConfig level = Read(FullLevel);
        StringWriter errors = new StringWriter();
        TextWriter error = Console.Error;
        Console.SetError(errors);
        try {
            // Console.Error is swapped because the bad enum names are reported there.
            LevelConfig.Deserialize("{\"boosters\":[\"Joker\",\"NoSuchBooster\"],\"WinCondition\":\"Nope\"}", level);
        } finally {
            Console.SetError(error);
        }

        // An unknown name in the list becomes None in its slot, so the entry is not dropped.
        Assert.Equal(new[] { SpellKind.Joker, SpellKind.None }, level.boosters);
        Assert.Equal(WinCondition.None, level.WinCondition);
        Assert.Contains("Enum parse error", errors.ToString());
        // Scalars missing from the JSON go back to their defaults: 0, false, None, and an empty
        // string rather than null.
        Assert.Equal(0, level.TargetScore2);
        Assert.False(level.needScores);
        Assert.Equal(LevelDifficultyCategory.None, level.levelDifficultyCategory);
        Assert.Equal(string.Empty, level.author);
        // Missing columns and lists keep what the instance held.
        Assert.Equal(8f, level.numberOfColumns);
        Assert.Equal(2, level.cards.Count);
    }

    [Fact]
    public void LevelRefusesTextThatIsNotAJsonObject() {
        // Both a top-level array and cut-off text are expected to fail with
        // NullReferenceException; ThrowsAny also accepts subclasses of it.
        Assert.ThrowsAny<NullReferenceException>(() => Read("[\"Joker\"]"));
        Assert.ThrowsAny<NullReferenceException>(() => Read("{\"boosters\":"));
    }

    [Fact]
    public void StructureHashCoversBoardAndDeckOnlyAndFullHashTheGoals() {
        LevelConfig small = Read("{\"cards\":[{\"position\":{\"x\":0,\"y\":0,\"z\":1},\"value\":\"Ace\"}],\"deck\":[\"Two\"],\"boosters\":[]}");
        // The exact base64 value pins the hash, so any change to what it covers or how it is
        // encoded shows up here.
        Assert.Equal("kwSl338Wk6qmZhQJ+RPEcul7k8I=", small.GetStructureHash());

        LevelConfig level = Read(FullLevel);
        LevelConfig otherGoals = Read(FullLevel);
        otherGoals.TargetScore2 = 1100;
        LevelConfig otherId = Read(FullLevel);
        otherId.id = "level-2";
        otherId.TargetScore = 1;
        LevelConfig otherDeck = Read(FullLevel);
        otherDeck.deck.Add(ValueKind.Ace);

        // Changing TargetScore2 leaves the structure hash as it is but changes the full hash;
        // changing id and TargetScore leaves even the full hash, so neither is part of it.
        Assert.Equal(level.GetStructureHash(), otherGoals.GetStructureHash());
        Assert.NotEqual(level.GetStructureHash(), otherDeck.GetStructureHash());
        Assert.NotEqual(level.GetFullHash(), otherGoals.GetFullHash());
        Assert.Equal(level.GetFullHash(), otherId.GetFullHash());
        // A level without a boosters array hashes too.
        Assert.NotEqual(level.GetFullHash(), Read("{}").GetFullHash());
    }

    [Fact]
    public void StarTargetsAreCheckedAndLookedUp() {
        LevelConfig level = Read(FullLevel);
        Assert.Null(level.GetIntegrityCheckError());
        // Stars 1 to 3 map to TargetScore, TargetScore2 and TargetScore3, star 4 gives
        // int.MaxValue, which no score reaches, and star 0 falls back to the first target.
        Assert.Equal(500, level.GetNeededScoreFor(1));
        Assert.Equal(1000, level.GetNeededScoreFor(2));
        Assert.Equal(2000, level.GetNeededScoreFor(3));
        Assert.Equal(int.MaxValue, level.GetNeededScoreFor(4));
        Assert.Equal(500, level.GetNeededScoreFor(0));

        level.TargetScore3 = 1000;
        // Equal second and third targets are rejected, and the message shows both values.
        Assert.Equal("Second and third star koef are WRONG: 1000 1000", level.GetIntegrityCheckError());
        level.TargetScore2 = 0;
        level.TargetScore3 = 2000;
        // A second target of 0 below a third of 2000 also fails, though its text is not checked.
        Assert.NotNull(level.GetIntegrityCheckError());
    }

    [Fact]
    public void LostTargetTextComesFromTheLocalizationFile() {
        LevelConfig level = new LevelConfig();
        // Works on a bare LevelConfig, so the text does not depend on any level field.
        Assert.Equal("You have run out of moves.", level.GetLostTargetText(LostCondition.OutOfMoves));
        Assert.Equal("You have run out of time.", level.GetLostTargetText(LostCondition.OutOfTime));
    }

    [Fact]
    public void AddedBoardCardGoesOnTopAndSortRenumbersZ() {
        LevelConfig level = new LevelConfig();
        CardConfig high = Card(7.5f);
        CardConfig low = Card(0.2f);
        level.cards.Add(high);
        level.cards.Add(low);
        CardConfig added = Card(0f);

        // The added card, at z 0, goes last, and all z values are renumbered 1, 2, 3 in the order
        // 0.2, 7.5, then the new card.
        level.AddBoardCard(added);

        Assert.Equal(new[] { low, high, added }, level.cards);
        Assert.Equal(new[] { 1f, 2f, 3f }, level.cards.Select(c => c.position.z));
    }

    [Fact]
    public void MechanicsAreListedForEachCardFeatureAndLevelGoal() {
        LevelConfig level = Read(FullLevel);
        // Entries come per card in card order, so the added gold card gives a second Gold after
        // the first card's nine entries; the Joker card adds none, and the level goals follow.
        level.cards.Add(new CardConfig { gold = true });

        Assert.Equal(new[] {
            MechanicKind.Blue, MechanicKind.Gold, MechanicKind.Green, MechanicKind.Lians, MechanicKind.Mummy,
            MechanicKind.Coins, MechanicKind.Locks, MechanicKind.Leafs, MechanicKind.Rotate, MechanicKind.Gold,
            MechanicKind.AdditionalJoker, MechanicKind.NeedCardsInRow, MechanicKind.NeedCoinsLeft,
            MechanicKind.Scores, MechanicKind.NeedRemainingBoardCards, MechanicKind.StashDisabled,
        }, level.ListMechanics());
    }
}
