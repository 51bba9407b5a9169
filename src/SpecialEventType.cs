/// <summary>
/// NONE is 0, the eventType a SpecialEvent holds until it is set.
/// </summary>
public enum SpecialEventType {
    NONE,
    SALE_POPUP,
}
