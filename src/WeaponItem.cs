/* 武器物品, 装备在枪械槽中 */
public abstract class WeaponItem {

  public abstract Gun GetGun();
}
