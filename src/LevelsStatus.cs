/*
 * Maps each Campaign to its CampaignInfo. Keys in the JSON "levels" object are campaign names,
 * decoded with Utils.DecodeEncodedNonAsciiCharacters and then parsed as Campaign enum names. Each
 * value is passed to CampaignInfo.DeserializeJson. AddScore finds or creates the campaign's entry
 * and hands the score on to CampaignInfo.AddScore.
 */
using System;
using System.Collections.Generic;

using Boomlagoon.JSON;

using UnityEngine;

public class LevelsStatus
{
    public Dictionary<Campaign, CampaignInfo> levels = new Dictionary<Campaign, CampaignInfo>();

    #region JSON
    public static LevelsStatus Deserialize(string s)
    {
        return DeserializeJson(JsonObject.Parse(s));
    }
    public static LevelsStatus DeserializeJson(JsonObject source)
    {
      if (source == null) return null;
        // Create new instance
      LevelsStatus info = new LevelsStatus();
      JsonObject levelsJson = source.GetObject("levels");
      if (levelsJson != null) {
        info.levels = new Dictionary<Campaign, CampaignInfo>();
        foreach (KeyValuePair<string, JSONValue> pair in levelsJson) {
          // Unparseable or empty keys map to Campaign.None; of two such keys the last one is kept.
          Campaign key = Campaign.None;
          try {
            string keyString = Utils.DecodeEncodedNonAsciiCharacters(pair.Key);
            if (keyString != string.Empty) {
              // Enum.Parse is case-sensitive and throws on an unknown name; the catch below logs
              // the error and the key stays None.
              key = (Campaign)Enum.Parse(typeof(Campaign), keyString);
            }
          }
          catch (Exception e) {
            Debug.LogError("Enum parse error " + e);
          }
          // If the value yields no object, CampaignInfo.DeserializeJson returns null, and null is
          // stored for this key.
          CampaignInfo campaignInfo = CampaignInfo.DeserializeJson(pair.Value.Obj);
          // The indexer is used rather than Add, so a repeated key overwrites the earlier entry
          // instead of throwing.
          info.levels[key] = campaignInfo;
        }
      }
        // Return parsed instance
      return info;
    }

    /// <summary>
    /// On an empty status, AddScore(c, 3, 120) creates an entry for c, giving it lastLevel 3 and
    /// levelScores {3:120}.
    /// </summary>
    public void AddScore(Campaign campaign, int level, int score)
    {
        CampaignInfo campaignInfo;
        if (!levels.ContainsKey(campaign))
        {
            campaignInfo = new CampaignInfo();
            levels[campaign] = campaignInfo;
        }
        else
        {
            campaignInfo = levels[campaign];
        }
        campaignInfo.AddScore(level, score);
    }
    #endregion

}
