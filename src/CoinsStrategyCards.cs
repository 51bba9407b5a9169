using System;

/// <summary>
/// The coins of the card mode: collected in play, spent on boosters at CoinsSetup's prices.
/// </summary>
public class CoinsStrategyCards {

    /// <summary>
    /// Raised with the new count on every change.
    /// </summary>
    public static event Action<int> OnCoinsCountChange;

    readonly CoinsSetup coinsSetup = new CoinsSetup();
    int coins;

    public int GetCoins() {
        return coins;
    }

    /// <summary>
    /// Coins come in with a positive count and go out with a negative one.
    /// </summary>
    public void AddCoins(int count) {
        coins += count;
        if (OnCoinsCountChange != null) {
            OnCoinsCountChange(coins);
        }
    }

    public int GetBoosterPriceInCoins(SpellKind spell) {
        return coinsSetup.GetBoosterPrice(spell);
    }

    /// <summary>
    /// A booster priced zero is never bought.
    /// </summary>
    public bool CanBuyBoosterByCoins(SpellKind spell) {
        int price = GetBoosterPriceInCoins(spell);
        return price > 0 && price <= coins;
    }
}
