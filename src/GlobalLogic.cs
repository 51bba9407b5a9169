using System.Collections.Generic;

/// <summary>
/// The player's state across levels: the stock of boosters.
/// </summary>
public static class GlobalLogic {

    static readonly Dictionary<SpellKind, int> boosterCounts = new Dictionary<SpellKind, int>();

    public static int GetBoosterCount(SpellKind spell) {
        int count;
        boosterCounts.TryGetValue(spell, out count);
        return count;
    }

    /// <summary>
    /// Adds to the stock (a negative count takes from it). Bought by coins, the booster's price for
    /// each one is charged to the running game's coins.
    /// </summary>
    public static void AddBoosterCount(SpellKind spell, int count, bool byCoins) {
        if (byCoins) {
            CoinsStrategyCards coinsStrategy = The.gameLogic.GetCoinsStrategy();
            coinsStrategy.AddCoins(-coinsStrategy.GetBoosterPriceInCoins(spell) * count);
        }
        boosterCounts[spell] = GetBoosterCount(spell) + count;
    }
}
