using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays one level of the card mode: its coins, the boosters cast in it and its tutorial.
/// </summary>
public class GameLogic : MonoBehaviour {

    readonly CoinsStrategyCards coinsStrategy = new CoinsStrategyCards();
    // Boosters cast and not yet put back, one entry per cast.
    readonly List<SpellKind> castBoosters = new List<SpellKind>();
    LevelConfig level;
    int tutorialStepIndex;

    void Awake() {
        The.gameLogic = this;
    }

    /// <summary>
    /// Starts the level with its tutorial at the first step.
    /// </summary>
    public void StartLevel(LevelConfig levelConfig) {
        level = levelConfig;
        tutorialStepIndex = 0;
    }

    public CoinsStrategyCards GetCoinsStrategy() {
        return coinsStrategy;
    }

    public static bool IsBoosterTutorialActive() {
        TutorialStep step = The.gameLogic.GetTutorialStep();
        return step != null && Tutorial.IsBoosterTutorial(step);
    }

    /// <summary>
    /// Takes one booster from the stock and casts it; nothing happens when the stock is empty. A
    /// cast of the booster that the current tutorial step asks for moves the tutorial on.
    /// </summary>
    public void CastBooster(SpellKind spell) {
        if (GlobalLogic.GetBoosterCount(spell) <= 0) {
            return;
        }
        GlobalLogic.AddBoosterCount(spell, -1, false);
        castBoosters.Add(spell);

        TutorialStep step = GetTutorialStep();
        if (step != null && Tutorial.GetTutorialSpell(step) == spell) {
            tutorialStepIndex++;
        }
    }

    /// <summary>
    /// Puts a cast booster of this kind back into the stock; nothing happens when none is cast.
    /// </summary>
    public void UnCastBooster(SpellKind spell) {
        if (castBoosters.Remove(spell)) {
            GlobalLogic.AddBoosterCount(spell, 1, false);
        }
    }

    TutorialStep GetTutorialStep() {
        if (level == null || tutorialStepIndex >= level.tutorial.Count) {
            return null;
        }
        return level.tutorial[tutorialStepIndex];
    }
}
