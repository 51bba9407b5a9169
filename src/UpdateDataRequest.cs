/*
 * Sends a data string to the "account/updateData" route, with an optional flag that blocks
 * notifications. GetUpdateDataRequest builds the request and passes it through Server.WrapRequest.
 * Serialize produces JSON tagged "_t":"UpdateDataRequest".
 */
using Boomlagoon.JSON;

public class UpdateDataRequest : AbstractRequest
{
  public string data; 	// could be Json or simple text
  public bool blockNotifications;

  #region JSON
  // serialize: UpdateDataRequest -> json
  public override string Serialize()
  {
    return SerializeJson().ToString();
  }
  public JsonObject SerializeJson()
  {
    JsonObject json = new JsonObject();
    json.Add("_t", "UpdateDataRequest");
    if (this.data != null)
      json.Add("data", this.data);
    // The flag is written only when true, so false is sent by leaving the field out.
    if (blockNotifications)
      json.Add("blockNotifications", blockNotifications);
    return json;
  }
  #endregion

  #region URL routing
  public override string url
  {
    get { return "account/updateData"; }
  }
  #endregion

  #region create requests

  /**
   * Создает запрос на обновление данных сервера
   */
  public static UpdateDataRequest GetUpdateDataRequest(string data)
  {
    UpdateDataRequest request = new UpdateDataRequest { data = data };
    // The cast throws InvalidCastException if WrapRequest returns an object that is not an
    // UpdateDataRequest.
    return (UpdateDataRequest)Server.WrapRequest(request);
  }
  #endregion
}
