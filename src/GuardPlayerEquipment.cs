/*
 * Stores the player's equipped weapon and skill type names in PlayerPrefs and turns them back into
 * item objects. Each slot property reads and writes its own PlayerPrefs key, and only weapon slot
 * 0 has a non-empty default. GetWeaponInSlot and GetSkillInSlot read the slot's stored name and
 * create an instance of the type with that name by reflection. They return null for a slot number
 * other than 0 or 1, an empty slot, or a name that cannot become the right item type.
 */
using UnityEngine;
using UnityEngine.UI;

/* 角色装备管理
 * EquipWeapon
 */
public class GuardPlayerEquipment :MonoSingleton<GuardPlayerEquipment> {

  /* 存储在PlayerPrefs中的数据 */
  public static string WeaponSlot0 {
    get { return PlayerPrefs.GetString("Equip_Weapon_Slot0", "WIRifleGun"); }
    set { PlayerPrefs.SetString("Equip_Weapon_Slot0", value); }
  }

  public static string WeaponSlot1 {
    get { return PlayerPrefs.GetString("Equip_Weapon_Slot1", string.Empty); }
    set { PlayerPrefs.SetString("Equip_Weapon_Slot1", value); }
  }

  public static string SkillSlot0 {
    get { return PlayerPrefs.GetString("Equip_Skill_Slot0", string.Empty); }
    set { PlayerPrefs.SetString("Equip_Skill_Slot0", value); }
  }

  public static string SkillSlot1 {
    get { return PlayerPrefs.GetString("Equip_Skill_Slot1", string.Empty); }
    set { PlayerPrefs.SetString("Equip_Skill_Slot1", value); }
  }

  public static WeaponItem GetWeaponInSlot(int slot)
  {
    string name = string.Empty;
    if (slot == 0)
      name = WeaponSlot0;
    else if (slot == 1)
      name = WeaponSlot1;
    else
    {
      Debug.LogError("bad slot number!");
      return null;
    }

    if (string.IsNullOrEmpty(name))
    {
      Debug.Log("no weapon at slot" + slot);
      return null;
    }

    try
    {
      // CreateInstance returns null when this assembly has no type of that name, so that case
      // gives null without an exception; a type of the wrong kind throws on the cast and lands in
      // the catch.
      object obj = System.Reflection.Assembly.GetExecutingAssembly().CreateInstance(name);

      return (WeaponItem)obj;
    }
    catch
    {
      Debug.LogError("can not get item by the name : " + name);
      return null;
    }
  }

  public static SkillItem GetSkillInSlot(int slot)
  {
    string name = string.Empty;
    if (slot == 0)
      name = SkillSlot0;
    else if (slot == 1)
      name = SkillSlot1;
    else
    {
      Debug.LogError("bad slot number!");
      return null;
    }

    if (string.IsNullOrEmpty(name))
    {
      Debug.Log("no item at slot" + slot);
      return null;
    }

    try
    {
      object obj = System.Reflection.Assembly.GetExecutingAssembly().CreateInstance(name);

      return (SkillItem)obj;
    }
    catch
    {
      Debug.LogError("can not get item by the name : " + name);
      return null;
    }
  }
}
