// Stand-in for Unity's UI package (UnityEngine.UI) and UnityEngine.Events: only what the game's
// scripts call.
using System.Collections.Generic;

namespace UnityEngine.Events {

  public delegate void UnityAction();

  public class UnityEvent {
    private readonly List<UnityAction> _listeners = new List<UnityAction>();
    public void AddListener(UnityAction call) { _listeners.Add(call); }
    public void Invoke() { foreach (UnityAction a in _listeners.ToArray()) a(); }
  }
}

namespace UnityEngine.UI {

  public class Text : MonoBehaviour {
    public string text = "";
  }

  public class Image : MonoBehaviour {
    public Color color = new Color(1f, 1f, 1f, 1f);
    public Sprite sprite;
  }

  public class Button : MonoBehaviour {
    public Events.UnityEvent onClick = new Events.UnityEvent();
  }
}
