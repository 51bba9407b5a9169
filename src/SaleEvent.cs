/*
 * Defines a special event of the sale-popup kind: trigger and offer data strings, a cooldown and a
 * duration in hours, plus the inherited id, eventType, gameId, startFrom, startTo and place.
 * DeserializeJson reads all of these fields, falls back to SALE_POPUP when eventType is empty or
 * unparseable, and calls OnDeserialized last. SerializeJson writes a "_t" tag and only fields that
 * are non-null or non-zero. The static methods and SerializeJson hide the base versions with new,
 * so a call through a SpecialEvent-typed reference reaches the base methods; Serialize is an
 * override and always uses this class's SerializeJson.
 */
using System;

using Boomlagoon.JSON;

using UnityEngine;

public class SaleEvent : SpecialEvent
{
    public string triggerData;
    public string offerData;
    public int cooldownHours;
    public int durationHours;

    #region JSON
    public new static SaleEvent Deserialize(string s)
    {
        return DeserializeJson(JsonObject.Parse(s));
    }
    public new static SaleEvent DeserializeJson(JsonObject source)
    {
      if (source == null) return null;
        // Create new instance
      SaleEvent info = new SaleEvent();
        // Parse all properties
      info.triggerData = source.GetString("triggerData");
      info.offerData = source.GetString("offerData");
      info.cooldownHours = (int)source.GetLong("cooldownHours");
      info.durationHours = (int)source.GetLong("durationHours");
      info.id = source.GetLong("id");
      // The default is set before parsing, so an empty or failing "eventType" leaves the event as
      // SALE_POPUP.
      info.eventType = SpecialEventType.SALE_POPUP;
      try {
        // The value is decoded first, the reverse of the EncodeNonAsciiCharacters call at
        // serialization.
        string typeString = Utils.DecodeEncodedNonAsciiCharacters(source.GetString("eventType"));
        if (typeString != string.Empty) {
          info.eventType = (SpecialEventType)Enum.Parse(typeof(SpecialEventType), typeString);
        }
      }
      catch (Exception e) {
        Debug.LogError("Enum parse error " + e);
      }
      info.gameId = source.GetString("gameId");
      info.startFrom = source.GetLong("startFrom");
      info.startTo = source.GetLong("startTo");
      info.place = source.GetString("place");
        // Return parsed instance
      info.OnDeserialized();
      return info;
    }
    public override string Serialize()
    {
        return SerializeJson().ToString();
    }
    public new JsonObject SerializeJson()
    {
      JsonObject json = new JsonObject();
      json.Add("_t", "SaleEvent");
      if (this.triggerData != null)
          json.Add("triggerData", this.triggerData);
      if (this.offerData != null)
          json.Add("offerData", this.offerData);
      // Zero-valued numbers are not written, so a zero cooldown or duration looks the same as an
      // absent one in the output.
      if (this.cooldownHours != 0)
          json.Add("cooldownHours", this.cooldownHours);
      if (this.durationHours != 0)
          json.Add("durationHours", this.durationHours);
        if (id!=0)
            json.Add("id", id);
        // NONE is omitted, while any other value is written as its enum name, encoded the same way
        // it is decoded on read.
        if (eventType != SpecialEventType.NONE)
            json.Add("eventType", Utils.EncodeNonAsciiCharacters(eventType.ToString()));
        if (gameId!=null)
            json.Add("gameId", gameId);
        if (startFrom!=0)
            json.Add("startFrom", startFrom);
        if (startTo!=0)
            json.Add("startTo", startTo);
        if(place!=null)
            json.Add("place", place);


        return json;
    }
    #endregion
}
