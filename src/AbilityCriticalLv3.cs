/// <summary>
/// The critical perk, with its chance raised to 0.3 in the constructor.
/// </summary>
public class AbilityCriticalLv3 : AbilityCriticalLv1 {

  public AbilityCriticalLv3() {
    Percent = 0.3f;
  }
}
