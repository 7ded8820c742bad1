/*
 * Keeps the star total in PlayerPrefs, where a missing key reads as 0.
 */
using UnityEngine;

public class GameGlobalData {

  /* 玩家拥有的星星, 存储在PlayerPrefs中 */
  public static int StarAmount {
    get { return PlayerPrefs.GetInt("StarAmount", 0); }
    set { PlayerPrefs.SetInt("StarAmount", value); }
  }
}
