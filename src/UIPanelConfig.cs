/*
 * Runs the options panel: it shows the app version and keeps a banner ad up while enabled. It
 * toggles between the main options group and the language list, sets the localization language,
 * opens the credits and can print the screen size. OpenLanguageSelect and SetLanguage switch
 * BaseThings and LanguagePanel as a pair, so one shows while the other hides.
 */
using UnityEngine;

using DG.Tweening;

public class UIPanelConfig : UIPanel {

    public GameObject BaseThings;

	public GameObject LanguagePanel;

    public UnityEngine.UI.Text VersionTxt;

    public UnityEngine.UI.Text ScreenInfo;


    // Use this for initialization
    protected void Start() {

        VersionTxt.text = Application.version;

    }
    protected override void OnEnable() {
        base.OnEnable();

        if (ADUtil.IsUsingAD()) {
            ADUtil.Instance.ShowBannerAD();
        }

    }
    protected override void OnDisable() {
        base.OnDisable();

        if (ADUtil.IsUsingAD()) {
            ADUtil.Instance.HideBannerAD();
        }

    }

    /// <summary>
    /// Maps an option index to a language key: 0 gives English, 1 gives Chinese, and any other
    /// index leaves the language unchanged.
    /// </summary>
    public void LanguageChanged(int idx) {

        if (idx == 0) {
            JsonLocalization.SetUseLan("English");
        }

        if (idx == 1) {
            JsonLocalization.SetUseLan("Chinese");
        }

    }


    public void OpenLanguageSelect() {

        BaseThings.SetActive(false);
        LanguagePanel.SetActive(true);

    }

    public void SetLanguage(string lanKey) {

        JsonLocalization.SetUseLan(lanKey);

        LanguagePanel.SetActive(false);
        BaseThings.SetActive(true);

    }

    public void OpenCredit() {
        UICanvas.Instance.PanelCredit.OpenInOptions();
    }


    public void DispScreenInfo() {

        // Sizes are pixels divided by dots per inch; e.g. 1080x1920 at 480 dpi gives 2.25 by 4
        // inches and a diagonal of about 4.59. If Screen.dpi reports 0, the float division gives
        // Infinity and the text shows that.
        float screenWidth = Screen.width / Screen.dpi;

        // Compute height in inches.
        float screenHeight = Screen.height / Screen.dpi;

        // Compute diagonal in inches.
        float screenSize = Mathf.Sqrt(Mathf.Pow(screenWidth, 2) + Mathf.Pow(screenHeight, 2));

        ScreenInfo.gameObject.SetActive(true);

        ScreenInfo.text = Screen.width + "x" + Screen.height + ", DPI " + Screen.dpi + ", " + screenSize + " Inch";

    }


}
