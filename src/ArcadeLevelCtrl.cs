using UnityEngine;

/* 一个关卡, 由若干波敌人组成 */
public class ArcadeLevelCtrl : MonoBehaviour {

  public GameObject[] Waves;

  /* 当前波次, 从0开始 */
  public int CurrentIdx;
}
