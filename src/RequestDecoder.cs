/// <summary>
/// A message for the server that serializes itself to JSON.
/// </summary>
public abstract class RequestDecoder<T>
{
  public abstract string Serialize();
}
