using Boomlagoon.JSON;

/// <summary>
/// One game statistic sent in a GameUpdate batch.
/// </summary>
public class GameStat
{
  public string name;
  public long value;

  #region JSON
  public JsonObject SerializeJson()
  {
    JsonObject json = new JsonObject();
    json.Add("_t", "GameStat");
    if (this.name != null)
      json.Add("name", this.name);
    if (this.value != 0)
      json.Add("value", this.value);
    return json;
  }
  #endregion
}
