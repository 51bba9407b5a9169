/*
 * Holds one campaign's progress: the highest level reached and the best score for each level.
 * DeserializeJson builds it from a JSON object whose "levelScores" keys are level numbers written
 * as strings. AddScore is the only method that updates the state: it raises lastLevel and keeps
 * the best score per level. ToString is for logging, and LevelsStatus keeps one of these per
 * campaign.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Boomlagoon.JSON;

using UnityEngine;

public class CampaignInfo
{
    public int lastLevel;

    // key - level index, value - score for this level;
    public Dictionary<int, int> levelScores = new Dictionary<int, int>();

    #region JSON
    public static CampaignInfo Deserialize(string s)
    {
        return DeserializeJson(JsonObject.Parse(s));
    }
    public static CampaignInfo DeserializeJson(JsonObject source)
    {
      if (source == null) return null;
        // Create new instance
      CampaignInfo info = new CampaignInfo();
        // Parse all properties
        info.lastLevel = (int)source.GetLong("lastLevel");
      // If "levelScores" is absent, the empty dictionary from the field initializer stays in
      // place.
      JsonObject levelScoresJson = source.GetObject("levelScores");
      if (levelScoresJson != null) {
        info.levelScores = new Dictionary<int, int>();
        foreach (KeyValuePair<string, JSONValue> pair in levelScoresJson) {
          int key;
          // A leading '+' is stripped before parsing, so "+3" becomes 3; a key that still fails to
          // parse leaves key at 0.
          int.TryParse(pair.Key.TrimStart(new char[] { '+' }), out key);
          int value = (int)pair.Value.Long;
          // Add throws if two JSON keys map to the same level, for example "3" and "+3", or two
          // unparseable keys that both become 0.
          info.levelScores.Add(key, value);
        }
      }
        // Return parsed instance
      return info;
    }
    #endregion

    /// <summary>
    /// lastLevel only ever grows, and a missing entry counts as 0, so a score of 0 or below is
    /// never recorded for a new level; with {2:50}, AddScore(2,40) keeps 50.
    /// </summary>
    public void AddScore(int level, int score)
    {
        if (level > lastLevel)
            lastLevel = level;
        int currScore = 0;
        if (levelScores.ContainsKey(level))
        {
            currScore = levelScores[level];
        }
        if(score > currScore)
        {
            levelScores[level] = score;
        }
    }

    public override string ToString()
    {
        string levelScoresStr = string.Empty;
        foreach(KeyValuePair<int,int> pair in levelScores)
        {
            // Each pair is followed by two spaces, for example "1=100  2=80  ".
            levelScoresStr += pair.Key + "=" + pair.Value + "  ";
        }
        return string.Format("Last level: {0}, levelScores count: {1}, levelScores: {2}", lastLevel, levelScores.Count, levelScoresStr);
    }
}
