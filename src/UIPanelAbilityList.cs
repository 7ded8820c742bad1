/*
 * Builds a comma-separated list of the abilities the player is using. It asks the ability package
 * about each of nineteen family names in a fixed order and adds the class name of each ability it
 * finds.
 */
using System.Collections.Generic;
using UnityEngine;

/* 列出正在使用的能力, 每类一个 */
public class UIPanelAbilityList : MonoBehaviour {

  public UnityEngine.UI.Text ListTxt;

  private static readonly string[] _families = {
    "DefenseBall", "Vision", "Critical", "MaxHP", "SkillCD", "CenterLight", "SilverBullet", "WaveRestore", "MachinegunCmpnt", "FlareShock",
    "BackLightDamage", "TrapMaster", "Money", "TriCrossbow", "Milk", "TriBlade", "GunFire", "ShadowAutoAim", "AutoProtect",
  };

  public void RefreshAll() {
    List<string> names = new List<string>();
    foreach (string family in _families) {
      Ability ability = GamePlayCtrl.Instance.Player.AbilityPacakge.GetUsingByName(family);
      if (ability != null) {
        names.Add(ability.GetType().Name);
      }
    }
    // With no ability in use, the text becomes an empty string.
    ListTxt.text = string.Join(", ", names);
  }
}
