/* 任务模式的进度 */
public static class MissionModeCtrl {

  public const int MissionCount = 20;

  /// <summary>
  /// Static, so it keeps its value across rounds until it is changed.
  /// </summary>
  public static int ToGoMissionNumber = 1;

  public static bool HasNextMission() {
    // True for missions 1 to 19; at 20 there is no next one.
    return ToGoMissionNumber < MissionCount;
  }

  public static void SetToNextMission() {
    ToGoMissionNumber++;
  }
}
