/*
 * Classifies the screen by the ratio of its long side to its short side. 1024x768 gives about
 * 1.33, which counts as both tablet and square tablet; 1920x1080 gives about 1.78, which counts as
 * neither.
 */
using UnityEngine;

/* 按屏幕长边与短边之比判断平板 */
public class UITabletDispCtrl {

  public static bool IsTablet() {
    return GetLongShortRatio() <= 1.6f;
  }

  public static bool IsSquareTablet() {
    return GetLongShortRatio() <= 1.4f;
  }

  private static float GetLongShortRatio() {
    return (float)Mathf.Max(Screen.width, Screen.height) / Mathf.Min(Screen.width, Screen.height);
  }
}
