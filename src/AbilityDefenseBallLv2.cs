/// <summary>
/// An Ability subtype with no members; it has only the base in-use flag.
/// </summary>
public class AbilityDefenseBallLv2 : Ability {
}
