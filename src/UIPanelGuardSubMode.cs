/*
 * Handles the play mode selection screen: each enable returns it to the mode list and, with ads
 * on, shows a banner after enough earlier plays, hidden again on disable. Choosing defense swaps
 * the list for the arcade options. The tutorial button sets fixed arcade settings before starting,
 * and two tap counters start developer arcade runs at set levels.
 */
using UnityEngine;

public class UIPanelGuardSubMode : UIPanel {

    public GameObject ModeSelect;

    public UIArcadeModeOptionCtrl ArcadeModeCtrl;

    public UIScrollFocus PlayModeScrollFocus;


    private int _boss1DevCnt, _bossFinalDevCnt;


    protected override void OnEnable() {
        base.OnEnable();

        ShowAsModeSelect();

        if (ADUtil.IsUsingAD()) {



            int earlierPlays = GameStatistic.GetStatNumber(GameStatistic.EItem.PlayTimes);

            earlierPlays--;

            // PlayTimes less one must exceed 10, so the banner first shows at a PlayTimes of 12.
            if (earlierPlays > 10) {
                ADUtil.Instance.ShowBannerAD();
            }

            
            
        }
    }

    protected override void OnDisable() {
        base.OnDisable();

        if (ADUtil.IsUsingAD()) {
            ADUtil.Instance.HideBannerAD();
        }
    }


    public void Start() {
    }




    public void ShowAsModeSelect() {
        ModeSelect.gameObject.SetActive(true);
        ArcadeModeCtrl.gameObject.SetActive(false);
    }

    public void ShowAsDefenseOptionSelect() {
        ModeSelect.gameObject.SetActive(false);
        ArcadeModeCtrl.gameObject.SetActive(true);
    }

    public void StartAsTutorial() {
        GamePlayCtrl.Instance.ArcadeDifficulty = ArcadeLevelModeCtrl.EDifficulty.Normal;
        GamePlayCtrl.Instance.ArcadeCharactor = ArcadeLevelModeCtrl.ECharactor.Hunk;
        GamePlayCtrl.Instance.ArcadeShouldGoTutorial = true;
        GamePlayCtrl.Instance.StartGame(GameDef.EGamePlayMode.Arcade);
    }

    public void GoBoss1Dev() {
        _boss1DevCnt++;
        // Twenty taps start a Normal arcade dev run at level 12, then the counter resets. The
        // count carries over between enables because nothing else clears it.
        if(_boss1DevCnt >= 20) {
            _boss1DevCnt = 0;
            GamePlayCtrl.Instance.Dev.DevMode = DevCtrl.EDevMode.ArcadeModeDev;
            GamePlayCtrl.Instance.Dev.Difficulty = ArcadeLevelModeCtrl.EDifficulty.Normal;
            GamePlayCtrl.Instance.Dev.ArcadeStartLevel = 12;
            GamePlayCtrl.Instance.StartGame(GameDef.EGamePlayMode.Arcade);
        }
    }

    public void GoBossFinalDev() {
        _bossFinalDevCnt++;
        if(_bossFinalDevCnt >= 20) {
            _bossFinalDevCnt = 0;

            GamePlayCtrl.Instance.Dev.DevMode = DevCtrl.EDevMode.ArcadeModeDev;
            // The same twenty-tap rule, starting a Hard run at level 17.
            GamePlayCtrl.Instance.Dev.Difficulty = ArcadeLevelModeCtrl.EDifficulty.Hard;
            GamePlayCtrl.Instance.Dev.ArcadeStartLevel = 17;
            GamePlayCtrl.Instance.StartGame(GameDef.EGamePlayMode.Arcade);
        }
    }





}
