/*
 * Plays the credits: it places the text at ScrollFrom, waits Delay seconds, and optionally starts
 * a music track. It then tweens the text's anchored Y to ScrollTo linearly over Duration seconds.
 * Each opener records in CloseToGo where a finished scroll should lead, and CheckAndClose reads
 * that when the tween completes.
 */
using UnityEngine;
using DG.Tweening;

public class UIPanelCredit : UIPanel {

    public RectTransform ScrollTextArea;

    public float ScrollFrom;
    public float ScrollTo;

    public float Duration = 30f;
    public float Delay = 1f;



    public string BGM;

    protected ECloseToGo CloseToGo;

    protected Tweener _playingTweener;



    public enum ECloseToGo {
        NoWhere,
        MainMenu,
        Config,
    }
  

    /// <summary>
    /// Kills the tween without running its completion, so closing early never triggers
    /// CheckAndClose, and cancels a scroll still waiting for its Delay.
    /// </summary>
    public override void ClosePanel() {
        base.ClosePanel();
        CancelInvoke("StartScroll");
        if (_playingTweener != null) {
            _playingTweener.Kill(false);
        }
    }


    public void ReadyToScroll() {

        OpenPanel();
        ScrollTextArea.localPosition = new Vector3(0, ScrollFrom, 0);
        // Scrolling starts only after Delay seconds; ClosePanel cancels it during that wait.
        Invoke("StartScroll", Delay);

    }


    public void OpenInOptions() {
        CloseToGo = ECloseToGo.Config;
        ReadyToScroll();
    }


    public void OpenInGameEnd() {
        CloseToGo = ECloseToGo.MainMenu;
        ReadyToScroll();
    }


    /// <summary>
    /// Runs as the tween's completion and navigates only while the panel is still active. MainMenu
    /// returns to the main panel, Config reopens the options panel unless a game is in progress,
    /// and NoWhere does nothing.
    /// </summary>
    public void CheckAndClose() {
        if (this.gameObject.activeInHierarchy) {
            if (CloseToGo == ECloseToGo.MainMenu) {
                UICanvas.Instance.EnterMainPanel();
            } else if (CloseToGo == ECloseToGo.Config && GameMainCtrl.Instance.MainState != GameMainCtrl.EMainState.GamePlaying) {
                UICanvas.Instance.EnterConfigPanel();
            }
        }
    }

    public void StartScroll() {

        if (!string.IsNullOrEmpty(BGM)) {
            GameBGMCtrl.Instance.PlayBGMByName(BGM, true);
        }

        ScrollTextArea.localPosition = new Vector3(0, ScrollFrom, 0);

        _playingTweener = ScrollTextArea.DOAnchorPosY(ScrollTo, Duration, false).SetEase(Ease.Linear).OnComplete(CheckAndClose);

    }



}
