/// <summary>
/// An AbilityItem subtype with no members; only its type sets it apart.
/// </summary>
public class AIVisionLv2 : AbilityItem {
}
