/*
 * Lets a booster button be bought with coins. While enabled, it follows the coins count, colours
 * the price label, sets the highlight and fills progress as coins over price. A click buys the
 * booster when the coins strategy allows it and otherwise falls back to the base click. SetSpell
 * shows the price and then runs the coins handler once, so the state is right before any coins
 * event arrives.
 */
using UnityEngine;


public class BoosterButtonWithCoins : BoosterButton {

    public UILabel coinsLabel;
    public Color onAvailablePriceColor;
    public Color onUnavailablePriceColor;

    void OnEnable() {
        // Follows the static coins event only while enabled, so a destroyed button is not kept.
        CoinsStrategyCards.OnCoinsCountChange += OnCoinsCountChange;
    }

    void OnDisable() {
        // Pairs with the subscription in OnEnable, so a disabled button never reacts to coin
        // changes.
        CoinsStrategyCards.OnCoinsCountChange -= OnCoinsCountChange;
    }

    protected override void OnClick() {
        // Buying path: the booster count goes up by one, and the booster is uncast and then cast
        // again so the purchase takes effect as if it had been activated.
        if (The.gameLogic.GetCoinsStrategy().CanBuyBoosterByCoins(spell)) {
            bool boosterTutorialActive = GameLogic.IsBoosterTutorialActive();
            if (boosterTutorialActive) {
                BoosterPanel.ClearHighlightForAllButtons();
            }
            GlobalLogic.AddBoosterCount(spell, 1, true);
            AnimateButton();

            // +We bought booster, let's simulate it
            The.gameLogic.UnCastBooster(spell);
            The.gameLogic.CastBooster(spell);
            // -We bought booster, let's simulate it
        } else {
            base.OnClick();
        }
    }

    internal override void SetSpell() {
        base.SetSpell();
        if (coinsLabel && The.gameLogic) {
            int boosterPrice = The.gameLogic.GetCoinsStrategy().GetBoosterPriceInCoins(spell);
            if (boosterPrice > 0) {
                coinsLabel.text = boosterPrice.ToString();
            }

            int coinsCount = The.gameLogic.GetCoinsStrategy().GetCoins();
            // Reuses the event handler so the first layout matches what a later coins change would
            // produce.
            OnCoinsCountChange(coinsCount);
        }
    }

    void OnCoinsCountChange(int coinsCount) {
        if (The.gameLogic == null) {
            return;
        }
        // In Unity, `this == null` is true for a destroyed object that is still reached through
        // the static event.
        if (this == null || !isActiveAndEnabled) {
            return;
        }

        int boosterPrice = The.gameLogic.GetCoinsStrategy().GetBoosterPriceInCoins(spell);
        // Progress uses a fresh coin count as a float so the division does not truncate. For
        // example, 150 coins against a price of 300 give 0.5.
        float coinsAmount = The.gameLogic.GetCoinsStrategy().GetCoins();

        SetAvailableByCoins(boosterPrice, coinsCount);
        if (boosterPrice != 0) {
            SetProgress(coinsAmount / boosterPrice);
        } else {
            Debug.LogError("Booster [" + spell + "] price is zero !");
        }
    }

    void SetAvailableByCoins(int boosterPrice, int coinsCount) {
        // Equal counts are enough, so 300 coins buy a booster priced at 300. The highlight also
        // needs the button to be enabled.
        bool available = boosterPrice <= coinsCount;
        if (available && button.isEnabled) {
            SetHighlightedState(true, true);
        } else {
            SetHighlightedState(false, true);
        }

        if (coinsLabel) {
            coinsLabel.color = available ? onAvailablePriceColor : onUnavailablePriceColor;
        }
    }

}
