/// <summary>
/// A weapon item that resolves to the player's Rifle gun each time it is called.
/// </summary>
public class WIRifleGun : WeaponItem {

  public override Gun GetGun() {
    return GamePlayCtrl.Instance.Player.GunPackage.Rifle;
  }
}
