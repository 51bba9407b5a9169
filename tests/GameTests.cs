/*
 * Drives the booster buttons, the gift timer and the count-down through engine objects, sending
 * Start, OnClick and Update by name as the engine would. StartGame has to run before Button,
 * because each button joins the panel that StartGame creates. Game state is static, so tests run
 * one at a time and Dispose switches every button's object off; this takes the buttons off the
 * shared coins event so later tests never reach them. Prices, stock and coins are set per test so
 * that each assertion can be traced to one click or one coins change.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

// The game's state is static (The.gameLogic, GlobalLogic, the coins event).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests : IDisposable {

    /// <summary>
    /// Pure green and pure red, so the asserts can tell which price colour a button chose.
    /// </summary>
    static readonly Color Available = new Color(0f, 1f, 0f);
    static readonly Color Unavailable = new Color(1f, 0f, 0f);

    /// <summary>
    /// Every object that Button creates, kept so that Dispose can switch them off.
    /// </summary>
    readonly List<GameObject> objects = new List<GameObject>();
    BoosterPanel panel;

    // Switching the buttons' objects off takes them off the coins event, out of later tests.
    public void Dispose() {
        foreach (GameObject o in objects) {
            o.SetActive(false);
        }
    }

    /// <summary>
    /// Builds GameLogic, whose Awake and OnEnable run inside AddComponent, reads the level from
    /// JSON, starts it and only then adds the coins; the booster panel is created last.
    /// </summary>
    GameLogic StartGame(string levelJson, int coins) {
        GameLogic gameLogic = new GameObject("GameLogic").AddComponent<GameLogic>();
        LevelConfig level = new LevelConfig();
        LevelConfig.Deserialize(levelJson, level);
        gameLogic.StartLevel(level);
        gameLogic.GetCoinsStrategy().AddCoins(coins);
        panel = new GameObject("BoosterPanel").AddComponent<BoosterPanel>();
        return gameLogic;
    }

    BoosterButtonWithCoins Button(SpellKind spell, int stock = 0) {
        // Adds the difference between the wanted stock and the current stock, so the count ends at
        // exactly that stock whatever an earlier test left; with stock 0 and a count of 2 left
        // over, it adds -2.
        GlobalLogic.AddBoosterCount(spell, stock - GlobalLogic.GetBoosterCount(spell), false);
        GameObject o = new GameObject(spell.ToString());
        objects.Add(o);
        // The button is added before its UI parts, so any Awake or OnEnable it has runs while
        // button, label, bar and highlight are still null; only Start, sent at the end, sees them
        // wired.
        BoosterButtonWithCoins button = o.AddComponent<BoosterButtonWithCoins>();
        button.spell = spell;
        button.button = o.AddComponent<UIButton>();
        button.coinsLabel = o.AddComponent<UILabel>();
        button.progressBar = o.AddComponent<UIProgressBar>();
        button.highlight = new GameObject("highlight");
        button.onAvailablePriceColor = Available;
        button.onUnavailablePriceColor = Unavailable;
        panel.buttons.Add(button);
        // Start goes out after the button has joined the panel's list, and only then do its price
        // and highlight first show.
        o.SendMessage("Start");
        return button;
    }

    /// <summary>
    /// Swaps Console.Error for a buffer, which is where Debug.LogError writes, and puts the old
    /// writer back even when the action throws.
    /// </summary>
    static string ErrorsOf(Action action) {
        TextWriter error = Console.Error;
        StringWriter captured = new StringWriter();
        Console.SetError(captured);
        try {
            action();
        } finally {
            Console.SetError(error);
        }
        return captured.ToString();
    }

    [Fact]
    public void ClickBuysBoosterWithCoinsCastsItAndEveryButtonFollows() {
        GameLogic gameLogic = StartGame("{}", 500);
        BoosterButtonWithCoins joker = Button(SpellKind.Joker);
        BoosterButtonWithCoins shuffle = Button(SpellKind.Shuffle);
        // Shuffle costs 200, so with 500 coins it is affordable and highlighted before the click.
        Assert.True(shuffle.highlight.activeSelf);

        joker.gameObject.SendMessage("OnClick");

        Assert.Equal(0, gameLogic.GetCoinsStrategy().GetCoins());
        // Bought one and cast it.
        Assert.Equal(0, GlobalLogic.GetBoosterCount(SpellKind.Joker));
        // The shuffle button was never clicked, yet after the click left 0 coins its colour,
        // highlight and bar changed, so every button follows the same coins change.
        Assert.Equal(Unavailable, shuffle.coinsLabel.color);
        Assert.False(shuffle.highlight.activeSelf);
        Assert.Equal(0f, shuffle.progressBar.value);
    }

    [Fact]
    public void ClickWithoutEnoughCoinsCastsFromTheStockOrDoesNothing() {
        // 100 coins is not enough for the joker and there is no stock, so the first click changes
        // nothing.
        GameLogic gameLogic = StartGame("{}", 100);
        BoosterButtonWithCoins joker = Button(SpellKind.Joker);

        joker.gameObject.SendMessage("OnClick");
        Assert.Equal(0, GlobalLogic.GetBoosterCount(SpellKind.Joker));

        // With two in stock the click casts one from the stock, leaving 1, and the coins stay at
        // 100.
        GlobalLogic.AddBoosterCount(SpellKind.Joker, 2, false);
        joker.gameObject.SendMessage("OnClick");
        Assert.Equal(1, GlobalLogic.GetBoosterCount(SpellKind.Joker));
        Assert.Equal(100, gameLogic.GetCoinsStrategy().GetCoins());
    }

    [Fact]
    public void PriceLabelColourHighlightAndProgressFollowTheCoins() {
        GameLogic gameLogic = StartGame("{}", 100);
        BoosterButtonWithCoins shuffle = Button(SpellKind.Shuffle);
        // A price of 200 against 100 coins gives a red label, no highlight and a bar showing coins
        // over price, 100 / 200 = 0.5.
        Assert.Equal("200", shuffle.coinsLabel.text);
        Assert.Equal(Unavailable, shuffle.coinsLabel.color);
        Assert.False(shuffle.highlight.activeSelf);
        Assert.Equal(0.5f, shuffle.progressBar.value);

        gameLogic.GetCoinsStrategy().AddCoins(200);
        Assert.Equal(Available, shuffle.coinsLabel.color);
        Assert.True(shuffle.highlight.activeSelf);
        // 300 / 200 = 1.5, so the bar value is not clamped at 1.
        Assert.Equal(1.5f, shuffle.progressBar.value);

        // A disabled button is not highlighted, though its price shows as affordable.
        shuffle.button.isEnabled = false;
        // Adding 0 coins only makes the buttons refresh; the next asserts hold only if a change of
        // zero still reaches them.
        gameLogic.GetCoinsStrategy().AddCoins(0);
        Assert.False(shuffle.highlight.activeSelf);
        Assert.Equal(Available, shuffle.coinsLabel.color);

        // A button switched off leaves the coins event, which no longer keeps it.
        WeakReference switchedOff = SwitchedOffButton();
        GC.Collect();
        Assert.False(switchedOff.IsAlive);
    }

    /// <summary>
    /// Kept out of line so that no local holding the button stays live in the test's frame when
    /// GC.Collect runs.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    static WeakReference SwitchedOffButton() {
        GameObject o = new GameObject("Joker");
        BoosterButtonWithCoins button = o.AddComponent<BoosterButtonWithCoins>();
        // Switching the object off sends OnDisable; a handler still on the static coins event
        // would keep the button reachable and alive.
        o.SetActive(false);
        return new WeakReference(button);
    }

    [Fact]
    public void BoosterPricedZeroLogsItsErrorAndIsNeverBought() {
        GameLogic gameLogic = StartGame("{}", 1000);
        BoosterButtonWithCoins addTime = null;
        string errors = ErrorsOf(() => addTime = Button(SpellKind.AddTime));
        Assert.Contains("Booster [AddTime] price is zero !", errors);
        // The zero price is reported and the label text stays null, so no price is shown.
        Assert.Null(addTime.coinsLabel.text);

        // The errors are captured only to keep them out of the output; the coins staying at 1000
        // shows that a zero-priced booster is never bought.
        ErrorsOf(() => addTime.gameObject.SendMessage("OnClick"));
        Assert.Equal(1000, gameLogic.GetCoinsStrategy().GetCoins());
    }

    [Fact]
    public void BuyingTheTutorialBoosterClearsHighlightsAndMovesTheTutorialOn() {
        // The level's only tutorial step is BoosterJoker, so the booster tutorial is active from
        // the start.
        StartGame("{\"tutorial\":[{\"tutorialKind\":\"BoosterJoker\"}]}", 500);
        BoosterButtonWithCoins joker = Button(SpellKind.Joker);
        // A disabled component misses the coins event, so only the clearing takes its highlight.
        BoosterButtonWithCoins other = Button(SpellKind.RemoveCard);
        other.enabled = false;
        Assert.True(other.highlight.activeSelf);
        Assert.True(GameLogic.IsBoosterTutorialActive());

        joker.gameObject.SendMessage("OnClick");

        Assert.False(other.highlight.activeSelf);
        Assert.False(GameLogic.IsBoosterTutorialActive());
    }

    [Fact]
    public void CastingMovesTheTutorialOnOnlyForTheBoosterItsStepNames() {
        // The step's own booster takes precedence over the one its kind maps to.
        StartGame("{\"tutorial\":[{\"tutorialKind\":\"BoosterJoker\",\"action\":\"BoosterTutorial\",\"booster\":\"Shuffle\"}]}", 0);
        // One in stock each and 0 coins, so each click can only cast from the stock.
        BoosterButtonWithCoins joker = Button(SpellKind.Joker, 1);
        BoosterButtonWithCoins shuffle = Button(SpellKind.Shuffle, 1);

        joker.gameObject.SendMessage("OnClick");
        // Casting the joker leaves the step active, even though the step's kind is BoosterJoker.
        Assert.True(GameLogic.IsBoosterTutorialActive());

        shuffle.gameObject.SendMessage("OnClick");
        Assert.False(GameLogic.IsBoosterTutorialActive());
    }

    [Fact]
    public void GiftTimerShowsZeroAndChecksAgainEachCycleWithOneCountDown() {
        GameObject gift = new GameObject("GiftTimer");
        UILabel label = gift.AddComponent<UILabel>();
        gift.AddComponent<GiftTimer>();
        // Only GiftTimer is added, so the CountDown found here is one that GiftTimer added itself,
        // and the label already reads 00:00.
        CountDown countDown = gift.GetComponent<CountDown>();
        Assert.Equal("00:00", label.text);

        // 31 frames of 0.5 s make 15.5 s, just past the first 15-second cycle.
        Time.deltaTime = 0.5f;
        for (int frame = 0; frame < 31; frame++) {
            gift.SendMessage("Update");
        }
        // Past the first 15 seconds the next cycle is counting.
        label.text = "";
        gift.SendMessage("Update");
        Assert.Equal("00:00", label.text);

        // Switching off and on again must reuse the CountDown already there and not add a second
        // one.
        gift.SetActive(false);
        gift.SetActive(true);
        Assert.Same(countDown, gift.GetComponent<CountDown>());
    }

    [Fact]
    public void CountDownShowsMinutesAndSecondsOrHoursAndMinutesThenFinishes() {
        GameObject o = new GameObject("CountDown");
        UILabel label = o.AddComponent<UILabel>();
        CountDown countDown = o.AddComponent<CountDown>();
        int finished = 0;
        countDown.onTimerFinished = () => finished++;
        Time.deltaTime = 1f;

        // 3726 s is 62 min 6 s; after one Update of 1 s, 3725 s remain, shown as 62:05 in minutes
        // and seconds.
        countDown.SetTimer(3726f, 0, false, null);
        o.SendMessage("Update");
        Assert.Equal("62:05", label.text);

        // With the flag set to true, the same time shows as hours and minutes, 01:02.
        countDown.SetTimer(3726f, 0, true, null);
        o.SendMessage("Update");
        Assert.Equal("01:02", label.text);

        // A timer of 1 s reaches zero on the first Update, and the second Update must not call the
        // callback again, so it counts 1.
        countDown.SetTimer(1f, 0, false, null);
        o.SendMessage("Update");
        o.SendMessage("Update");
        Assert.Equal(1, finished);
    }
}
