using Xunit;

public class CatalogueTests {

    [Fact]
    public void CardPricesFollowTheFirstMatchingFeature() {
        CoinsSetup setup = new CoinsSetup();
        // A card that is both gold and a joker is expected at the gold price of 100 and not at the
        // joker price of 70, so the order in which features are tried decides the price.
        Assert.Equal(100, setup.GetCardPrice(new CardConfig { gold = true, value = ValueKind.Joker }));
        Assert.Equal(70, setup.GetCardPrice(new CardConfig { key = LockColor.Red }));
        Assert.Equal(70, setup.GetCardPrice(new CardConfig { value = ValueKind.Joker }));
        Assert.Equal(50, setup.GetCardPrice(new CardConfig { locks = LockColor._Unused, value = ValueKind.Ace }));
        Assert.Equal(1500, setup.GetBoosterPrice(SpellKind.AddMoves));
        Assert.Equal(0, setup.GetBoosterPrice(SpellKind.None));
    }

    [Fact]
    public void FeaturesAreLookedUpByTheirDisplayNames() {
        Feature[] playGames = Features.GetFeature(Features.Android.GooglePlayGames);
        Assert.Equal("/Engine/.Features/GooglePlayGames/", playGames[0].source);
        Assert.Equal("/Plugins/Android/", playGames[0].target);
        Assert.True(playGames[0].isFolder);
        Assert.Equal(3, Features.GetFeature(Features.Android.HeyzapSdk).Length);
        // A typed name that looks like the iOS Chartboost entry finds nothing while the constant
        // finds an entry, so only the constants' exact strings work as keys.
        Assert.Null(Features.GetFeature("iOS: Chartboost"));
        Assert.NotNull(Features.GetFeature(Features.iOS.Chartboost));
    }

    [Fact]
    public void NonAsciiCharactersAreEscapedAndBack() {
        Assert.Equal("caf\\u00e9 \\u2605", Utils.EncodeNonAsciiCharacters("café ★"));
        Assert.Equal("café ★", Utils.DecodeEncodedNonAsciiCharacters("caf\\u00e9 \\u2605"));
    }
}
