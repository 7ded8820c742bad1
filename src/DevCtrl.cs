/* 开发者模式: 直接从指定的关卡或任务开始 */
[System.Serializable]
public class DevCtrl {

  /// <summary>
  /// With None, StartGame uses its normal settings; the other two modes override the arcade start
  /// or the mission number.
  /// </summary>
  public enum EDevMode { None = 0, ArcadeModeDev, MissionModeDev };

  public EDevMode DevMode;
  public int MissionNo = 1;
  public ArcadeLevelModeCtrl.EDifficulty Difficulty;
  public int ArcadeStartLevel = 1;
}
