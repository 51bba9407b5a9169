/// <summary>
/// Fields shared by the events that the backend sends.
/// </summary>
public abstract class SpecialEvent
{
    public long id;
    public SpecialEventType eventType;
    public string gameId;
    public long startFrom;
    public long startTo;
    public string place;

    public abstract string Serialize();

    /// <summary>
    /// Called once an event has been read from JSON.
    /// </summary>
    protected virtual void OnDeserialized()
    {
    }
}
