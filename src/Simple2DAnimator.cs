/*
 * Sets the sprite loaded from Resources/Anim under the given name and remembers that name; it
 * swaps a single sprite.
 */
using UnityEngine;

/* 按名字在SpriteRenderer上播放帧动画 */
public class Simple2DAnimator : MonoBehaviour {

  public SpriteRenderer SR;

  public string PlayingAnimName;

  public void PlayAnimByName(string name) {
    PlayingAnimName = name;
    SR.sprite = Resources.Load<Sprite>("Anim/" + name);
  }
}
