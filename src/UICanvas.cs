/*
 * The singleton hub for the game's panels. Each Enter method goes through EnterPanel, which closes
 * all eleven panels and then opens the requested one, so only that panel stays active.
 * EnterGamePlayPanel then opens the loading panel on top of it. AdaptExit picks the mission panel
 * or the main panel from GamePlayCtrl's current mode.
 */
using UnityEngine;

/* 所有面板的入口: 进入一个面板时关闭其它面板 */
public class UICanvas : MonoSingleton<UICanvas> {

  public UIPanelMain PanelMain;
  public UIPanelConfig PanelConfig;
  public UIPanelCredit PanelCredit;
  public UIPanelGuardSubMode PanelGuardSubMode;
  public UIPanel PanelMission;
  public UIPanel PanelResearch;
  public UIPanelGamePlay PanelGamePlay;
  public UIPanel PanelPause;
  public UIPanel LoadingPanel;
  public UIPanelMissionComplete PanelMissionComplete;
  public UIPanelGameOver PanelGameOver;

  public UIRateCtrl RateC;
  public UITutorialCtrl TutorialCtrl;

  /* 录制GIF时隐藏部分界面 */
  public bool IsGifRedord;

  protected void EnterPanel(UIPanel panel) {
    // Every panel field must be assigned, since each one is closed without a null check.
    UIPanel[] all = { PanelMain, PanelConfig, PanelCredit, PanelGuardSubMode, PanelMission, PanelResearch, PanelGamePlay, PanelPause, LoadingPanel, PanelMissionComplete, PanelGameOver };
    foreach (UIPanel p in all) {
      p.ClosePanel();
    }
    // Opening after closing means that asking for a panel that is already open still leaves it
    // open.
    panel.OpenPanel();
  }

  public void EnterMainPanel() {
    EnterPanel(PanelMain);
  }

  public void EnterConfigPanel() {
    EnterPanel(PanelConfig);
  }

  public void EnterMissionPanel() {
    EnterPanel(PanelMission);
  }

  public void EnterResearch() {
    EnterPanel(PanelResearch);
  }

  /* 加载面板盖在游戏界面上, 游戏界面显示后将其关闭 */
  public void EnterGamePlayPanel() {
    EnterPanel(PanelGamePlay);
    LoadingPanel.OpenPanel();
  }

  /* 任务模式结束后回到任务面板, 其它回到主面板 */
  public void AdaptExit() {
    if (GamePlayCtrl.Instance.GamePlayMode == GameDef.EGamePlayMode.Mission) {
      EnterMissionPanel();
    } else {
      EnterMainPanel();
    }
  }
}
