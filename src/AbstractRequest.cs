/// <summary>
/// A request to the server: its JSON body and the route it goes to.
/// </summary>
public abstract class AbstractRequest
{
  public abstract string Serialize();

  public abstract string url { get; }
}
