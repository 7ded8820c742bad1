/*
 * The base panel: OpenPanel and ClosePanel toggle the object, and each activation calls
 * RefreshPanel through OnEnable, which subclasses override.
 */
using UnityEngine;

/* 所有面板的基类: 每次显示时刷新 */
public class UIPanel : MonoBehaviour {

  protected virtual void OnEnable() {
    RefreshPanel();
  }

  protected virtual void OnDisable() {
  }

  public virtual void OpenPanel() {
    gameObject.SetActive(true);
  }

  public virtual void ClosePanel() {
    gameObject.SetActive(false);
  }

  public virtual void RefreshPanel() {
  }
}
