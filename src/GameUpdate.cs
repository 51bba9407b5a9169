/*
 * Builds an outgoing message that carries a client id and a list of game stats, serialized as JSON
 * with a "_t" type tag. The list constructor copies the stat references into a new list. Null
 * fields are omitted from the JSON, while null stat entries are written as JSON nulls.
 */
using System.Collections.Generic;

using Boomlagoon.JSON;

public class GameUpdate : RequestDecoder<GameUpdate>
{
  public string clientid;
  public List<GameStat> stats;

  public GameUpdate()
  {
  }

  /// <summary>
  /// gameStats must not be null; later changes to the caller's list do not affect this message, but
  /// the GameStat objects are shared.
  /// </summary>
  public GameUpdate(List<GameStat> gameStats, string clientid)
  {
    this.clientid = clientid;
    stats = new List<GameStat>(gameStats.Count);
    for (int i = 0; i < gameStats.Count; ++i) {
      stats.Add(gameStats[i]);
    }
  }

  #region JSON
  public override string Serialize()
  {
    return SerializeJson().ToString();
  }
  public JsonObject SerializeJson()
  {
    JsonObject json = new JsonObject();
    json.Add("_t", "GameUpdate");
    if (this.clientid != null)
        json.Add("clientid", this.clientid);
    if (this.stats != null) {
      JSONArray statsChild = new JSONArray();
      foreach (GameStat childDeser in this.stats) {
        // A null entry still takes up a slot, so the array keeps the same positions as the list.
        if (childDeser != null)
          statsChild.Add(childDeser.SerializeJson());
        else
        statsChild.Add(new JSONValue((JsonObject)null));
      }
      json.Add("stats", statsChild);
    }
    return json;
  }
  #endregion
}
