using System.Collections.Generic;


public static class EnumHelper {

    public static int CampaignToInt(Campaign c) {
        return (int) c;
    }

    /// <summary>
    /// Stops at the first campaign (0) instead of wrapping around.
    /// </summary>
    public static Campaign GetPrevCampaign(Campaign campaign) {
        int previous = (int) campaign - 1;
        if (previous < 0) {
            previous = 0;
        }
        return (Campaign) previous;
    }

    /// <summary>
    /// Wraps after Campaign11 back to 0, so Campaign11 is treated as the last campaign; this limit
    /// must move if campaigns are added.
    /// </summary>
    public static Campaign GetNextCampaign(Campaign campaign) {
        int next = (int) campaign + 1;
        if (next > (int) Campaign.Campaign11) {
            next = 0;
        }
        return (Campaign) next;
    }

    /// <summary>
    /// No spell kind is stackable.
    /// </summary>
    public static bool Stackable(this SpellKind spellKind) {
        return false;
    }

    public static Dictionary<Race, MonsterKind> RaceMonsterKinds = new Dictionary<Race, MonsterKind>();
}
