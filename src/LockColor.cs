/// <summary>
/// 0 is a card with no lock or key.
/// </summary>
public enum LockColor {
    None = 0,
    Red,
    Green,
    Blue,
    Yellow,
    _Unused,
}
