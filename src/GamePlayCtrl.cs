/*
 * Starts and ends one round of play. StartGame records the mode, counts the play in saved
 * statistics, copies arcade or dev settings into ArcadeLevelMode, restores the player, equips both
 * weapon slots and both skill slots from GuardPlayerEquipment, then switches to the play panel.
 * DestroyCurrentGamePlay stops firing, adds arcade stars to the saved total, destroys every child
 * of EnemyParent, and sets the main state back to the menu. DoGameOver only swaps the play panel
 * for the game-over panel.
 */
using UnityEngine;

/* 一局游戏的开始与结束 */
public class GamePlayCtrl : MonoSingleton<GamePlayCtrl> {

  public SoundEffectOM SoundEffectOM;
  public DevCtrl Dev;
  public GuardPlayer Player;
  public LightSector LightSector;
  public EnemyParentCtrl EnemyParent;
  public ArcadeLevelModeCtrl ArcadeLevelMode;

  /* 本局的统计数据 */
  public GameStatistic RuntimeStat = new GameStatistic();

  public GameDef.EGamePlayMode GamePlayMode;

  /* 街机模式下一局的设置, 由选择界面填写 */
  public ArcadeLevelModeCtrl.EDifficulty ArcadeDifficulty;
  public ArcadeLevelModeCtrl.ECharactor ArcadeCharactor;
  public bool ArcadeShouldGoTutorial;

  public bool PlayCtrlAble;
  public float PlayStartTime;

  public void StartGame(GameDef.EGamePlayMode mode) {
    GamePlayMode = mode;
    GameMainCtrl.Instance.MainState = GameMainCtrl.EMainState.GamePlaying;
    GameStatistic.SaveAddition(GameStatistic.EItem.PlayTimes, 1);
    PlayStartTime = Time.time;

    if (mode == GameDef.EGamePlayMode.Arcade) {
      // Dev arcade mode sets only the difficulty and the start level, so Charactor and IsTutorial
      // keep their values from the last run.
      if (Dev.DevMode == DevCtrl.EDevMode.ArcadeModeDev) {
        ArcadeLevelMode.Difficulty = Dev.Difficulty;
        ArcadeLevelMode.LevelNumber = Dev.ArcadeStartLevel;
      } else {
        ArcadeLevelMode.Difficulty = ArcadeDifficulty;
        ArcadeLevelMode.Charactor = ArcadeCharactor;
        ArcadeLevelMode.IsTutorial = ArcadeShouldGoTutorial;
        ArcadeLevelMode.LevelNumber = 1;
      }
      ArcadeLevelMode.StarGotInRuntime = 0;
    } else if (Dev.DevMode == DevCtrl.EDevMode.MissionModeDev) {
      MissionModeCtrl.ToGoMissionNumber = Dev.MissionNo;
    }

    Player.RestoreHPFull();
    Player.ResumeDamageState();

    /* 装备的武器和技能 */
    for (int slot = 0; slot < 2; slot++) {
      WeaponItem wi = GuardPlayerEquipment.GetWeaponInSlot(slot);
      // Empty weapon slots are skipped. The skill slots below are assigned even when they are
      // null.
      if (wi != null) {
        Player.GunPackage.UseWeaponItem(slot, wi);
      }
    }
    Player.SkillPackage.Slot0Item = GuardPlayerEquipment.GetSkillInSlot(0);
    Player.SkillPackage.Slot1Item = GuardPlayerEquipment.GetSkillInSlot(1);
    // This comes after the slots are filled, so the current gun reflects this round's equipment.
    Player.CurrGun = Player.GunPackage.GetCurrentGun();

    UICanvas.Instance.EnterGamePlayPanel();
    UICanvas.Instance.PanelGamePlay.RefreshHPAsGameStart();
  }

  public void DoGameOver() {
    UICanvas.Instance.PanelGamePlay.ClosePanel();
    UICanvas.Instance.PanelGameOver.OpenPanel();
  }

  /* 结束本局: 街机模式本局得到的星星存入总数, 清除所有敌人 */
  public void DestroyCurrentGamePlay() {
    Player.StopFire();

    if (GamePlayMode == GameDef.EGamePlayMode.Arcade) {
      GameGlobalData.StarAmount += ArcadeLevelMode.StarGotInRuntime;
    }

    // Each direct child is a wrap object, and destroying it takes its enemy along. Unity defers
    // Destroy to the end of the frame, so iterating the children here is not disturbed.
    foreach (Transform enemy in EnemyParent.transform) {
      Destroy(enemy.gameObject);
    }

    GameMainCtrl.Instance.MainState = GameMainCtrl.EMainState.MainMenu;
  }
}
