/*
 * Reads a level file and a coin count, then builds a GameLogic, a BoosterPanel, one coin-priced
 * booster button for each booster the level lists, and a gift timer. It then plays the engine's
 * part: it sends Start to each button, then a click to each button in list order, and finally 62
 * Update frames to the gift timer. After each step, Print writes every button's price label and
 * colour, its highlight, its progress and the player's stock, followed by the coins, the tutorial
 * state and the gift label. Print reaches the game through The.gameLogic, which GameLogic's Awake
 * sets.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Does the engine's part for one level: builds the scene, calls Start, sends NGUI's clicks and
/// runs the frames, printing what the screen would show after each step.
/// Usage: Example LEVEL.json COINS
/// </summary>
public static class Program {

    /// <summary>
    /// Shared by Main and Print. It holds the buttons in the order of level.boosters, which is also
    /// the order of the clicks and of the printed lines.
    /// </summary>
    static readonly List<BoosterButtonWithCoins> buttons = new List<BoosterButtonWithCoins>();
    static UILabel giftLabel;

    /// <summary>
    /// Returns 2 on a wrong argument count and 0 after a full run. COINS goes through int.Parse, so
    /// text that is not a whole number throws instead of printing the usage line.
    /// </summary>
    public static int Main(string[] args) {
        if (args.Length != 2) {
            Console.Error.WriteLine("usage: Example LEVEL.json COINS");
            return 2;
        }
        LevelConfig level = new LevelConfig();
        LevelConfig.Deserialize(File.ReadAllText(args[0]), level);

        GameLogic gameLogic = new GameObject("GameLogic").AddComponent<GameLogic>();
        gameLogic.StartLevel(level);
        // The coins go into the same strategy that Print reads, so the first printed count is
        // COINS. AddCoins also raises OnCoinsCountChange.
        gameLogic.GetCoinsStrategy().AddCoins(int.Parse(args[1]));

        BoosterPanel panel = new GameObject("BoosterPanel").AddComponent<BoosterPanel>();
        // Each entry of level.boosters gets its own button, so a booster listed twice gets two
        // buttons.
        foreach (SpellKind spell in level.boosters) {
            GameObject buttonObject = new GameObject(spell + "Button");
            buttonObject.AddComponent<UIButton>();
            buttonObject.AddComponent<Animation>();
            BoosterButtonWithCoins button = buttonObject.AddComponent<BoosterButtonWithCoins>();
            button.spell = spell;
            button.button = buttonObject.GetComponent<UIButton>();
            button.coinsLabel = new GameObject("Price").AddComponent<UILabel>();
            button.countLabel = new GameObject("Count").AddComponent<UILabel>();
            button.progressBar = new GameObject("Progress").AddComponent<UIProgressBar>();
            button.highlight = new GameObject("Highlight");
            // The highlight starts hidden, so a printed true comes only from the scripts switching
            // it on.
            button.highlight.SetActive(false);
            button.onAvailablePriceColor = new Color(0f, 1f, 0f);
            button.onUnavailablePriceColor = new Color(1f, 0f, 0f);
            panel.buttons.Add(button);
            buttons.Add(button);
        }
        GameObject giftObject = new GameObject("GiftTimer");
        giftLabel = giftObject.AddComponent<UILabel>();
        giftObject.AddComponent<GiftTimer>();

        // Start is sent only after every button and the gift timer exist.
        foreach (BoosterButtonWithCoins button in buttons) {
            button.gameObject.SendMessage("Start");
        }
        Print("Start");

        foreach (BoosterButtonWithCoins button in buttons) {
            button.gameObject.SendMessage("OnClick");
            Print("Click " + button.spell);
        }

        // 62 frames of 0.25 seconds each add up to the 15.5 seconds named in the last printed
        // step. Only the gift timer gets these frames.
        Time.deltaTime = 0.25f;
        for (int frame = 0; frame < 62; frame++) {
            giftObject.SendMessage("Update");
        }
        Print("After 15.5 seconds");
        return 0;
    }

    /// <summary>
    /// The stock column comes from GlobalLogic, not from the button's count label.
    /// </summary>
    static void Print(string step) {
        Console.WriteLine("== " + step);
        foreach (BoosterButtonWithCoins button in buttons) {
            Console.WriteLine("{0}: price {1} {2}, highlight {3}, progress {4:0.00}, stock {5}",
                button.spell, button.coinsLabel.text, button.coinsLabel.color, button.highlight.activeSelf,
                button.progressBar.value, GlobalLogic.GetBoosterCount(button.spell));
        }
        Console.WriteLine("coins {0}, booster tutorial active {1}, gift timer {2}",
            The.gameLogic.GetCoinsStrategy().GetCoins(), GameLogic.IsBoosterTutorialActive(), giftLabel.text);
    }
}
