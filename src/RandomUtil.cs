/// <summary>
/// Uses Unity's integer Random.Range, whose upper bound is exclusive, so count 3 yields 0, 1 or 2.
/// </summary>
public class RandomUtil {

  /* 0到count-1之间的随机下标 */
  public static int RandomIdx(int count) {
    return UnityEngine.Random.Range(0, count);
  }
}
