/*
 * Holds one serialized instance per level of every player ability and reports which level of each
 * family is active. Each GetUsing method tests its family's levels with IsUsing, highest level
 * first, and returns the first match or null, so a caller gets at most one level per family even
 * if several report in use. GetUsingByName maps a family name string to its getter so callers can
 * choose a family at run time. The instances come from serialization; this class does not create
 * or replace them.
 */
using UnityEngine;
using UnityEngine.UI;

/* Ability Package是Player下的子组件
 * 没有使用MonoBehaviour
 * 后续需要初始化，以Gallery数据为基础再附加一下玩家设置
 */
[System.Serializable]
public class GuardPlayerAbilityPackage {

  /* ---------------- 同类 ---------------- */

  public AbilityDefenseBallLv1 DefenseBallLv1;
  /// <summary>
  /// Levels of one family; GetUsingDefenseBall tries Lv3, then Lv2, then Lv1.
  /// </summary>
  public AbilityDefenseBallLv2 DefenseBallLv2;
  public AbilityDefenseBallLv3 DefenseBallLv3;

  public AbilityVisionLv1 VisionLv1;
  public AbilityVisionLv2 VisionLv2;

  /// <summary>
  /// GetUsingCritical ranks Lv3 first, while GuardPlayer.IsThisBulletCritical walks from Lv1
  /// upward.
  /// </summary>
  public AbilityCriticalLv1 CriticalLv1;
  public AbilityCriticalLv2 CriticalLv2;
  public AbilityCriticalLv3 CriticalLv3;

  public AbilityMaxHPLv1 MaxHPLv1;
  public AbilityMaxHPLv2 MaxHPLv2;
  public AbilityMaxHPLv3 MaxHPLv3;

  /// <summary>
  /// Only two levels here; GetUsingSkillCD prefers Lv2.
  /// </summary>
  public AbilitySkillCDLv1 SkillCDLv1;
  public AbilitySkillCDLv2 SkillCDLv2;

  public AbilityCenterLightLv1 CenterLightLv1;
  public AbilitySilverBulletLv1 SilverBulletLv1;

  public AbilityWaveRestoreLv1 WaveRestoreLv1;
  public AbilityWaveRestoreLv2 WaveRestoreLv2;

  /* ---------------- 技能机能 ---------------- */

  public AbilityMachinegunCmpntLv1 MachinegunCmpntLv1;

  /// <summary>
  /// Single-level abilities: each getter returns its one instance while in use, otherwise null.
  /// </summary>
  public AbilityFlareShockLv1 FlareShockLv1;

  public AbilityBackLightDamageLv1 BackLightDamageLv1;

  public AbilityTrapMasterLv1 TrapMasterLv1;

  public AbilityMoneyLv1 MoneyLv1;
  public AbilityMoneyLv2 MoneyLv2;

  public AbilityTriCrossbowLv1 TriCrossbowLv1;

  public AbilityMilkLv1 MilkLv1;

  public AbilityTriBladeLv1 TriBladeLv1;

  public AbilityGunFireLv1 GunFireLv1;

  public AbilityShadowAutoAimLv1 ShadowAutoAimLv1;

  /// <summary>
  /// GuardPlayer.OnHit rolls against the percent of whichever level GetUsingAutoProtect returns.
  /// </summary>
  public AbilityAutoProtectLv1 AutoProtectLv1;
  public AbilityAutoProtectLv2 AutoProtectLv2;

  /* ---------------- 技能获取 ---------------- */

  public Ability GetUsingDefenseBall() {

    // Highest level wins: if Lv3 reports in use it is returned even when lower levels also do.
    if (DefenseBallLv3.IsUsing() == true) {

      return DefenseBallLv3;

    } else if (DefenseBallLv2.IsUsing() == true) {

      return DefenseBallLv2;

    } else if (DefenseBallLv1.IsUsing() == true) {

      return DefenseBallLv1;
    }

    return null;
  }

  public Ability GetUsingVision() {

    if (VisionLv2.IsUsing() == true) {

      return VisionLv2;

    } else if (VisionLv1.IsUsing() == true) {

      return VisionLv1;
    }

    return null;
  }

  public Ability GetUsingCritical() {

    if (CriticalLv3.IsUsing() == true) {

      return CriticalLv3;

    } else if (CriticalLv2.IsUsing() == true) {

      return CriticalLv2;

    } else if (CriticalLv1.IsUsing() == true) {

      return CriticalLv1;
    }

    return null;
  }

  public Ability GetUsingMaxHP() {

    if (MaxHPLv3.IsUsing() == true) {

      return MaxHPLv3;

    } else if (MaxHPLv2.IsUsing() == true) {

      return MaxHPLv2;

    } else if (MaxHPLv1.IsUsing() == true) {

      return MaxHPLv1;
    }

    return null;
  }

  public Ability GetUsingSkillCD() {

    if (SkillCDLv2.IsUsing() == true) {

      return SkillCDLv2;

    }
    else if (SkillCDLv1.IsUsing() == true) {

      return SkillCDLv1;
    }

    return null;
  }

  public Ability GetUsingCenterLight() {

    if (CenterLightLv1.IsUsing()) {

      return CenterLightLv1;
    }

    return null;
  }

  public Ability GetUsingSilverBullet() {

    if (SilverBulletLv1.IsUsing()) {

      return SilverBulletLv1;
    }

    return null;
  }

  public Ability GetUsingWaveRestore() {

    // Lv2 outranks Lv1, as in the other two-level families.
    if (WaveRestoreLv2.IsUsing()) {

      return WaveRestoreLv2;
    }
    else if (WaveRestoreLv1.IsUsing()) {

      return WaveRestoreLv1;
    }
    else {

      return null;
    }
  }

  public Ability GetUsingMachinegunCmpnt() {

    if (MachinegunCmpntLv1.IsUsing()) {

      return MachinegunCmpntLv1;
    }
    else {

      return null;
    }
  }

  public Ability GetUsingFlareShock() {

    if (FlareShockLv1.IsUsing()) {

      return FlareShockLv1;
    } else {

      return null;
    }
  }

  public Ability GetUsingBackLightDamage() {

    if (BackLightDamageLv1.IsUsing()) {

      return BackLightDamageLv1;
    } else {

      return null;
    }
  }

  public Ability GetUsingTrapMaster() {

    if (TrapMasterLv1.IsUsing()) {

      return TrapMasterLv1;
    } else {

      return null;
    }
  }

  public Ability GetUsingMoney() {

    if (MoneyLv2.IsUsing()) {

      return MoneyLv2;

    } else if (MoneyLv1.IsUsing()) {

      return MoneyLv1;

    } else {

      return null;
    }
  }

  public Ability GetUsingTriCrossbow() {

    if (TriCrossbowLv1.IsUsing()) {

      return TriCrossbowLv1;

    } else {

      return null;
    }
  }

  public Ability GetUsingMilk() {

    if (MilkLv1.IsUsing()) {

      return MilkLv1;

    } else {

      return null;
    }
  }

  public Ability GetUsingTriBlade() {

    if (TriBladeLv1.IsUsing()) {

      return TriBladeLv1;

    } else {

      return null;
    }
  }

  public Ability GetUsingGunFire() {

    if (GunFireLv1.IsUsing()) {

      return GunFireLv1;

    } else {

      return null;
    }
  }

  public Ability GetUsingShadowAutoAim() {

    if (ShadowAutoAimLv1.IsUsing()) {

      return ShadowAutoAimLv1;
    }
    else {
      return null;
    }
  }

  public Ability GetUsingAutoProtect() {

    // Lv2 outranks Lv1 here as well.
    if (AutoProtectLv2.IsUsing()) {

      return AutoProtectLv2;
    }
    
    else if (AutoProtectLv1.IsUsing()) {

      return AutoProtectLv1;
    }
    
    else {

      return null;
    }
  }

  public Ability GetUsingByName(string name) {

    // Names are matched exactly and case-sensitively; an unknown name returns null, the same
    // result as a known family with nothing in use, so callers cannot tell the two apart.
    switch (name) {
      case "DefenseBall":
        return GetUsingDefenseBall();

      case "Vision":
        return GetUsingVision();

      case "Critical":
        return GetUsingCritical();

      case "MaxHP":
        return GetUsingMaxHP();

      case "SkillCD":
        return GetUsingSkillCD();

      case "CenterLight":
        return GetUsingCenterLight();

      case "SilverBullet":
        return GetUsingSilverBullet();

      case "WaveRestore":
        return GetUsingWaveRestore();

      case "MachinegunCmpnt":
        return GetUsingMachinegunCmpnt();

      case "FlareShock":
        return GetUsingFlareShock();

      case "BackLightDamage":
        return GetUsingBackLightDamage();

      case "TrapMaster":
        return GetUsingTrapMaster();

      case "Money":
        return GetUsingMoney();

      case "TriCrossbow":
        return GetUsingTriCrossbow();

      case "Milk":
        return GetUsingMilk();

      case "TriBlade":
        return GetUsingTriBlade();

      case "GunFire":
        return GetUsingGunFire();

      case "ShadowAutoAim":
        return GetUsingShadowAutoAim();

      case "AutoProtect":
        return GetUsingAutoProtect();

      default:
        return null;
    }
  }
}
