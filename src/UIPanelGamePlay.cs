/*
 * Runs the in-game HUD. On enable it turns on touch input, hides some elements during GIF
 * recording, starts an elapsed-time readout in the Windows editor and lets GamePlayCtrl accept
 * control; disabling undoes the last two. On tablets, Start switches to the tablet layout and
 * points FireBtn, SwitchBtn, SkillBtns and SkillForbiddenUI at the tablet widgets, so every later
 * refresh and skill-forbid call acts on the tablet set. Losing focus or pausing the application
 * makes Update open the pause panel.
 */
using UnityEngine;

public class UIPanelGamePlay : UIPanel {

    public HPDisp HPArea;

    public UIMoneyStarDisp MoneyStarDisp;

    public UIOnDamageEffect OnDamageEffect;

    public UIOnCurseEffect OnCurseEffect;

    public FireButton FireBtn;

    public SwitchButton SwitchBtn;

    public SkillButton[] SkillBtns;

    public UnityEngine.UI.Text TxtSecInEditor;

    public GameObject SkillForbiddenUI;

    public UIPanelAbilityList AbilityList;

    public NoTouchGamePlayArea NoTouchArea;

    public GameObject TouchBtnArea;

    public UnityEngine.UI.Text LevelNumber;


    public GameObject BanmaGoLeft;

    public GameObject BanmaGoRight;


    protected float _enableTime;


    public GameObject PhoneDispThings;
    public GameObject TabletDispThings;
    public GameObject TabletSkillForbiddenUI;
    public RectTransform TabletTopLeft;
    public RectTransform TabletTopRight;
    public FireButton TabletFireBtn;
    public SwitchButton TabletSwitchBtn;
    public SkillButton[] TabletSkillBtns;

    /// <summary>
    /// Set by the focus and pause callbacks; while it stays true, Update calls OpenPausePanel on
    /// every frame.
    /// </summary>
    private bool _isPaused = false;    // set this flag if the game is paused

    private void OnApplicationFocus(bool hasFocus) {
        _isPaused = !hasFocus;
    }
    private void OnApplicationPause(bool pauseStatus) {
        _isPaused = pauseStatus;
    }
    protected void Update() {
        if (_isPaused) {
            OpenPausePanel();
        } 
    }

    protected void Start() {

        // Polls every 0.2 seconds from Start onward. The loading panel closes only when this panel
        // is active and the loading panel is showing.
        InvokeRepeating("CheckAndCloseLoadingPanel", 0f, 0.2f);


        if(UITabletDispCtrl.IsTablet()) {

            Debug.Log("Tablet Game Play Panel!!!");

            PhoneDispThings.SetActive(false);
            TabletDispThings.SetActive(true);

            SkillForbiddenUI = TabletSkillForbiddenUI;

            FireBtn = TabletFireBtn;
            SwitchBtn = TabletSwitchBtn;
            SkillBtns = TabletSkillBtns;

            // Square tablets shrink both top corner groups to 0.8 and place them at x -180 and
            // 180, y 112.
            if (UITabletDispCtrl.IsSquareTablet()) {
                TabletTopLeft.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                TabletTopRight.localScale = new Vector3(0.8f, 0.8f, 0.8f);

                TabletTopLeft.anchoredPosition = new Vector3(-180f, 112, 0);
                TabletTopRight.anchoredPosition = new Vector3(180f, 112, 0);
            }

            // Refreshes at once so the swapped-in tablet widgets show the current state.
            RefreshPanel();
        }
    }

    protected override void OnEnable() {

        TouchBtnArea.SetActive(true);

        NoTouchArea.gameObject.SetActive(false);
        if(UICanvas.Instance.IsGifRedord) {
            HPArea.gameObject.SetActive(false);
            BanmaGoLeft.SetActive(false);
            BanmaGoRight.SetActive(false);
        }


        base.OnEnable();


        if (Application.platform == RuntimePlatform.WindowsEditor) {
            // Start time for UpdateTxtSec, which shows seconds since this enable; e.g. enabled at
            // 12.0 with the clock now at 15.4 shows 3.4.
            _enableTime = Time.time;


            TxtSecInEditor.gameObject.SetActive(true);
            InvokeRepeating("UpdateTxtSec", 0f, 0.2f);
        } else {
            TxtSecInEditor.gameObject.SetActive(false);
        }





        GamePlayCtrl.Instance.PlayCtrlAble = true;

        RefreshLevelNumber();
    }


    protected void CheckAndCloseLoadingPanel() {
        if(this.gameObject.activeInHierarchy && UICanvas.Instance.LoadingPanel.gameObject.activeInHierarchy) {
            UICanvas.Instance.LoadingPanel.ClosePanel();
        }
    }

    public void RefreshLevelNumber() {
        // Only arcade mode writes the level number; in other modes the text keeps whatever it
        // held.
        if(GamePlayCtrl.Instance.GamePlayMode == GameDef.EGamePlayMode.Arcade) {
            LevelNumber.text = "" + GamePlayCtrl.Instance.ArcadeLevelMode.LevelNumber;
        }
    }


    protected override void OnDisable() {
        base.OnDisable();

        // OnEnable starts the editor timer again.
        CancelInvoke("UpdateTxtSec");

        // Guarded because GamePlayCtrl.Instance can be null when this panel is disabled.
        if(GamePlayCtrl.Instance != null) {
            GamePlayCtrl.Instance.PlayCtrlAble = false;
        }
        
    }




    public void UpdateTxtSec() {
        TxtSecInEditor.text = "" + (Time.time - _enableTime);
    }







    public override void RefreshPanel() {
        base.RefreshPanel();

        RefreshHPOnDamage();

        MoneyStarDisp.RefreshMoneyToGet();

        for (int i = 0; i < SkillBtns.Length; i++) {
            SkillBtns[i].RefreshIcon();
        }

        RefreshFireAndSwitch();

        CancelSkillForbidden();

        AbilityList.RefreshAll();
    }


    public void RefreshHPOnDamage() {
        HPArea.Refresh();
    }


    public void RefreshHPAsGameStart() {
        HPArea.RefreshOnGameStart();
    }


    public void RefreshFireAndSwitch() {
        FireBtn.RefreshButton();
        SwitchBtn.RefreshButton();
    }



    public void OpenPausePanel() {
        UICanvas.Instance.PanelPause.OpenPanel();
    }



    public void DoSkillForbidden() {
        SkillForbiddenUI.gameObject.SetActive(true);
    }


    public void CancelSkillForbidden() {
        SkillForbiddenUI.gameObject.SetActive(false);
    }


    public void StopAllJoyStick() {
        // GetComponentsInChildren without includeInactive returns only active joysticks. Joysticks
        // under a hidden group, such as the unused phone or tablet layout, keep their previous
        // IsCtrlAble.
        Joystick[] joysticks = this.GetComponentsInChildren<Joystick>();

        if (joysticks != null) {
            for (int i = 0; i < joysticks.Length; i++) {
                joysticks[i].IsCtrlAble = false;
            }
        }
    }

    public void ResumeAllJoyStick() {
        Joystick[] joysticks = this.GetComponentsInChildren<Joystick>();

        if (joysticks != null) {
            for (int i = 0; i < joysticks.Length; i++) {
                joysticks[i].IsCtrlAble = true;
            }
        }
    }




}
