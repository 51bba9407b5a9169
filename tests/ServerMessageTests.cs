/*
 * Checks the JSON of server messages, each of which is written with a _t type tag first: SaleEvent
 * reads and writes its fields in order, GameUpdate keeps its stats as they were at construction,
 * and UpdateDataRequest carries its data as one string.
 */
using System.Collections.Generic;
using Xunit;

public class ServerMessageTests {

    [Fact]
    public void SaleEventReadsAndWritesItsFields() {
        string json = ("{'_t':'SaleEvent','triggerData':'t','offerData':'o','cooldownHours':24,'durationHours':2,"
            + "'id':7,'eventType':'SALE_POPUP','gameId':'cards','startFrom':1700000000000,'startTo':1700003600000,"
            + "'place':'shop'}").Replace('\'', '"');
        SaleEvent sale = SaleEvent.Deserialize(json);
        // startTo is beyond the int range, so it has to be read as a long.
        Assert.Equal(1700003600000L, sale.startTo);
        Assert.Equal(json, sale.Serialize());

        // Without an event type the sale is a popup.
        Assert.Equal(SpecialEventType.SALE_POPUP, SaleEvent.Deserialize("{}").eventType);
        // Unset fields are left out, so only the type tag and the event type are written.
        Assert.Equal("{\"_t\":\"SaleEvent\",\"eventType\":\"SALE_POPUP\"}", new SaleEvent { eventType = SpecialEventType.SALE_POPUP }.Serialize());
        // Text that is not JSON gives null rather than an exception.
        Assert.Null(SaleEvent.Deserialize("not json"));
    }

    [Fact]
    public void GameUpdateWritesItsStatsWithNullsKept() {
        List<GameStat> stats = new List<GameStat> { new GameStat { name = "moves", value = 12 }, null };
        GameUpdate update = new GameUpdate(stats, "client-1");
        // Clearing the caller's list after construction leaves the written stats whole, null entry
        // included, so the constructor keeps a copy of its own.
        stats.Clear();

        Assert.Equal("{\"_t\":\"GameUpdate\",\"clientid\":\"client-1\",\"stats\":[{\"_t\":\"GameStat\",\"name\":\"moves\",\"value\":12},null]}",
            update.Serialize());
    }

    [Fact]
    public void UpdateDataRequestCarriesItsDataAsAString() {
        UpdateDataRequest request = UpdateDataRequest.GetUpdateDataRequest("{\"coins\":5}");
        Assert.Equal("account/updateData", request.url);
        // The data is written as one escaped JSON string and not as a nested object.
        Assert.Equal("{\"_t\":\"UpdateDataRequest\",\"data\":\"{\\\"coins\\\":5}\"}", request.Serialize());

        request.blockNotifications = true;
        // blockNotifications is written only once it is true, and then as the last field.
        Assert.EndsWith(",\"blockNotifications\":true}", request.Serialize());
    }
}
