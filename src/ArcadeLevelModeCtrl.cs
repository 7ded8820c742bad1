/*
 * Holds the arcade run's settings and progress. GamePlayCtrl.StartGame writes difficulty, level
 * number and other fields here at each arcade start and resets the star count to zero.
 */
using UnityEngine;

/* 街机模式: 难度, 角色, 当前关卡和本局得到的星星 */
public class ArcadeLevelModeCtrl : MonoBehaviour {

  public enum EDifficulty { Normal = 0, Hard };

  public enum ECharactor { Hunk = 0, Thug };

  public EDifficulty Difficulty;
  public ECharactor Charactor;
  public int LevelNumber = 1;
  public int StarGotInRuntime;
  public bool IsTutorial;

  public ArcadeLevelCtrl CurrentLevelCtrl;
}
