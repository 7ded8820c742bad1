/*
 * Runs a skill's states on Unity Invoke timers. Use enters Running for Duration seconds,
 * EndRunning runs the end hook and enters CoolDown, and EndCoolDown returns the skill to Ready.
 */
using UnityEngine;

/* 技能: Ready -> 持续Duration秒的Running -> 冷却 -> Ready */
public class Skill : MonoBehaviour {

  [System.Serializable]
  public enum EState { Ready = 0, Running, CoolDown };

  public EState State;
  public float Duration = 5f;
  public float CD = 20f;

  public void Use() {
    // Calls made while Running or in CoolDown are ignored.
    if (State != EState.Ready) {
      return;
    }
    State = EState.Running;
    OnSkillStart();
    Invoke("EndRunning", Duration);
  }

  protected virtual void OnSkillStart() {
  }

  protected virtual void OnSkillEnd() {
  }

  /* 冷却时间按玩家的技能冷却降低百分比缩短 */
  protected void EndRunning() {
    OnSkillEnd();
    State = EState.CoolDown;
    // For example, CD 20 with a 0.1 cut waits 18 seconds.
    Invoke("EndCoolDown", CD * (1f - GamePlayCtrl.Instance.Player.GetSkillCDReducePercent()));
  }

  protected void EndCoolDown() {
    State = EState.Ready;
  }
}
