/*
 * Holds fixed coin prices: a booster price table per spell, filled in the constructor; a card
 * price chosen from the card's features; and flat amounts for the stash, the fail limit and
 * booster activation.
 */
using System.Collections.Generic;
using UnityEngine;


public class CoinsSetup {

    Dictionary<SpellKind, int> SpellPriceMap;

    public CoinsSetup() {
        SpellPriceMap = new Dictionary<SpellKind, int>();
        SpellPriceMap.Add(SpellKind.TimeFreeze, 300);
        SpellPriceMap.Add(SpellKind.Shuffle, 200);
        SpellPriceMap.Add(SpellKind.ShuffleNoGold, 300);
        SpellPriceMap.Add(SpellKind.Joker, 500);
        SpellPriceMap.Add(SpellKind.Mega, 300);
        SpellPriceMap.Add(SpellKind.Killer, 300);
        SpellPriceMap.Add(SpellKind.AddMoves, 1500);
        SpellPriceMap.Add(SpellKind.AddTime, 0);
        SpellPriceMap.Add(SpellKind.RemoveAllMummy, 300);
        SpellPriceMap.Add(SpellKind.ShowNextDeckCard, 100);
        SpellPriceMap.Add(SpellKind.ShowAllBoardCards, 300);
        SpellPriceMap.Add(SpellKind.RemoveAllLians, 300);
        SpellPriceMap.Add(SpellKind.OpenAllLocks, 300);
        SpellPriceMap.Add(SpellKind.RemoveAllLeafs, 300);
        SpellPriceMap.Add(SpellKind.RemoveCard, 500);
    }

    /// <summary>
    /// The first matching feature decides, so order matters. A gold card that also rotates costs
    /// 100, not 70, and a card with none of these features costs 50.
    /// </summary>
    public int GetCardPrice(CardConfig card) {
        if (card.gold) {
            return 100;
        }

        if (card.blue) {
            return 100;
        }

        if (card.rotate != 0) {
            return 70;
        }

        // A lock or key set to _Unused counts as having none.
        if (card.locks != 0 && card.locks != LockColor._Unused) {
            return 70;
        }

        if (card.key != 0 && card.key != LockColor._Unused) {
            return 70;
        }

        if (card.lians) {
            return 70;
        }

        if (card.value == ValueKind.Joker) {
            return 70;
        }

        return 50;
    }

    public int GetStashPrice() {
        return 300;
    }

    public int GetCanFailMaximum() {
        return 500;
    }

    public int GetCoinsByActivatingBooster() {
        return 200;
    }

    public int GetBoosterPrice(SpellKind spell) {
        // A spell missing from the table is priced 0 instead of throwing.
        if (!SpellPriceMap.ContainsKey(spell)) return 0;
        return SpellPriceMap[spell];
    }

}
