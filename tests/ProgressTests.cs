/*
 * Checks the readers for saved progress: CampaignInfo keeps the best score for each level and the
 * highest level seen, LevelsStatus groups these by campaign, and EnumHelper steps from one
 * campaign to the next.
 */
using Xunit;

public class ProgressTests {

    [Fact]
    public void CampaignInfoReadsScoresAndKeepsTheBest() {
        // The key "+1" is read as level 1.
        CampaignInfo info = CampaignInfo.Deserialize("{\"lastLevel\":3,\"levelScores\":{\"+1\":100,\"2\":50}}");
        info.AddScore(1, 90);
        info.AddScore(2, 60);
        // A score of 0 raises lastLevel to 5 but is not stored, which is why the count is 3 and
        // level 5 is missing.
        info.AddScore(5, 0);
        info.AddScore(4, 10);

        Assert.Equal(5, info.lastLevel);
        Assert.Equal("Last level: 5, levelScores count: 3, levelScores: 1=100  2=60  4=10  ", info.ToString());
        // A JSON array gives null rather than an exception.
        Assert.Null(CampaignInfo.Deserialize("[]"));
    }

    [Fact]
    public void LevelsStatusReadsCampaignsAndAddsScores() {
        LevelsStatus status = LevelsStatus.Deserialize("{\"levels\":{\"Campaign2\":{\"lastLevel\":1,\"levelScores\":{\"1\":30}}}}");
        status.AddScore(Campaign.Campaign2, 2, 40);
        // A campaign that is not yet in the map is created by its first score.
        status.AddScore(Campaign.Campaign3, 1, 20);

        Assert.Equal(2, status.levels[Campaign.Campaign2].lastLevel);
        Assert.Equal(30, status.levels[Campaign.Campaign2].levelScores[1]);
        Assert.Equal(20, status.levels[Campaign.Campaign3].levelScores[1]);
        Assert.Empty(LevelsStatus.Deserialize("{}").levels);
        // Two campaign keys that are empty or unknown both read as None.
        Assert.Equal(2, LevelsStatus.Deserialize("{\"levels\":{\"\":{\"lastLevel\":1},\"Old\":{\"lastLevel\":2}}}").levels[Campaign.None].lastLevel);
    }

    [Fact]
    public void CampaignsWrapAfterTheLastAndStopAtTheFirst() {
        // Campaign11 wraps round to Campaign1, Campaign1 has no previous campaign and stays, and
        // CampaignToInt counts from 0, so Campaign11 gives 10.
        Assert.Equal(Campaign.Campaign1, EnumHelper.GetNextCampaign(Campaign.Campaign11));
        Assert.Equal(Campaign.Campaign2, EnumHelper.GetNextCampaign(Campaign.Campaign1));
        Assert.Equal(Campaign.Campaign1, EnumHelper.GetPrevCampaign(Campaign.Campaign1));
        Assert.Equal(10, EnumHelper.CampaignToInt(Campaign.Campaign11));
    }
}
