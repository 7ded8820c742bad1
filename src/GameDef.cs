/// <summary>
/// Holds the play mode enum that GamePlayCtrl and UICanvas share.
/// </summary>
public class GameDef {

  public enum EGamePlayMode { Arcade = 0, Mission };
}
