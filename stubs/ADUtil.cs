// Stand-in for the ad network and the No Ads store purchase, which can't be had here: it shows no
// ad, logs and keeps what the game asked for, and answers that No Ads was not purchased.
using System.Collections.Generic;
using UnityEngine;

public class ADUtil {

  public static ADUtil Instance = new ADUtil();

  /* the setting: ads are on unless it is turned off */
  public static bool UsingAD = true;

  /* only a test's own call may set it */
  internal static bool NoAdsPurchased;

  public bool BannerShowing;
  public readonly List<string> VideosShown = new List<string>();
  protected float _lastAwardVideoTime = -1f;

  public static bool IsUsingAD() { return UsingAD; }

  public static bool IsNoAdsPurchased() { return NoAdsPurchased; }

  public void ShowBannerAD() { Debug.Log("AD: banner shown"); BannerShowing = true; }

  public void HideBannerAD() { BannerShowing = false; }

  public void ShowVideoAD() { Shown("Video"); }

  public void ShowFreeAwardVideo() {
    Shown("FreeAward");
    _lastAwardVideoTime = Time.time;
  }

  /* the video ends at once here and hands its reward to the game-over panel */
  public void ShowMultiAwardVideoAD() {
    Shown("MultiAward");
    _lastAwardVideoTime = Time.time;
    UIPanelGameOver panel = UICanvas.Instance.PanelGameOver;
    int addition = panel.SavedGot * (panel.AwardMulti - 1);
    GameGlobalData.StarAmount += addition;
    panel.RefreshAfterMultiAward(addition);
  }

  public bool IsAwardVideoReady() { return true; }

  /* true when no reward video was watched, or the last one was at least that long ago */
  public bool IsAwardVideoNotHitForLong(float seconds) {
    return _lastAwardVideoTime < 0f || Time.time - _lastAwardVideoTime >= seconds;
  }

  private void Shown(string kind) {
    Debug.Log("AD: " + kind + " video shown");
    VideosShown.Add(kind);
  }
}
