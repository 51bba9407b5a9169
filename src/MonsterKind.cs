/// <summary>
/// Has no named values, so a field of this type holds 0 unless an int is cast into it.
/// </summary>
public enum MonsterKind {
}
