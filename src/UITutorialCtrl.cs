/*
 * Shows a tutorial child by name after a DOTween delay; CloseAll hides every direct child.
 */
using UnityEngine;
using DG.Tweening;

/* 新手引导, 每个引导是一个同名的子物体 */
public class UITutorialCtrl : MonoBehaviour {

  public void ShowTutorial(string name, float delay) {
    // Find runs only when the delay ends, so a missing name throws at that point.
    DOVirtual.DelayedCall(delay, () => transform.Find(name).gameObject.SetActive(true));
  }

  public void CloseAll() {
    foreach (Transform tutorial in transform) {
      tutorial.gameObject.SetActive(false);
    }
  }
}
