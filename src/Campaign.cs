/// <summary>
/// The campaigns run from 0 to 10 (EnumHelper wraps after 10); None lies outside that range.
/// </summary>
public enum Campaign {
    None = -1,
    Campaign1 = 0,
    Campaign2,
    Campaign3,
    Campaign4,
    Campaign5,
    Campaign6,
    Campaign7,
    Campaign8,
    Campaign9,
    Campaign10,
    Campaign11,
}
