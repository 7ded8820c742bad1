/*
 * Sets the overlay to red at 0.6 alpha, and DOTween then fades it to zero over 0.5 seconds.
 */
using UnityEngine;
using DG.Tweening;

/* 受伤时红色遮罩闪一下 */
public class UIOnDamageEffect : MonoBehaviour {

  public UnityEngine.UI.Image Overlay;

  public void DispOnDamage() {
    Overlay.color = new Color(1f, 0f, 0f, 0.6f);
    Overlay.DOFade(0f, 0.5f);
  }
}
