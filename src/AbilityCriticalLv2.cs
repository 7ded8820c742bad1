/// <summary>
/// The critical perk, with its chance raised to 0.2 in the constructor.
/// </summary>
public class AbilityCriticalLv2 : AbilityCriticalLv1 {

  public AbilityCriticalLv2() {
    Percent = 0.2f;
  }
}
