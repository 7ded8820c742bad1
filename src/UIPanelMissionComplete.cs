/*
 * Shows the mission result and offers the next mission. Enabling it closes the gameplay panel, and
 * OpenAndShow fills the mission number, stars and score stars before opening. NextMission advances
 * the mission and starts mission play.
 */
using UnityEngine;

public class UIPanelMissionComplete : UIPanel {

    public UnityEngine.UI.Text TxtGetStarNumber;

    public UnityEngine.UI.Text TxtMissionNumber;

    public TwoStateItemCtrl MissionScoreStarCtrl;

    public GameObject NextMissionBtn;

    protected override void OnEnable() {
        base.OnEnable();

        UICanvas.Instance.PanelGamePlay.ClosePanel();
    }

    public void OpenAndShow(int missionNumber, int starNumber, int score) {
        TxtMissionNumber.text = JsonLocalization.GetLanText("word_mission") + " " + missionNumber;
        TxtGetStarNumber.text = "+" + starNumber;
        MissionScoreStarCtrl.DispItemsByIntValue(score);

        if (MissionModeCtrl.HasNextMission()) {
            NextMissionBtn.SetActive(true);
        } else {
            NextMissionBtn.SetActive(false);
        }

        OpenPanel();
    }


    public void NextMission() {
        MissionModeCtrl.SetToNextMission();

        // In mission dev mode the dev mission number is updated to the advanced mission as well.
        if(GamePlayCtrl.Instance.Dev.DevMode == DevCtrl.EDevMode.MissionModeDev) {
            GamePlayCtrl.Instance.Dev.MissionNo = MissionModeCtrl.ToGoMissionNumber;
        }
        
        GamePlayCtrl.Instance.StartGame(GameDef.EGamePlayMode.Mission);
    }
}
