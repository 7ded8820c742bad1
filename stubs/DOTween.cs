// Stand-in for DOTween (DG.Tweening), which can't be had here: the tweens the game's scripts start.
// Each one moves its value every frame of the engine's loop and completes at the end of its duration.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening {

  public delegate void TweenCallback();

  public enum Ease { Linear }

  public class Tweener {
    private readonly float _duration;
    private readonly Action<float> _apply;
    private float _elapsed;
    private bool _killed;
    private TweenCallback _onComplete;

    internal Tweener(float duration, Action<float> apply) {
      _duration = duration;
      _apply = apply;
      Host.Updaters.Add(Step);
    }

    /* Linear is the only ease the game asks for, and the one applied */
    public Tweener SetEase(Ease ease) { return this; }

    public Tweener OnComplete(TweenCallback action) { _onComplete = action; return this; }

    public void Kill(bool complete = false) {
      if (_killed) return;
      _killed = true;
      if (complete) Complete();
    }

    private bool Step() {
      if (_killed) return false;
      _elapsed += Time.deltaTime;
      if (_elapsed < _duration) {
        _apply(_elapsed / _duration);
        return true;
      }
      _killed = true;
      Complete();
      return false;
    }

    private void Complete() {
      _apply(1f);
      _onComplete?.Invoke();
    }
  }

  public static class DOTweenModuleUI {
    public static Tweener DOFade(this Image target, float endValue, float duration) {
      float from = target.color.a;
      return new Tweener(duration, t => target.color = new Color(target.color.r, target.color.g, target.color.b, from + (endValue - from) * t));
    }

    public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration, bool snapping = false) {
      float from = target.anchoredPosition.y;
      return new Tweener(duration, t => target.anchoredPosition = new Vector2(target.anchoredPosition.x, from + (endValue - from) * t));
    }
  }

  public static class ShortcutExtensions {
    /* shakes the camera within strength, fading out, then puts it back */
    public static Tweener DOShakePosition(this Camera target, float duration, float strength = 3f, int vibrato = 10, float randomness = 90f, bool fadeOut = true) {
      Vector3 origin = target.transform.localPosition;
      return new Tweener(duration, t => target.transform.localPosition = t >= 1f ? origin
          : origin + new Vector3(UnityEngine.Random.Range(-strength, strength), UnityEngine.Random.Range(-strength, strength), 0f) * (fadeOut ? 1f - t : 1f));
    }
  }

  public static class DOVirtual {
    public static Tweener DelayedCall(float delay, TweenCallback callback) {
      return new Tweener(delay, t => { }).OnComplete(callback);
    }
  }
}
