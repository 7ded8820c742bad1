/*
 * Controls the guarded player: hit points, firing, gun switching, hit handling with temporary
 * invulnerability, death, and per-round statistics. Fire, StopFire, SwitchGun and UseSkillAtSlot
 * forward to the current Gun and to the gun, skill and ability packages, with State keeping Fire
 * from restarting while already shooting. OnTriggerEnter2D routes every enemy, body part, shell or
 * bullet contact to OnHit(Enemy). OnHit applies damage unless protected, records statistics, and
 * then either schedules the end of damage protection or starts the game-over sequence. A repeating
 * timer started in Start polls the nearest enemy to drive the LED.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class GuardPlayer : MonoBehaviour {

  [System.Serializable]
  public enum EHPProgress { Full = 0, Mid, Low, Dead };

  [System.Serializable]
  public enum EState { Idle = 0, Shooting, Dead };

  /* 规定最大hp为3 */
  public int MaxHP = 3;

  /* 受击后无敌持续时间 */
  public float DamageProtectionDuration = 1.0f;

  /* member */

  public int CurrentHP;
  public EHPProgress HPProgress;
  /// <summary>
  /// Fire only acts from Idle and StopFire puts it back, so a second Fire without a StopFire in
  /// between does nothing.
  /// </summary>
  public EState State;
  /// <summary>
  /// Set by the first hit that gets past protection and cleared by ResumeDamageState after
  /// DamageProtectionDuration; while true, OnHit returns before any damage, statistics or effects.
  /// </summary>
  public bool IsOnDamageProtection;
  public Gun CurrGun;
  public GuardPlayerGunPackage GunPackage;
  public GuardPlayerSkillPackage SkillPackage;
  public GuardPlayerAbilityPackage AbilityPacakge;
  public GuardPlayerLed Led;

  /// <summary>
  /// Both are filled in OnHit only when the hit kills the player.
  /// </summary>
  public SpriteRenderer KilledBySR;
  public string KilledByWrapName;

  /// <summary>
  /// Raised by StartSkillForbidden and lowered by CheckAndCancelSkillForbidden once no living
  /// EnemyEnergyBall remains under the enemy parent.
  /// </summary>
  public bool IsSkillForbidden;

  /* 单局中使用的技能记录 */
  protected List<AbilityItem> _usedAbilityLogList = new List<AbilityItem>();

  /// <summary>
  /// A gun already assigned to CurrGun is kept. The LED check starts after 1 s and then repeats
  /// every 0.05 s, twenty times a second.
  /// </summary>
  private void Start() {
    CurrentHP = MaxHP;
    if (CurrGun == null) {
      CurrGun = GunPackage.GetCurrentGun();
    }
    InvokeRepeating("CheckAndDispPlayerLed", 1.0f, 0.05f);

    Led.Reset();
  }

  private void Update() {
  }

  public void Aim() {
    // Called before each shot and after each switch, so a newly selected gun does not keep an old
    // target.
    CurrGun.ShootTarget = GamePlayCtrl.Instance.LightSector.ShootAtPoint;
  }

  public void Fire() {
    // The double-gun copy and the GunFire ability start alongside the main gun, each behind its
    // own check, even when CurrGun is null.
    if (State == EState.Idle) {
      State = EState.Shooting;
      if (CurrGun != null) {
        Aim();
        CurrGun.Fire();
      }

      // 双重枪械技能的额外枪械
      if (SkillPackage.DoubleGun.State == Skill.EState.Running && SkillPackage.DoubleGun.CopyGun != null) {
        SkillPackage.DoubleGun.CopyGun.Fire();
      }

      // 火力全开能力
      if (AbilityPacakge.GunFireLv1.IsUsing()) {
        AbilityPacakge.GunFireLv1.StartFire();
      }
    }
  }

  public void StopFire() {
    // Idle is restored unconditionally, then the same three sources Fire may have started are
    // stopped.
    State = EState.Idle;
    if (CurrGun != null) {
      CurrGun.StopFire();
    }

    // 双重枪械技能的额外枪械
    if (SkillPackage.DoubleGun.State == Skill.EState.Running && SkillPackage.DoubleGun.CopyGun != null) {
      SkillPackage.DoubleGun.CopyGun.StopFire();
    }

    // 火力全开能力
    if (AbilityPacakge.GunFireLv1.IsUsing()) {
      AbilityPacakge.GunFireLv1.StopFire();
    }
  }

  public void SwitchGun() {

    // The outgoing gun is stopped first so it does not keep shooting once it is no longer CurrGun.
    if (CurrGun != null) {
      CurrGun.StopFire();
    }

    GunPackage.SwitchGun();
    CurrGun = GunPackage.GetCurrentGun();
    Aim();

    // GetFreeSlotIdx returns -1 only when both slots hold a gun, so the switch sound plays only
    // when both slots are filled.
    if (GunPackage.GetFreeSlotIdx() == -1) {
      GamePlayCtrl.Instance.SoundEffectOM.PlayCommonSoundEffect("PlayerGunSwitch", false);
    }

    UICanvas.Instance.PanelGamePlay.RefreshFireAndSwitch();

    if (AbilityPacakge.GunFireLv1.IsUsing()) {
      AbilityPacakge.GunFireLv1.StartStopTick();
    }
  }

  public void UseSkillAtSlot(int slotIdx) {

    SkillPackage.UseSkillAt(slotIdx);
  }

  public void CheckAndDispPlayerLed() {
    Enemy nearEnemy = GamePlayCtrl.Instance.EnemyParent.GetNearestEnemy(true);


    // player与surrounding大小一样
    if (nearEnemy != null) {

      // Distance from the world origin to the enemy's near edge: position magnitude minus half the
      // scaled sprite height. An enemy at (0, 3) with a 1-unit sprite at scale 1 gives 3 - 0.5 =
      // 2.5, which is in the warning band; 1.6 or less is alert, anything above 2.5 normal.
      float distFromCenter = nearEnemy.transform.position.magnitude - nearEnemy.SR.sprite.bounds.size.y * nearEnemy.transform.localScale.y / 2.0f;
      if (distFromCenter <= 1.6f) {
        Led.RunAlert();
      }
      else if (distFromCenter <= 2.5f) {
        Led.RunWarning();
      }
      else {
        Led.RunNormal();
      }
    }

    else {

      Led.RunNormal();
    }
  }

  public void RestoreHPFull() {

    CurrentHP = MaxHP;
  }

  public void RestoreHP(int cnt) {

    CurrentHP += cnt;

    // Clamps at MaxHP: with HP 2 of 3, RestoreHP(2) gives 4, which is cut back to 3.
    if (CurrentHP >= MaxHP) {
      CurrentHP = MaxHP;
    }

    UICanvas.Instance.PanelGamePlay.HPArea.Refresh();
  }

  public bool HasDead() {

    return CurrentHP <= 0;
  }

  public void OnHit(Enemy enemy, bool withEnemyOnTouch = true) {

    Debug.Log("Enemy <" + enemy.name + "> Touched Player used:" + (Time.time - enemy.GetAwakeTime()) + " Sec");

    // Passing false skips the enemy's OnTouchPlayer; when it is true it runs before the protection
    // check, so it happens even for an ignored hit.
    if (withEnemyOnTouch) {
      enemy.OnTouchPlayer();
    }

    /* 如果Player处在无敌状态（通过技能或者受Hit后临时的无敌保护），则不受伤 */
    if (IsOnDamageProtection) {
      return;
    }

    /* 开始Damage Protection */
    IsOnDamageProtection = true;


    // 三刃浪击能力
    if (AbilityPacakge.TriBladeLv1.IsUsing()) {
      // The tri-blade ability restarts on every hit that gets past protection, whether or not
      // damage is taken.
      AbilityPacakge.TriBladeLv1.StopFire();
      AbilityPacakge.TriBladeLv1.StartFire();
    }



    bool isGod = SkillPackage.GodMode.State == Skill.EState.Running;

    /* 玩家使用的攻击罩能力, 按概率抵挡攻击 */
    bool isOnGodByAutoShield = false;
    Ability usingAutoProtect = AbilityPacakge.GetUsingAutoProtect();
    // A uniform roll in [0, 1] at or below GetPercent blocks the hit, so a percent of 0.3 blocks
    // about 30% of hits; the roll and shield animation happen even when god mode already blocks.
    if (usingAutoProtect != null && UnityEngine.Random.Range(0.0f, 1.0f) <= ((AbilityAutoProtectLv1)usingAutoProtect).GetPercent()) {
      isOnGodByAutoShield = true;
      AbilityPacakge.AutoProtectLv1.ShowShieldAnim();
    }

    if (!isGod && !isOnGodByAutoShield) {
      /* 伤慧 */
      CurrentHP--;
      // HP never drops below 0.
      if (CurrentHP < 0) {
        CurrentHP = 0;
      }
      UICanvas.Instance.PanelGamePlay.OnDamageEffect.DispOnDamage();
      UICanvas.Instance.PanelGamePlay.RefreshHPOnDamage();

      /* 记录统计数据 */
      GamePlayCtrl.Instance.RuntimeStat.AddToCache(GameStatistic.EItem.InjuredCnt, 1);

      // 背后被击中的状态

      if (Math.Abs(Vector3.Angle(GamePlayCtrl.Instance.LightSector.ShootAtPoint.position, enemy.transform.position)) > 130) {
        // Counted as from behind when the angle between the aim point's position and the enemy's
        // position, both as vectors from the world origin, exceeds 130 degrees.
        GamePlayCtrl.Instance.RuntimeStat.AddToCache(GameStatistic.EItem.InjuredFromBehindCnt, 1);
      }
    }
    /* 无敌状态直接抵挡 */
    else {

      /* 记录统计数据 */
      GamePlayCtrl.Instance.RuntimeStat.AddToCache(GameStatistic.EItem.DefenseAvoidInjuryCnt, 1);
    }



    // HasDead is read after the decrement, so this hit decides between recovery and death.
    if (!HasDead()) {
      /* 自卫变身 */
      SkillPackage.UseSkillDirectly("SelfProtect");

      /* 角色受击动画 */
      Camera.main.DOShakePosition(0.3f, 0.6f, 10, 90, true);

      /* 角色受击MissionMode新手引导 */
      if (GamePlayCtrl.Instance.GamePlayMode == GameDef.EGamePlayMode.Mission) {
        if (MissionModeCtrl.ToGoMissionNumber == 2) {
          UICanvas.Instance.TutorialCtrl.ShowTutorial("Mission2SelfProtection", 1.0f);
          UICanvas.Instance.TutorialCtrl.ShowTutorial("Mission2Led", 1.1f);
        }
      }

      // Protection ends only through this delayed call, so after death it stays on and later hits
      // are ignored.
      Invoke("ResumeDamageState", DamageProtectionDuration);
    }
    else {

      // The game-over screen waits 0.4 s, so KilledBySR and KilledByWrapName are set before it
      // shows.
      OnDead();

      if (enemy.SR != null) {
        KilledBySR = enemy.SR;
      }
      KilledByWrapName = enemy.GetWrapName();
    }

    /* vibrate */
    Vibrate();
  }

  public void ResumeDamageState() {

    IsOnDamageProtection = false;
  }

  public void OnHit(EnemyBodyPart bodyPart, bool withEnemyOnTouch = true) {
    // Body-part, shell and bullet hits are all charged to their owning enemy.
    OnHit(bodyPart.Owner, withEnemyOnTouch);
  }

  public void OnHit(ShellBody bodyShell, bool withEnemyOnTouch = true) {
    OnHit(bodyShell.OwnerEnemy, withEnemyOnTouch);
  }

  public void OnHit(EnemyBullet eb, bool withEnemyOnTouch = true) {
    OnHit(eb.Owner, withEnemyOnTouch);
  }

  public void MaxHPPlus() {
    // Raising both together keeps the damage already taken: 2 of 3 becomes 3 of 4.
    MaxHP++;
    CurrentHP++;
  }

  public void Vibrate() {
    // Two vibrations 0.2 s apart, the second through VibrateDuration.
    Handheld.Vibrate();
    Invoke("VibrateDuration", 0.2f);
  }

  protected void VibrateDuration() {
    Handheld.Vibrate();
  }

  protected void OnDead() {

    /* 记录统计数据 */
    GamePlayCtrl.Instance.RuntimeStat.AddToCache(GameStatistic.EItem.DeadCnt, 1);
    // Play time is truncated to whole seconds by the int cast: 65.8 s counts as 65. The cache is
    // saved before the game-over call is queued.
    GamePlayCtrl.Instance.RuntimeStat.AddToCache(GameStatistic.EItem.PlayTimeSecSum, (int)(Time.time - GamePlayCtrl.Instance.PlayStartTime));
    GamePlayCtrl.Instance.RuntimeStat.SaveCaches();

    Invoke("ShowGameOver", 0.4f);
  }

  protected void ShowGameOver() {

    GamePlayCtrl.Instance.DoGameOver();
  }

  protected void OnTriggerEnter2D(Collider2D collision) {

    Enemy enemy = collision.gameObject.GetComponent<Enemy>();
    // Each component type is checked separately, so a collider carrying several is routed more
    // than once; later calls are stopped by protection or HasDead.
    if (enemy != null && !HasDead()) {
      OnHit(enemy);
    }

    EnemyBodyPart bodyPart = collision.gameObject.GetComponent<EnemyBodyPart>();
    if (bodyPart != null && !HasDead()) {
      OnHit(bodyPart);
    }

    ShellBody shellBody = collision.gameObject.GetComponent<ShellBody>();
    if (shellBody != null) {
      Debug.Log("Damage by Shell");

      if (!HasDead()) {
        OnHit(shellBody);
      }
    }

    EnemyBullet enemyBullet = collision.gameObject.GetComponent<EnemyBullet>();
    if (enemyBullet != null) {
      Debug.Log("Damage by enemyBullet");

      if (!HasDead()) {
        OnHit(enemyBullet);
      }
    }
  }

  /* 检查本次攻击是否是暴击 */
  public bool IsThisBulletCritical() {

    // Levels are tried from Lv1 upward; the first in use decides the roll, and none in use means
    // no critical.
    if (AbilityPacakge.CriticalLv1.IsUsing()) {

      return AbilityPacakge.CriticalLv1.IsThisShotCritical();

    }
    else if (AbilityPacakge.CriticalLv2.IsUsing()) {

      return AbilityPacakge.CriticalLv2.IsThisShotCritical();

    }
    else if (AbilityPacakge.CriticalLv3.IsUsing()) {

      return AbilityPacakge.CriticalLv3.IsThisShotCritical();

    }
    else {
      return false;
    }
  }

  /* 得到技能冷却降低百分比 */
  public float GetSkillCDReducePercent() {

    float resPercent = 0.0f;

    // Arcade mode with the Thug character adds a flat 0.45 to any ability reduction: a SkillCDLv1
    // value of 0.2 gives 0.65. The sum is not capped here.
    if (GamePlayCtrl.Instance.GamePlayMode == GameDef.EGamePlayMode.Arcade && GamePlayCtrl.Instance.ArcadeLevelMode.Charactor == ArcadeLevelModeCtrl.ECharactor.Thug) {
      resPercent = 0.45f;
    }

    if (AbilityPacakge.SkillCDLv1.IsUsing()) {

      return AbilityPacakge.SkillCDLv1.GetCDReducePercent() + resPercent;
    }
    else if (AbilityPacakge.SkillCDLv2.IsUsing()) {

      return AbilityPacakge.SkillCDLv2.GetCDReducePercent() + resPercent;
    }
    else {

      return resPercent;
    }
  }

  public void AddAbilityItemToLogList(AbilityItem item) {

    _usedAbilityLogList.Add(item);

    // From the third entry on, every addition rescans the whole list and adds AllLightOn when
    // AICenterLightLv1, AIVisionLv1 and AIVisionLv2 instances, subclasses included, are all
    // present, so each later addition counts it again.
    if (_usedAbilityLogList.Count >= 3) {

      bool isAIC = false;
      bool isAIV1 = false;
      bool isAIV2 = false;

      for (int i = 0; i < _usedAbilityLogList.Count; i++) {

        if (typeof(AICenterLightLv1).IsInstanceOfType(_usedAbilityLogList[i])) {
          isAIC = true;
        }

        if (typeof(AIVisionLv1).IsInstanceOfType(_usedAbilityLogList[i])) {
          isAIV1 = true;
        }

        if (typeof(AIVisionLv2).IsInstanceOfType(_usedAbilityLogList[i])) {
          isAIV2 = true;
        }
      }

      if (isAIC && isAIV1 && isAIV2) {

        GamePlayCtrl.Instance.RuntimeStat.AddToCache(GameStatistic.EItem.AllLightOn, 1);
      }
    }
  }

  /* 返回本局使用的技能记录列表 */
  public List<AbilityItem> GetUsedAbilityLogList() {

    // Returns the list itself, not a copy.
    return _usedAbilityLogList;
  }


  /* ---------------- 技能无效功能 ---------------- */

  public void StartSkillForbidden() {

    IsSkillForbidden = true;
    UICanvas.Instance.PanelGamePlay.DoSkillForbidden();
  }

  /* 退出禁用 */
  public void CheckAndCancelSkillForbidden() {

    EnemyEnergyBall[] children = GamePlayCtrl.Instance.EnemyParent.GetComponentsInChildren<EnemyEnergyBall>();
    // With no energy balls under the enemy parent, the skill forbid is lifted at once.
    if (children == null || children.Length == 0) {

      IsSkillForbidden = false;
      UICanvas.Instance.PanelGamePlay.CancelSkillForbidden();
      return;
    }

    /* 仅在所有阑板都死了，才解除禁用 */
    for (int i = 0; i < children.Length; i++) {

      // Any living energy ball keeps skills forbidden; the method returns and has to be called
      // again later.
      if (!children[i].HasDead()) {
        return;
      }
    }

    IsSkillForbidden = false;
    UICanvas.Instance.PanelGamePlay.CancelSkillForbidden();
  }
}
