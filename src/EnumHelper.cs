using System.Collections.Generic;


public static class EnumHelper {

    public static int CampaignToInt(Campaign c) {
        return (int) c;
    }

    /// <summary>
    /// Stops at the first campaign (0) instead of wrapping around.
    /// </summary>
    public static Campaign GetPrevCampaign(Campaign campaign1) {
        int num = (int) campaign1 - 1;
        if (num < 0) {
            num = 0;
        }
        return (Campaign) num;
    }

    /// <summary>
    /// Wraps after value 10 back to 0, so 10 is treated as the last campaign; this limit must move
    /// if campaigns are added.
    /// </summary>
    public static Campaign GetNextCampaign(Campaign campaign1) {
        int num = (int) campaign1 + 1;
        if (num > 10) {
            num = 0;
        }
        return (Campaign) num;
    }

    /// <summary>
    /// No spell kind is stackable.
    /// </summary>
    public static bool Stackable(this SpellKind spellKind) {
        return false;
    }

    public static Dictionary<Race, MonsterKind> RaceMonsterKinds = new Dictionary<Race, MonsterKind>();
}
