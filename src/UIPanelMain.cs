/*
 * Sets up the main menu: it picks the wide background for screens wider than 1.8:1, fades the
 * monster image in and covers the screen with SafeBG for 0.6 seconds. It counts one app open and
 * shows the no-ads button only while ads are on and not removed by purchase. Each enable checks
 * that button again and asks for the rate prompt.
 */
using UnityEngine;
using DG.Tweening;

public class UIPanelMain : UIPanel {

    public GameObject NormalBG;
    public GameObject WiderBG;

    public UnityEngine.UI.Image MonsterImg;
    public GameObject SafeBG;
    public GameObject NoADsBtn;

    public void Start() {
        float aspectRatio = (float)Screen.width / Screen.height;

        // E.g. 2340x1080 gives 2.17 and uses WiderBG, while 1920x1080 gives 1.78 and uses
        // NormalBG.
        if(aspectRatio > 1.8f) {
            NormalBG.SetActive(false);
            WiderBG.SetActive(true);
        } else {
            NormalBG.SetActive(true);
            WiderBG.SetActive(false);
        }


        MonsterImg.color = new Color(1f, 1f, 1f, 0f);
        MonsterImg.DOFade(1f, 2.5f);

        SafeBG.SetActive(true);
        Invoke("StopSafeBG", 0.6f);


        GameStatistic.SaveAddition(GameStatistic.EItem.GameAppOpenCnt, 1);





        NoADsBtn.SetActive(false);

        if (ADUtil.IsUsingAD() && !ADUtil.IsNoAdsPurchased()) {
            NoADsBtn.SetActive(true);
        }
    }

    protected override void OnEnable() {
        if (ADUtil.IsUsingAD() && !ADUtil.IsNoAdsPurchased()) {
            NoADsBtn.SetActive(true);
        } else {
            NoADsBtn.SetActive(false);
        }

        base.OnEnable();

        UICanvas.Instance.RateC.CheckAndPopRate();
    }


    public void HideNoAdBtn() {
        NoADsBtn.SetActive(false);
    }

    public void StopSafeBG() {
        SafeBG.SetActive(false);
    }

    public void OpenMissionPanel() {
        UICanvas.Instance.EnterMissionPanel();
    }

}
