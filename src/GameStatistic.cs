/*
 * Counts gameplay statistics in PlayerPrefs under "Stat_" followed by the item's enum name.
 * SaveAddition and GetStatNumber work on storage at once. An instance's cache collects additions
 * during a round, and SaveCaches adds each sum to storage and then empties the cache.
 */
using System.Collections.Generic;
using UnityEngine;

/* 统计数据, 存储在PlayerPrefs中; 单局数据先放在缓存里, SaveCaches时加到存储的数字上 */
public class GameStatistic {

  /// <summary>
  /// Keys are built from member names, not numbers, so reordering members keeps the stored counts
  /// while renaming one loses its count.
  /// </summary>
  public enum EItem {
    GameAppOpenCnt = 0, PlayTimes, PlayTimeSecSum, DeadCnt, InjuredCnt, InjuredFromBehindCnt,
    DefenseAvoidInjuryCnt, AllLightOn, GotMoneyOver2000Cnt, GotMoneyOver3000Cnt, GotMoneyOver5000Cnt,

    /* 每关的死亡次数, 第1关到第17关(最终Boss)连续排列 */
    GamePlayArcadeRegLv1DieCnt, GamePlayArcadeRegLv2DieCnt, GamePlayArcadeRegLv3DieCnt, GamePlayArcadeRegLv4DieCnt,
    GamePlayArcadeRegLv5DieCnt, GamePlayArcadeRegLv6DieCnt, GamePlayArcadeRegLv7DieCnt, GamePlayArcadeRegLv8DieCnt,
    GamePlayArcadeRegLv9DieCnt, GamePlayArcadeRegLv10DieCnt, GamePlayArcadeRegLv11DieCnt, GamePlayArcadeRegLv12DieCnt,
    GamePlayArcadeRegLv13DieCnt, GamePlayArcadeRegLv14DieCnt, GamePlayArcadeRegLv15DieCnt, GamePlayArcadeRegLv16DieCnt,
    GamePlayArcadeRegLv17DieCnt,

    GamePlayArcadeHardLv1DieCnt, GamePlayArcadeHardLv2DieCnt, GamePlayArcadeHardLv3DieCnt, GamePlayArcadeHardLv4DieCnt,
    GamePlayArcadeHardLv5DieCnt, GamePlayArcadeHardLv6DieCnt, GamePlayArcadeHardLv7DieCnt, GamePlayArcadeHardLv8DieCnt,
    GamePlayArcadeHardLv9DieCnt, GamePlayArcadeHardLv10DieCnt, GamePlayArcadeHardLv11DieCnt, GamePlayArcadeHardLv12DieCnt,
    GamePlayArcadeHardLv13DieCnt, GamePlayArcadeHardLv14DieCnt, GamePlayArcadeHardLv15DieCnt, GamePlayArcadeHardLv16DieCnt,
    GamePlayArcadeHardLv17DieCnt,
  };

  protected Dictionary<EItem, int> _cache = new Dictionary<EItem, int>();

  public static void SaveAddition(EItem item, int addition) {
    // This is a read-modify-write: a stored 4 with addition 1 becomes 5.
    PlayerPrefs.SetInt("Stat_" + item, GetStatNumber(item) + addition);
  }

  public static int GetStatNumber(EItem item) {
    return PlayerPrefs.GetInt("Stat_" + item, 0);
  }

  public void AddToCache(EItem item, int addition) {
    int cached;
    // TryGetValue leaves cached at 0 for a new key, so the first addition starts from zero.
    _cache.TryGetValue(item, out cached);
    _cache[item] = cached + addition;
  }

  public void SaveCaches() {
    foreach (KeyValuePair<EItem, int> pair in _cache) {
      SaveAddition(pair.Key, pair.Value);
    }
    // Clearing after saving stops a second SaveCaches call from adding the same sums again.
    _cache.Clear();
  }
}
