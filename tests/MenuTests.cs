/*
 * Drives the game scene through SceneTest's Run steps, each naming a component and a method with
 * its arguments or a "wait" in seconds, then checks the outcome through which panels are active,
 * saved statistics, ad state and panel text. The open count is 1 at a test's start and 2 after
 * GuardScene.Start runs again, so each test begins from a single fresh start. Tests that change
 * Screen or Application values call GuardScene.Start afterwards so the layout is picked again from
 * them. StartTutorial is the shared way into a running game, and Stat reads the saved statistic
 * with no caching step in between.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/* the menus, the game start with its HUD, mission complete and game over */
public class MenuTests : SceneTest {

  /// <summary>
  /// A panel counts as open only when its own GameObject is active; activeSelf ignores whether any
  /// parent is active.
  /// </summary>
  private static bool Open(UIPanel panel) { return panel.gameObject.activeSelf; }

  private static int Stat(GameStatistic.EItem item) { return GameStatistic.GetStatNumber(item); }

  /// <summary>
  /// The one-second wait matters: once it has passed, the HUD is open and the loading and sub mode
  /// panels are closed, which the game start tests rely on.
  /// </summary>
  private static void StartTutorial() { Run("UIPanelGuardSubMode OpenPanel", "UIPanelGuardSubMode StartAsTutorial", "wait 1"); }

  [Fact]
  public void MainMenu_CoversFadesCountsTheOpenAndGoesToMissions() {
    UIPanelMain main = Canvas.PanelMain;
    Assert.True(Open(main) && main.NormalBG.activeSelf && !main.WiderBG.activeSelf && main.NoADsBtn.activeSelf);
    Assert.Equal(1, Stat(GameStatistic.EItem.GameAppOpenCnt));
    Run("wait 0.5");
    Assert.True(main.SafeBG.activeSelf);
    Run("wait 0.2");
    Assert.False(main.SafeBG.activeSelf);
    Assert.InRange(main.MonsterImg.color.a, 0.2f, 0.4f);
    Run("wait 2");
    Assert.Equal(1f, main.MonsterImg.color.a);
    Run("UIPanelMain OpenMissionPanel");
    Assert.True(Open(Canvas.PanelMission) && !Open(main));
  }

  [Fact]
  public void MainMenu_WideScreenNoAdsAfterPurchaseAndOneRatePrompt() {
    // 2340 is wide enough to select WiderBG over NormalBG; the restart is needed for the width to
    // be read, and it raises the open count to 2.
    Screen.width = 2340;
    GuardScene.Start();
    Assert.True(Canvas.PanelMain.WiderBG.activeSelf && !Canvas.PanelMain.NormalBG.activeSelf);
    Assert.Equal(2, Stat(GameStatistic.EItem.GameAppOpenCnt));
    ADUtil.NoAdsPurchased = true;
    Canvas.EnterMainPanel();
    Assert.False(Canvas.PanelMain.NoADsBtn.activeSelf);
    // Rate prompt rule: at 4 plays it stays hidden, at 5 it shows, and once closed it stays hidden
    // on the next main menu entry even though the play count is still 5.
    GameStatistic.SaveAddition(GameStatistic.EItem.PlayTimes, 4);
    Canvas.EnterMainPanel();
    Assert.False(Canvas.RateC.RatePrompt.activeSelf);
    GameStatistic.SaveAddition(GameStatistic.EItem.PlayTimes, 1);
    Canvas.EnterMainPanel();
    Assert.True(Canvas.RateC.RatePrompt.activeSelf);
    Canvas.RateC.RatePrompt.SetActive(false);
    Canvas.EnterMainPanel();
    Assert.False(Canvas.RateC.RatePrompt.activeSelf);
  }

  [Fact]
  public void Settings_VersionBannerLanguageAndScreenInfo() {
    UIPanelConfig config = Canvas.PanelConfig;
    // The banner is showing 0.1 s after entering settings and is hidden again after returning to
    // the main panel.
    Run("UICanvas EnterConfigPanel", "wait 0.1");
    Assert.Equal("1.0.0", config.VersionTxt.text);
    Assert.True(ADUtil.Instance.BannerShowing);
    // Switching to index 1 and then 2 leaves the third language in force, so word_level no longer
    // returns the English text; SetLanguage English brings back "Level" and swaps the language
    // list back for the base controls.
    Run("UIPanelConfig LanguageChanged 1", "UIPanelConfig LanguageChanged 2");
    Assert.Equal("关卡", JsonLocalization.GetLanText("word_level"));
    Run("UIPanelConfig OpenLanguageSelect");
    Assert.True(config.LanguagePanel.activeSelf && !config.BaseThings.activeSelf);
    Run("UIPanelConfig SetLanguage English");
    Assert.True(!config.LanguagePanel.activeSelf && config.BaseThings.activeSelf);
    Assert.Equal("Level", JsonLocalization.GetLanText("word_level"));
    Run("UIPanelConfig DispScreenInfo");
    // Only the start of the text is checked; these values come from the scene's default screen,
    // and whatever follows them is left unchecked.
    Assert.StartsWith("1920x1080, DPI 400, 5.50", config.ScreenInfo.text);
    Run("UICanvas EnterMainPanel");
    Assert.False(ADUtil.Instance.BannerShowing);
  }

  [Fact]
  public void Credits_ScrollWithMusicThenGoBackByWhereTheyWereOpened() {
    // Credits opened from settings play only the credits music, have scrolled to a y between 500
    // and 700 after 16 s, and close back to settings by 32 s.
    Run("UICanvas EnterConfigPanel", "UIPanelConfig OpenCredit", "wait 16");
    Assert.Equal(new[] { "BGM/Credits" }, GameBGMCtrl.Instance.BGMSource.Played);
    Assert.InRange(Canvas.PanelCredit.ScrollTextArea.anchoredPosition.y, 500f, 700f);
    Run("wait 16");
    Assert.True(Open(Canvas.PanelConfig) && !Open(Canvas.PanelCredit));
    // Where credits return depends on how they were opened: the game end path goes to the main
    // panel, while the options path during play is still open after 32 s, with settings closed.
    Run("UIPanelCredit OpenInGameEnd", "wait 32");
    Assert.True(Open(Canvas.PanelMain) && !Open(Canvas.PanelCredit));
    GameMainCtrl.Instance.MainState = GameMainCtrl.EMainState.GamePlaying;
    Run("UIPanelCredit OpenInOptions", "wait 32");
    Assert.True(Open(Canvas.PanelCredit) && !Open(Canvas.PanelConfig));
  }

  [Fact]
  public void Credits_ClosedEarlyStopAndGoNowhere() {
    // Closing after 0.5 s means the credits music never starts; closing after 5 s and moving to
    // the main panel means no later return to settings happens 32 s on.
    Run("UICanvas EnterConfigPanel", "UIPanelConfig OpenCredit", "wait 0.5", "UIPanelCredit ClosePanel", "wait 32");
    Assert.Empty(GameBGMCtrl.Instance.BGMSource.Played);
    Run("UIPanelConfig OpenCredit", "wait 5", "UIPanelCredit ClosePanel", "UICanvas EnterMainPanel", "wait 32");
    Assert.True(Open(Canvas.PanelMain) && !Open(Canvas.PanelConfig));
  }

  [Fact]
  public void GuardSubMode_ViewsBannerTutorialAndBossShortcuts() {
    UIPanelGuardSubMode mode = Canvas.PanelGuardSubMode;
    // At 11 plays the panel opens on mode select with no banner; at 12 plays, the defense option
    // view shows the banner and the arcade control instead of mode select.
    GameStatistic.SaveAddition(GameStatistic.EItem.PlayTimes, 11);
    Run("UIPanelGuardSubMode OpenPanel");
    Assert.True(mode.ModeSelect.activeSelf && !mode.ArcadeModeCtrl.gameObject.activeSelf);
    Assert.False(ADUtil.Instance.BannerShowing);
    GameStatistic.SaveAddition(GameStatistic.EItem.PlayTimes, 1);
    Run("UIPanelGuardSubMode ClosePanel", "UIPanelGuardSubMode OpenPanel", "UIPanelGuardSubMode ShowAsDefenseOptionSelect");
    Assert.True(ADUtil.Instance.BannerShowing && mode.ArcadeModeCtrl.gameObject.activeSelf && !mode.ModeSelect.activeSelf);
    Run("UIPanelGuardSubMode StartAsTutorial");
    ArcadeLevelModeCtrl arcade = GamePlayCtrl.Instance.ArcadeLevelMode;
    // The tutorial always uses Hunk on Normal, whatever was selected, and it hides the banner.
    Assert.True(arcade.IsTutorial && arcade.Charactor == ArcadeLevelModeCtrl.ECharactor.Hunk && arcade.Difficulty == ArcadeLevelModeCtrl.EDifficulty.Normal);
    Assert.False(ADUtil.Instance.BannerShowing);
    // GoBoss1Dev acts only on its 20th call: 19 calls leave level 1 and the 20th jumps to level
    // 12. Twenty GoBossFinalDev calls give level 17 on Hard.
    for (int i = 0; i < 19; i++) mode.GoBoss1Dev();
    Assert.Equal(1, arcade.LevelNumber);
    mode.GoBoss1Dev();
    Assert.Equal(12, arcade.LevelNumber);
    for (int i = 0; i < 20; i++) mode.GoBossFinalDev();
    Assert.True(arcade.LevelNumber == 17 && arcade.Difficulty == ArcadeLevelModeCtrl.EDifficulty.Hard);
  }

  [Fact]
  public void GameStart_HudShowsTheRunAndPausesOnFocusLoss() {
    StartTutorial();
    UIPanelGamePlay hud = Canvas.PanelGamePlay;
    // A fresh tutorial run shows level "1", counts one play, enables control, fills every heart,
    // holds the rifle and shows fire only, with no switch button or skill button.
    Assert.True(Open(hud) && !Open(Canvas.LoadingPanel) && !Open(Canvas.PanelGuardSubMode));
    Assert.Equal("1", hud.LevelNumber.text);
    Assert.Equal(1, Stat(GameStatistic.EItem.PlayTimes));
    Assert.True(GamePlayCtrl.Instance.PlayCtrlAble && GameMainCtrl.Instance.MainState == GameMainCtrl.EMainState.GamePlaying);
    Assert.All(hud.HPArea.Hearts.Items, heart => Assert.True(heart.activeSelf));
    Assert.Same(Player.GunPackage.Rifle, Player.CurrGun);
    Assert.True(hud.FireBtn.gameObject.activeSelf && !hud.SwitchBtn.gameObject.activeSelf && !hud.SkillBtns[0].gameObject.activeSelf);
    Assert.False(hud.TxtSecInEditor.gameObject.activeSelf);
    // Starting skill forbidden shows its HUD marker; stopping the joysticks disables control and
    // resuming enables it again.
    Player.StartSkillForbidden();
    Assert.True(hud.SkillForbiddenUI.activeSelf);
    Run("UIPanelGamePlay StopAllJoyStick");
    Assert.False(Part<Joystick>().IsCtrlAble);
    Run("UIPanelGamePlay ResumeAllJoyStick");
    Assert.True(Part<Joystick>().IsCtrlAble);
    // Losing application focus during play opens the pause panel within 0.1 s.
    Host.SendMessageToAll("OnApplicationFocus", false);
    Run("wait 0.1");
    Assert.True(Open(Canvas.PanelPause));
  }

  [Fact]
  public void GameStart_TabletLayoutAndEditorTimer() {
    // 2048x1536 selects the tablet layout; running as WindowsEditor shows the seconds text, which
    // reads between 0.7 and 1 after the tutorial's one-second wait.
    Screen.width = 2048;
    Screen.height = 1536;
    Application.platform = RuntimePlatform.WindowsEditor;
    GuardScene.Start();
    StartTutorial();
    UIPanelGamePlay hud = Canvas.PanelGamePlay;
    Assert.True(hud.TabletDispThings.activeSelf && !hud.PhoneDispThings.activeSelf);
    // On tablets FireBtn is the tablet button itself, and the tablet corners are scaled to 0.8 and
    // placed at y 112.
    Assert.Same(hud.TabletFireBtn, hud.FireBtn);
    Assert.Equal(0.8f, hud.TabletTopLeft.localScale.x);
    Assert.Equal(112f, hud.TabletTopRight.anchoredPosition.y);
    Assert.True(hud.TxtSecInEditor.gameObject.activeSelf);
    Assert.InRange(float.Parse(hud.TxtSecInEditor.text), 0.7f, 1f);
  }

  [Fact]
  public void StartGame_DeveloperModesPickLevelAndMission() {
    GamePlayCtrl ctrl = GamePlayCtrl.Instance;
    // In arcade dev mode, level and difficulty come from Dev (5, Hard), but the character ends up
    // Hunk even though Thug was set.
    ctrl.ArcadeCharactor = ArcadeLevelModeCtrl.ECharactor.Thug;
    ctrl.Dev.DevMode = DevCtrl.EDevMode.ArcadeModeDev;
    ctrl.Dev.Difficulty = ArcadeLevelModeCtrl.EDifficulty.Hard;
    ctrl.Dev.ArcadeStartLevel = 5;
    ctrl.StartGame(GameDef.EGamePlayMode.Arcade);
    Assert.Equal(5, ctrl.ArcadeLevelMode.LevelNumber);
    Assert.Equal(ArcadeLevelModeCtrl.EDifficulty.Hard, ctrl.ArcadeLevelMode.Difficulty);
    Assert.Equal(ArcadeLevelModeCtrl.ECharactor.Hunk, ctrl.ArcadeLevelMode.Charactor);
    // In mission dev mode, the mission to go to is taken from Dev.MissionNo.
    ctrl.Dev.DevMode = DevCtrl.EDevMode.MissionModeDev;
    ctrl.Dev.MissionNo = 7;
    ctrl.StartGame(GameDef.EGamePlayMode.Mission);
    Assert.Equal(7, MissionModeCtrl.ToGoMissionNumber);
  }

  [Fact]
  public void MissionComplete_ShowsTheResultAndStartsTheNextMission() {
    UIPanelMissionComplete complete = Canvas.PanelMissionComplete;
    MissionModeCtrl.ToGoMissionNumber = 3;
    // Arguments are mission number, stars gained and score stars: "Mission 3", "+20", and two of
    // the three stars lit.
    Run("UIPanelMissionComplete OpenAndShow 3 20 2");
    Assert.Equal("Mission 3", complete.TxtMissionNumber.text);
    Assert.Equal("+20", complete.TxtGetStarNumber.text);
    Assert.Equal(new[] { true, true, false }, complete.MissionScoreStarCtrl.Items.Select(star => star.activeSelf));
    Assert.True(complete.NextMissionBtn.activeSelf);
    // NextMission adds one to ToGoMissionNumber (3 to 4) and starts mission play on the HUD; in
    // mission dev mode Dev.MissionNo follows it (5 and 5).
    Run("UIPanelMissionComplete NextMission");
    Assert.Equal(4, MissionModeCtrl.ToGoMissionNumber);
    Assert.True(GamePlayCtrl.Instance.GamePlayMode == GameDef.EGamePlayMode.Mission && Open(Canvas.PanelGamePlay) && !Open(complete));
    GamePlayCtrl.Instance.Dev.DevMode = DevCtrl.EDevMode.MissionModeDev;
    Run("UIPanelMissionComplete NextMission");
    Assert.True(MissionModeCtrl.ToGoMissionNumber == 5 && GamePlayCtrl.Instance.Dev.MissionNo == 5);
    // On the last mission, the next mission button is hidden.
    MissionModeCtrl.ToGoMissionNumber = MissionModeCtrl.MissionCount;
    Run("UIPanelMissionComplete OpenAndShow 20 5 3");
    Assert.False(complete.NextMissionBtn.activeSelf);
  }

  [Fact]
  public void GameOver_DeathStatsKillerTipAndTheDoubledAward() {
    StartTutorial();
    // Worked award: 100 stars held plus 2500 earned gives "+2500" and a total of 2600, and 2500
    // counts in the over-2000 bracket.
    GamePlayCtrl.Instance.ArcadeLevelMode.StarGotInRuntime = 2500;
    GameGlobalData.StarAmount = 100;
    // The killer icon is sized from sprite bounds: 1.2 by 3.6 becomes 60 by 180 (50 per unit).
    EnemyNamed("Boss002").SR.sprite.bounds = new Bounds(Vector3.zero, new Vector3(1.2f, 3.6f, 0f));
    // The 1.1 s gaps outlast the hit protection window, so each of the three hits costs a heart
    // and the boss hit is the fatal one.
    Run("GuardPlayer OnHit Enemy001", "wait 1.1", "GuardPlayer OnHit Enemy033", "wait 1.1", "GuardPlayer OnHit Boss002", "wait 1");
    UIPanelGameOver over = Canvas.PanelGameOver;
    Assert.True(Open(over) && !Open(Canvas.PanelGamePlay));
    Assert.Equal("Level 1-1", over.DieAtTxt.text);
    Assert.Equal("Deaths at this level: 1", over.DiedTimesTxt.text);
    Assert.Equal(1, Stat(GameStatistic.EItem.GotMoneyOver2000Cnt));
    Assert.Equal("+2500", over.MoneyAdd.text);
    Assert.Equal("2600", over.MoneyTotal.text);
    Assert.Equal(2600, GameGlobalData.StarAmount);
    Vector2 killerSize = over.KilledBy.GetComponent<RectTransform>().sizeDelta;
    Assert.True(over.KilledBy.gameObject.activeSelf);
    Assert.Equal(60f, killerSize.x, 3);
    Assert.Equal(180f, killerSize.y, 3);
    Assert.Equal(JsonLocalization.GetLanText("panel_caution_boss_wolfking"), over.DeathTips.text);
    Assert.Equal("+2500", over.TxtAwardMultiAmt.text);
    // Game over clears every enemy under the enemy parent.
    Assert.Empty(Part<EnemyParentCtrl>().GetComponentsInChildren<Enemy>());
    // The doubling button adds the run's 2500 again: 2600 plus 2500 gives 5100, shows "+5000", and
    // hides the button so it can't be used twice.
    over.BtnMultiAward.GetComponent<Button>().onClick.Invoke();
    Assert.Equal(5100, GameGlobalData.StarAmount);
    Assert.True(over.MoneyAdd.text == "+5000" && over.MoneyTotal.text == "5100" && !over.BtnMultiAward.activeSelf);
    Run("UIPanelGameOver AdsAdaptExit");
    Assert.True(Open(Canvas.PanelMain) && GameMainCtrl.Instance.MainState == GameMainCtrl.EMainState.MainMenu);
  }

  [Fact]
  public void GameOver_NoAdsPurchaseGivesTheAwardOnce() {
    StartTutorial();
    // With no ads bought, the award is doubled at once: 100 plus 2 times 300 gives 700, and the
    // doubling button never shows.
    ADUtil.NoAdsPurchased = true;
    GamePlayCtrl.Instance.ArcadeLevelMode.StarGotInRuntime = 300;
    GameGlobalData.StarAmount = 100;
    Run("GamePlayCtrl DoGameOver", "wait 0.1");
    Assert.Equal(700, GameGlobalData.StarAmount);
    Assert.False(Canvas.PanelGameOver.BtnMultiAward.activeSelf);
  }

  [Fact]
  public void GameOver_HardLevelBracketWavesAndTipByKiller() {
    // These calls run without a live game: the death stat counts Hard level 17, and 5200 counts
    // only in the over-5000 bracket, not the 2000 or 3000 ones.
    ArcadeLevelModeCtrl arcade = GamePlayCtrl.Instance.ArcadeLevelMode;
    arcade.Difficulty = ArcadeLevelModeCtrl.EDifficulty.Hard;
    arcade.LevelNumber = 17;
    arcade.StarGotInRuntime = 5200;
    // The wave index 1 is shown one-based as "17-2"; with a single wave, the suffix is dropped and
    // the text reads "Level 17".
    arcade.CurrentLevelCtrl.CurrentIdx = 1;
    UIPanelGameOver over = Canvas.PanelGameOver;
    over.RunDeathStat();
    over.RefreshDieAtTxt();
    Assert.Equal(1, Stat(GameStatistic.EItem.GamePlayArcadeHardLv17DieCnt));
    Assert.Equal(new[] { 0, 0, 1 }, new[] { Stat(GameStatistic.EItem.GotMoneyOver2000Cnt), Stat(GameStatistic.EItem.GotMoneyOver3000Cnt), Stat(GameStatistic.EItem.GotMoneyOver5000Cnt) });
    Assert.Equal("Level 17-2", over.DieAtTxt.text);
    Assert.False(over.KilledBy.gameObject.activeSelf);
    arcade.CurrentLevelCtrl.Waves = new GameObject[1];
    over.RefreshDieAtTxt();
    Assert.Equal("Level 17", over.DieAtTxt.text);
    // The weakest enemy gets its own tip; a killer with no specific tip gets one of the general
    // death tips.
    Player.KilledByWrapName = "Enemy001_wrap";
    Assert.Equal("Killed by the weakest enemy? Are you serious?", over.GetDeathTip());
    Player.KilledByWrapName = "Enemy099_wrap";
    Assert.Contains(over.GetDeathTip(), new[] { "death_tip_good_system", "death_tip_fast_switch", "death_tip_fun_no_restore", "death_tip_more_vision", "death_tip_right_gun" }.Select(JsonLocalization.GetLanText));
  }

  [Fact]
  public void GameOver_EndOfGameAdsFollowThePlayCount() {
    UIPanelGameOver over = Canvas.PanelGameOver;
    // At 0 plays no video is shown; at 7 plays the FreeAward video shows.
    over.AdsAdaptExit();
    Assert.Empty(ADUtil.Instance.VideosShown);
    GameStatistic.SaveAddition(GameStatistic.EItem.PlayTimes, 7);
    over.AdsAdaptExit();
    Assert.Equal(new[] { "FreeAward" }, ADUtil.Instance.VideosShown);
    // After 301 s, exits at 25 and 26 plays add exactly one "Video" between them.
    Run("wait 301");
    GameStatistic.SaveAddition(GameStatistic.EItem.PlayTimes, 18);
    over.AdsAdaptExit();
    GameStatistic.SaveAddition(GameStatistic.EItem.PlayTimes, 1);
    over.AdsAdaptExit();
    Assert.Equal(new[] { "FreeAward", "Video" }, ADUtil.Instance.VideosShown);
    // Once no ads are bought, no further video shows even at 46 plays, and AdsAdaptGoResearch
    // opens the research panel.
    ADUtil.NoAdsPurchased = true;
    GameStatistic.SaveAddition(GameStatistic.EItem.PlayTimes, 20);
    over.AdsAdaptGoResearch();
    Assert.Equal(2, ADUtil.Instance.VideosShown.Count);
    Assert.True(Open(Canvas.PanelResearch));
  }
}
