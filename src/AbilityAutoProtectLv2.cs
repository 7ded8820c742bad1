/// <summary>
/// The same shield perk, with its block chance raised from 0.3 to 0.5 in the constructor.
/// </summary>
public class AbilityAutoProtectLv2 : AbilityAutoProtectLv1 {

  public AbilityAutoProtectLv2() {
    Percent = 0.5f;
  }
}
