/*
 * Tracks the player's two gun slots, which one is selected, and the weapon items they came from.
 * The named Gun fields hold every gun object, while Slot0 and Slot1 point at the equipped ones,
 * with _useSlot choosing between them. UseWeaponItem and TakeOffGun change slot contents and,
 * through GamePlayCtrl's player, keep GuardPlayer.CurrGun in step. GetCurrentGun also shows or
 * hides the aim red line for the selected gun, and a cumulative attack bonus percent is kept
 * alongside.
 */
using UnityEngine;

/* Gun Package是Player下的子组件
 * 没有使用MonoBehaviour
 */
[System.Serializable]
public class GuardPlayerGunPackage {

  /* 红色枪线 */
  public GameObject AimRedLine;

  /* 机器枪: 以恒定速度连续射击，有火花指示枪的喷口 */
  public Gun MachineGun;

  /* Uzi枪: 以恒定速度连续射击, 没有火花指示枪的喷口 */
  public Gun UziGun;

  /* Rifle枪: 以恒定速度连续射击, 子弹攻击范围覆盖较大 */
  public Gun Rifle;

  /* Shot Gun枪: 以恒定速度单发射击，喷散射多发子弹 */
  public Gun ShotGun;

  /* Sniper Gun枪: 以恒定速度单发射击，喷单发威力巨大的子弹，Mutiple Option有红色瞄准线 */
  public Gun SniperGun;

  /* Assault Rifle: 以恒定速度单发射击，子弹较大 */
  public Gun AssaultRifleGun;

  /* MineBomb: 持续投掷机雷，可拖着走的地雷枪 */
  public Gun MineBombGun;

  /* 激光枪 */
  public Gun LaserGun;
 
  /* 十字弓 */
  public Gun CrossBowGun;

  /* 三发十字弓 */
  public Gun TriCrossbow;
  
  /* 战锤枪 */
  public Gun HammerGun;
  
  /* 喷火枪 */
  public Gun FlameGun;

  /* 火箭筒枪 */
  public Gun BazukaGun;
  
  /* 超重型机枪 >>> 大范围连续攻击 */
  public Gun SuperHeavyMachinegun;

  /* 激光机枪 >>> 纯激光攻击 */
  public Gun LaserMachineGun;

  /* 激光突击步枪 >>> 辉光 + 紫色子弹 */
  public Gun LaserAssaultRifleGun;

  /* 月光链枪 >>> 3发单发 + 链状攻击类似激光的效果 */
  public Gun MoonMechete;

  /* 钻头枪 >>> 射速慢。3个一排。花屏 */
  public Gun DrillGun;

  /* 手雷枪 >>> 低速 变大的子弹 */
  public Gun GrenadeGun;

  /* 当前是用的枪械槽 */
  public Gun Slot0;
  public Gun Slot1;

  /// <summary>
  /// Holds 0 or 1; every method here keeps it in that range.
  /// </summary>
  private int _useSlot = 0;

  /* 当前是用的枪械对应物品 */
  public WeaponItem Slot0Item;
  public WeaponItem Slot1Item;

  /* 枪械攻击次数加成 */
  protected float _gunAttUpPercent;

  /// <summary>
  /// With one slot empty the selection is forced to the other slot, so switching never lands on an
  /// empty slot while the other holds a gun.
  /// </summary>
  public void SwitchGun()
  {
    if (Slot0 != null && Slot1 != null)
    {
      if (_useSlot == 0)
        _useSlot = 1;
      else if (_useSlot == 1)
        _useSlot = 0;
    }
    else if (Slot1 != null)
    {
      _useSlot = 1;
    }
    else
    {
      // With both slots empty the selection falls back to 0.
      if (_useSlot == 1)
        _useSlot = 0;
    }
  }

  public Gun GetCurrentGun() {

    Gun currGun = null;

    if (_useSlot == 0)
      currGun = Slot0;
    else if (_useSlot == 1)
      currGun = Slot1;

    // When the selected slot is empty the red line is left as it was and Slot0 is returned, which
    // may itself be null.
    if (currGun != null)
    {
      /* 显示对于枪红色线 */
      if (currGun.WithAimRedLine)
      {
        AimRedLine.SetActive(true);
      }
      else
      {
        AimRedLine.SetActive(false);
      }

      return currGun;
    }
    else
    {
      return Slot0;
    }
  }

  public Gun GetBackpackGun()
  {
    Gun backpackGun = null;

    if (_useSlot == 0)
      backpackGun = Slot1;
    else if (_useSlot == 1)
      backpackGun = Slot0;

    return backpackGun;
  }

  /// <summary>
  /// Slot 0 is reported first when both are free; -1 means both are filled.
  /// </summary>
  public int GetFreeSlotIdx()
  {
    if (Slot0 == null)
      return 0;

    if (Slot1 == null)
      return 1;

    return -1;
  }

  public WeaponItem GetCurrentWeaponItem()
  {
    WeaponItem resItem = null;

    if (_useSlot == 0)
      resItem = Slot0Item;
    else if (_useSlot == 1)
      resItem = Slot1Item;

    return resItem;
  }

  public WeaponItem GetCanSwitchWeaponItem()
  {
    WeaponItem resItem = null;

    if (_useSlot == 0)
      resItem = Slot1Item;
    else if (_useSlot == 1)
      resItem = Slot0Item;

    return resItem;
  }

  /* 在指定的槽使用一种WeaponItem */
  public void UseWeaponItem(int slot, WeaponItem wi)
  {
    Debug.Log("UseWeaponItem  " + slot);

    Gun g = wi.GetGun();
    if (g == null)
    {
      return;
    }

    if (slot == 0)
    {
      Slot0 = g;
      Slot0Item = wi;

      // In Arcade mode, filling a slot other than the selected one switches to it through
      // GuardPlayer.SwitchGun, which also updates CurrGun and the UI; other modes keep the current
      // selection.
      if (GamePlayCtrl.Instance.GamePlayMode == GameDef.EGamePlayMode.Arcade) {
        if (_useSlot != slot) {
          GamePlayCtrl.Instance.Player.SwitchGun();
        }
      }
    }
    else if (slot == 1)
    {
      Slot1 = g;
      Slot1Item = wi;

      if (GamePlayCtrl.Instance.GamePlayMode == GameDef.EGamePlayMode.Arcade) {
        if (_useSlot != slot) {
          GamePlayCtrl.Instance.Player.SwitchGun();
        }
      }
    }
  }

  /* 取消枪械 */
  public void TakeOffGun(int slot)
  {
    if (slot == 0)
    {
      if (Slot0 != null)
      {
        Slot0.StopFire();
      }
      Slot0 = null;
      Slot0Item = null;
      // Selection moves to the other slot even if that slot is also empty.
      if (_useSlot == 0)
        _useSlot = 1;
    }
    else if (slot == 1)
    {
      if (Slot1 != null)
      {
        Slot1.StopFire();
      }
      Slot1 = null;
      Slot1Item = null;
      if (_useSlot == 1)
        _useSlot = 0;
    }

    // Keeps CurrGun from still pointing at the removed gun.
    GamePlayCtrl.Instance.Player.CurrGun = GetCurrentGun();
  }

  public void TakeOffGun(WeaponItem wi)
  {
    // Compares item references; an item in neither slot is ignored.
    if (Slot0Item == wi)
    {
      TakeOffGun(0);
    }
    else if (Slot1Item == wi)
    {
      TakeOffGun(1);
    }
  }

  /* 查找item所在槽位
   * 不存在返回 -1
   */
  public int FindGunSlotByItem(WeaponItem wi)
  {
    if (Slot0Item == wi)
    {
      return 0;
    } else if (Slot1Item == wi)
    {
      return 1;
    }

    return -1;
  }

  public void AddAttUpPercent(float upPercent) {

    // Bonuses accumulate and are not reset in this class: 0.1 then 0.15 gives 0.25.
    _gunAttUpPercent += upPercent;
  }

  public float GetAttUpPercent() {

    return _gunAttUpPercent;
  }
}
