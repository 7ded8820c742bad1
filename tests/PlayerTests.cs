/*
 * Each test starts with the tutorial running, then drives the player through Run steps or direct
 * calls and checks guns, hit points, skills, perks, the warning light, equipment slots and the
 * snake body. SavedStat saves the runtime statistic caches before reading, so counts gathered
 * during play become visible. Sounds lists the clips the effect source has played so far. Many
 * checks rest on timing: the hit protection window, skill run and cooldown lengths, and the delay
 * from death to game over.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/* the player in combat, its light, equipment, packages, and the snake body */
public class PlayerTests : SceneTest {

  /// <summary>
  /// xUnit builds a new instance for every test, so every test begins one second into a fresh
  /// tutorial run.
  /// </summary>
  public PlayerTests() {
    Run("UIPanelGuardSubMode StartAsTutorial", "wait 1");
  }

  /// <summary>
  /// Without SaveCaches the read would miss counts still held in the runtime cache.
  /// </summary>
  private static int SavedStat(GameStatistic.EItem item) {
    GamePlayCtrl.Instance.RuntimeStat.SaveCaches();
    return GameStatistic.GetStatNumber(item);
  }

  private static string[] Sounds() { return GamePlayCtrl.Instance.SoundEffectOM.EffectSource.Played.ToArray(); }

  [Fact]
  public void Player_FiresSwitchesGunsAndUsesTheDoubleGunSkill() {
    GuardPlayerGunPackage guns = Player.GunPackage;
    // The rifle fires at the light sector's shoot point. Switching to the Uzi while firing stops
    // the rifle and plays one switch sound, and the GunFireLv1 perk's firing ends within 0.2 s.
    Run("GuardPlayer Fire");
    Assert.True(guns.Rifle.IsFiring);
    Assert.Same(GamePlayCtrl.Instance.LightSector.ShootAtPoint, guns.Rifle.ShootTarget);
    Run("GuardPlayer StopFire");
    Assert.False(guns.Rifle.IsFiring);
    guns.Slot1 = guns.UziGun;
    Player.AbilityPacakge.GunFireLv1.StartUse();
    Run("GuardPlayer Fire", "GuardPlayer SwitchGun");
    Assert.True(Player.CurrGun == guns.UziGun && !guns.Rifle.IsFiring && Player.AbilityPacakge.GunFireLv1.IsFiring);
    Assert.Equal(new[] { "SoundEffect/PlayerGunSwitch" }, Sounds());
    Assert.True(UICanvas.Instance.PanelGamePlay.SwitchBtn.gameObject.activeSelf);
    Run("wait 0.2");
    Assert.False(Player.AbilityPacakge.GunFireLv1.IsFiring);
    // The double gun skill fires both guns for about 5 s; after 5.1 s it is cooling down and only
    // the current Uzi keeps firing.
    Player.SkillPackage.Slot0Item = new SIDoubleGun();
    Run("GuardPlayer StopFire", "GuardPlayer UseSkillAtSlot 0", "GuardPlayer Fire");
    Assert.True(guns.UziGun.IsFiring && guns.Rifle.IsFiring);
    Run("wait 5.1");
    Assert.True(Player.SkillPackage.DoubleGun.State == Skill.EState.CoolDown && !guns.Rifle.IsFiring && guns.UziGun.IsFiring);
  }

  [Fact]
  public void Player_HitsKeepTheProtectionWindowGodModeAndTheShieldRoll() {
    // Two hits in a row cost one heart (3 to 2), since self protection starts after the first, yet
    // both hits vibrate. The camera shakes at 0.05 s and is back at zero by 0.3 s.
    int vibrations = Handheld.VibrateCount;
    Run("GuardPlayer OnHit Enemy001", "GuardPlayer OnHit Enemy033");
    Assert.Equal(2, Player.CurrentHP);
    Assert.Equal(Skill.EState.Running, Player.SkillPackage.SelfProtect.State);
    Assert.Equal(3, UICanvas.Instance.PanelGamePlay.HPArea.Hearts.Items.Count(heart => heart.activeSelf) + 1);
    Run("wait 0.05");
    Vector3 shaken = Camera.main.transform.localPosition;
    Run("wait 0.25");
    Assert.Equal(vibrations + 2, Handheld.VibrateCount);
    Assert.NotEqual(Vector3.zero, shaken);
    Assert.Equal(Vector3.zero, Camera.main.transform.localPosition);
    Run("wait 1");
    // GodMode and a full shield (Percent 1) each turn a boss hit away, which gives an avoid count
    // of 2 and no from-behind injury.
    Player.SkillPackage.UseSkillDirectly("GodMode");
    Player.OnHit(EnemyNamed("Boss002"), false);
    Run("wait 1.1");
    AbilityAutoProtectLv2 shield = Player.AbilityPacakge.AutoProtectLv2;
    shield.StartUse();
    shield.Percent = 1f;
    Player.OnHit(EnemyNamed("Boss002"), false);
    Assert.True(Player.CurrentHP == 2 && Player.AbilityPacakge.AutoProtectLv1.Shield.activeSelf);
    Assert.Equal(2, SavedStat(GameStatistic.EItem.DefenseAvoidInjuryCnt));
    Assert.Equal(0, SavedStat(GameStatistic.EItem.InjuredFromBehindCnt));
    // The one-argument OnHit is the call counted as injured from behind; with the shield at 0 it
    // costs a heart (2 to 1) and fires the tri blade, for 2 injuries in all.
    Run("wait 4");
    shield.Percent = 0f;
    Player.AbilityPacakge.TriBladeLv1.StartUse();
    Player.OnHit(EnemyNamed("Boss002"));
    Assert.True(Player.CurrentHP == 1 && Player.AbilityPacakge.TriBladeLv1.IsFiring);
    Assert.Equal(1, SavedStat(GameStatistic.EItem.InjuredFromBehindCnt));
    Assert.Equal(2, SavedStat(GameStatistic.EItem.InjuredCnt));
  }

  [Fact]
  public void Player_DiesToGameOverAfterPointFourSecondsKeepingTheKiller() {
    // A fatal hit marks death and protection within 0.35 s and saves DeadCnt at once with no cache
    // step; game over opens between 0.35 and 0.45 s.
    Player.CurrentHP = 1;
    Run("GuardPlayer OnTriggerEnter2D Enemy033", "wait 0.35");
    Assert.True(Player.HasDead() && Player.IsOnDamageProtection);
    Assert.Equal(1, GameStatistic.GetStatNumber(GameStatistic.EItem.DeadCnt));
    Assert.False(UICanvas.Instance.PanelGameOver.gameObject.activeSelf);
    Run("wait 0.1");
    Assert.True(UICanvas.Instance.PanelGameOver.gameObject.activeSelf);
    // The killer's wrap name keeps its full suffix and its sprite, which game over later uses for
    // the tip and the icon.
    Assert.Equal("Enemy033_wrap_CursedHeart", Player.KilledByWrapName);
    Assert.Equal("Enemy/Enemy033", Player.KilledBySR.sprite.name);
  }

  [Fact]
  public void Player_BulletsShowMission2TutorialsAndHpRules() {
    // An enemy bullet in mission 2 costs a heart like a body hit and, within 1.2 s, shows the self
    // protection and LED tutorials.
    GamePlayCtrl.Instance.GamePlayMode = GameDef.EGamePlayMode.Mission;
    MissionModeCtrl.ToGoMissionNumber = 2;
    GameObject bullet = new GameObject("Bullet", typeof(Collider2D), typeof(EnemyBullet));
    bullet.GetComponent<EnemyBullet>().Owner = EnemyNamed("Enemy001");
    Run("GuardPlayer OnTriggerEnter2D Bullet", "wait 1.2");
    Assert.Equal(2, Player.CurrentHP);
    Assert.True(UICanvas.Instance.TutorialCtrl.transform.Find("Mission2SelfProtection").gameObject.activeSelf);
    Assert.True(UICanvas.Instance.TutorialCtrl.transform.Find("Mission2Led").gameObject.activeSelf);
    // RestoreHP stops at the maximum of 3; MaxHPPlus raises the maximum to 4 and fills it.
    Player.RestoreHP(5);
    Assert.Equal(3, Player.CurrentHP);
    Player.MaxHPPlus();
    Assert.True(Player.MaxHP == 4 && Player.CurrentHP == 4);
  }

  [Fact]
  public void Player_CriticalCoolDownLightLogAndSkillForbidden() {
    GuardPlayerAbilityPackage perks = Player.AbilityPacakge;
    // A shot is never critical without a perk; CriticalLv2 at Percent 1 makes every shot critical.
    Assert.False(Player.IsThisBulletCritical());
    perks.CriticalLv2.StartUse();
    perks.CriticalLv2.Percent = 1f;
    Assert.True(Player.IsThisBulletCritical());
    // Restarting as Thug, GodMode runs 5 s and is still cooling down at 15.9 s, then ready by 16.1
    // s.
    GamePlayCtrl.Instance.ArcadeCharactor = ArcadeLevelModeCtrl.ECharactor.Thug;
    GamePlayCtrl.Instance.StartGame(GameDef.EGamePlayMode.Arcade);
    Player.SkillPackage.UseSkillDirectly("GodMode");
    Run("wait 5.1", "wait 10.8");
    Assert.Equal(Skill.EState.CoolDown, Player.SkillPackage.GodMode.State);
    Run("wait 0.2");
    Assert.Equal(Skill.EState.Ready, Player.SkillPackage.GodMode.State);
    perks.SkillCDLv2.StartUse();
    Assert.Equal(0.65f, Player.GetSkillCDReducePercent(), 5);

    // Centre light and vision Lv1 give no AllLightOn count; each vision Lv2 added afterwards
    // counts, giving 2.
    Player.AddAbilityItemToLogList(new AICenterLightLv1());
    Player.AddAbilityItemToLogList(new AIVisionLv1());
    Assert.Equal(0, SavedStat(GameStatistic.EItem.AllLightOn));
    Player.AddAbilityItemToLogList(new AIVisionLv2());
    Player.AddAbilityItemToLogList(new AIVisionLv2());
    Assert.Equal(2, SavedStat(GameStatistic.EItem.AllLightOn));

    // A living energy ball under the enemy parent keeps skills forbidden, so the GodMode use is
    // refused; once its HP is 0, the check lifts the ban and hides the marker.
    GameObject ball = new GameObject("EnergyBall", typeof(EnemyEnergyBall));
    ball.transform.parent = GamePlayCtrl.Instance.EnemyParent.transform;
    Player.SkillPackage.Slot1Item = new SIGodMode();
    Player.StartSkillForbidden();
    Player.UseSkillAtSlot(1);
    Player.CheckAndCancelSkillForbidden();
    Assert.True(Player.IsSkillForbidden && Player.SkillPackage.GodMode.State == Skill.EState.Ready);
    ball.GetComponent<EnemyEnergyBall>().HP = 0;
    Player.CheckAndCancelSkillForbidden();
    Player.UseSkillAtSlot(1);
    Assert.True(!Player.IsSkillForbidden && !UICanvas.Instance.PanelGamePlay.SkillForbiddenUI.activeSelf);
    Assert.Equal(Skill.EState.Running, Player.SkillPackage.GodMode.State);
  }

  [Fact]
  public void WarningLight_FollowsTheNearestEnemyAndBeepsOnce() {
    // An enemy 3 units away sets the warning animation, and 1.5 units sets Alert with one beep;
    // once it is destroyed, the light returns to Normal within 0.1 s.
    Assert.Equal(GuardPlayerLed.EState.Normal, Player.Led.State);
    Transform enemy = EnemyNamed("Enemy001").transform;
    enemy.position = new Vector3(0f, 3f, 0f);
    Run("wait 0.1");
    Assert.Equal("Warning", Player.Led.LedAnim.PlayingAnimName);
    enemy.position = new Vector3(0f, 1.5f, 0f);
    Run("wait 0.5");
    Assert.Equal(GuardPlayerLed.EState.Alert, Player.Led.State);
    Assert.Equal(new[] { "SoundEffect/PlayerAlertBeep" }, Sounds());
    Object.Destroy(enemy.gameObject);
    Run("wait 0.1");
    Assert.Equal(GuardPlayerLed.EState.Normal, Player.Led.State);
  }

  [Fact]
  public void Equipment_SlotsKeptAcrossStartsAndBadNamesGiveNull() {
    // Slot 0 holds the rifle by default; slots with nothing in them, a skill name put in a weapon
    // slot and an unknown skill name all give null.
    Assert.IsType<WIRifleGun>(GuardPlayerEquipment.GetWeaponInSlot(0));
    Assert.Null(GuardPlayerEquipment.GetWeaponInSlot(2));
    Assert.Null(GuardPlayerEquipment.GetSkillInSlot(5));
    GuardPlayerEquipment.WeaponSlot1 = "SIGodMode";
    GuardPlayerEquipment.SkillSlot1 = "NoSuchSkill";
    Assert.Null(GuardPlayerEquipment.GetWeaponInSlot(1));
    Assert.Null(GuardPlayerEquipment.GetSkillInSlot(1));
    // Slot names are kept across a restart, so the new run equips the rifle in slot 1 and GodMode
    // in skill slot 0, showing only skill button 0.
    GuardPlayerEquipment.WeaponSlot1 = "WIRifleGun";
    GuardPlayerEquipment.SkillSlot0 = "SIGodMode";
    GuardScene.Start();
    Run("UIPanelGuardSubMode StartAsTutorial", "wait 0.1");
    Assert.IsType<WIRifleGun>(Player.GunPackage.Slot1Item);
    Assert.Same(Player.GunPackage.Rifle, Player.GunPackage.Slot1);
    Assert.IsType<SIGodMode>(Player.SkillPackage.Slot0Item);
    Assert.True(UICanvas.Instance.PanelGamePlay.SkillBtns[0].gameObject.activeSelf && !UICanvas.Instance.PanelGamePlay.SkillBtns[1].gameObject.activeSelf);
  }

  [Fact]
  public void GunPackage_SlotsSwitchTakeOffAndBonus() {
    // With only the rifle, switching stays on it: there is no backpack gun and slot 1 is the free
    // one.
    GuardPlayerGunPackage guns = Player.GunPackage;
    WeaponItem rifle = guns.Slot0Item;
    guns.SwitchGun();
    Assert.True(guns.GetCurrentGun() == guns.Rifle && guns.GetBackpackGun() == null && guns.GetFreeSlotIdx() == 1);
    // The red aim line is applied when the current gun is fetched, not when the flag is set.
    guns.Rifle.WithAimRedLine = true;
    guns.GetCurrentGun();
    Assert.True(guns.AimRedLine.activeSelf);
    // Slot lookup matches the item instance, so a new rifle item finds no slot.
    Assert.Equal(-1, guns.FindGunSlotByItem(new WIRifleGun()));
    // Taking off the only gun empties slot 0, leaves no current gun and makes slot 0 the free slot
    // again.
    guns.TakeOffGun(rifle);
    Assert.True(guns.Slot0 == null && Player.CurrGun == null && guns.FindGunSlotByItem(rifle) == -1 && guns.GetFreeSlotIdx() == 0);
    guns.Slot1 = guns.UziGun;
    Run("GuardPlayer SwitchGun");
    Assert.Same(guns.UziGun, Player.CurrGun);
    // Attack bonuses add up: 0.1 plus 0.2 gives 0.3.
    guns.AddAttUpPercent(0.1f);
    guns.AddAttUpPercent(0.2f);
    Assert.Equal(0.3f, guns.GetAttUpPercent(), 5);
  }

  [Fact]
  public void AbilityPackage_GivesTheHighestLevelInUseOfEachFamily() {
    // Each family gives its highest level in use (Critical Lv1 and Lv3 give Lv3); a family with
    // none in use, or an unknown one, gives null, and the HUD list shows one entry per family.
    GuardPlayerAbilityPackage perks = Player.AbilityPacakge;
    perks.CriticalLv1.StartUse();
    perks.CriticalLv3.StartUse();
    perks.AutoProtectLv1.StartUse();
    Assert.Same(perks.CriticalLv3, perks.GetUsingByName("Critical"));
    Assert.Same(perks.AutoProtectLv1, perks.GetUsingByName("AutoProtect"));
    Assert.Null(perks.GetUsingByName("Vision"));
    Assert.Null(perks.GetUsingByName("NoSuchFamily"));
    UICanvas.Instance.PanelGamePlay.AbilityList.RefreshAll();
    Assert.Equal("AbilityCriticalLv3, AbilityAutoProtectLv1", UICanvas.Instance.PanelGamePlay.AbilityList.ListTxt.text);
  }

  [Fact]
  public void SnakeBody_FollowsInTheHeadsPlaneAtMostHalfTheGapAFrame() {
    // One BodyFollow step moves the body from y 1 to y 6 toward the head at 10.6.
    SnakeMovement worm = Part<SnakeMovement>();
    Transform head = worm.BodyParts[0].transform, body = worm.BodyParts[1].transform;
    head.position = new Vector3(0f, 10.6f, 0f);
    body.position = new Vector3(0f, 1f, 0f);
    worm.BodyFollow();
    Assert.Equal(6f, body.position.y, 3);
    // The body ends in the head's plane at z 2, not the follow point's z of 5, and at y 11, which
    // is 10.6 plus the follow point's 0.4.
    head.position = new Vector3(0f, 10.6f, 2f);
    worm.BodyParts[0].ToFollowPoint.localPosition = new Vector3(0f, 0.4f, 3f);
    Run("wait 2");
    Assert.InRange(body.position.z, 1.95f, 2.05f);
    Assert.InRange(body.position.y, 10.9f, 11.1f);
  }
}
