// The host's part, in place of the engine's scene: builds the objects that the game's scene would
// hold, loads them, and plays each typed line as a tap or event the engine would deliver.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class GuardScene {

  /* fields the game fills while it runs, left empty as the scene leaves them */
  private static readonly string[] _runtimeFields = { "CurrGun", "KilledBySR", "Slot0", "Slot1", "CopyGun", "ShootTarget" };

  /* objects the scene holds hidden until the game shows them */
  private static readonly string[] _hidden = { "RatePrompt", "LanguagePanel", "ScreenInfo", "AimRedLine", "Shield", "TabletDispThings", "TabletSkillForbiddenUI" };

  private static readonly List<Component> _sceneParts = new List<Component>();

  /// <summary>
  /// Builds and loads the scene, then runs its first frames: GameMainCtrl.Start opens the main panel.
  /// </summary>
  public static void Start() {
    Host.Clear();
    _sceneParts.Clear();
    new GameObject("Main Camera", typeof(Camera));
    Type[] roots = { typeof(GameMainCtrl), typeof(GameBGMCtrl), typeof(GuardPlayerEquipment), typeof(SoundEffectOM), typeof(GuardPlayer),
      typeof(LightSector), typeof(EnemyParentCtrl), typeof(ArcadeLevelModeCtrl), typeof(GamePlayCtrl), typeof(UICanvas) };
    foreach (Type t in roots) _sceneParts.Add(new GameObject(t.Name, typeof(RectTransform)).AddComponent(t));

    Part<LightSector>().ShootAtPoint = Child(Part<LightSector>().gameObject, "ShootAtPoint").transform;
    Part<LightSector>().ShootAtPoint.localPosition = new Vector3(0f, 1f, 0f);
    Transform enemies = Part<EnemyParentCtrl>().transform;
    AddEnemy(enemies, "Enemy001_wrap", "Enemy001", new Vector3(0f, 6f, 0f));
    AddEnemy(enemies, "Enemy033_wrap_CursedHeart", "Enemy033", new Vector3(-5f, 3f, 0f));
    AddEnemy(enemies, "Boss002_wrap_WolfKing", "Boss002", new Vector3(2f, -6f, 0f));
    SnakeMovement worm = AddEnemy(enemies, "Enemy011_wrap_Worm", "Enemy011", new Vector3(5f, 5f, 0f)).gameObject.AddComponent<SnakeMovement>();
    for (int i = 0; i < 3; i++) {
      GameObject part = i == 0 ? worm.gameObject : Child(worm.transform.parent.gameObject, "WormBody" + i);
      part.transform.position = new Vector3(5f + 0.2f * i, 5f + 0.5f * i, 0f);
      SnakeBodyPart body = part.AddComponent<SnakeBodyPart>();
      body.ToFollowPoint = Child(part, "FollowPoint").transform;
      body.ToFollowPoint.localPosition = new Vector3(0f, 0.4f, 0f);
      worm.BodyParts.Add(body);
    }

    foreach (Component part in _sceneParts.ToList()) Wire(part, part.gameObject);

    UICanvas canvas = Part<UICanvas>();
    foreach (string tutorial in new[] { "Mission2SelfProtection", "Mission2Led" }) Child(canvas.TutorialCtrl.gameObject, tutorial).SetActive(false);
    Child(canvas.PanelGamePlay.TouchBtnArea, "Joystick").AddComponent<Joystick>();
    canvas.PanelGameOver.BtnMultiAward.AddComponent<Button>();
    canvas.PanelGamePlay.OnDamageEffect.Overlay.color = new Color(1f, 0f, 0f, 0f);
    canvas.PanelCredit.BGM = "Credits";
    canvas.PanelCredit.ScrollFrom = -600f;
    canvas.PanelCredit.ScrollTo = 1800f;
    foreach (UIPanel panel in canvas.GetComponentsInChildren<UIPanel>()) panel.gameObject.SetActive(false);
    foreach (GameObject o in Host.Objects.Where(o => _hidden.Contains(o.name))) o.SetActive(false);

    Host.Load();
    Host.Step(2f / 60f);
  }

  public static T Part<T>() {
    return Host.Objects.Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
  }

  private static GameObject Child(GameObject parent, string name) {
    GameObject o = new GameObject(name, typeof(RectTransform));
    o.transform.parent = parent.transform;
    return o;
  }

  private static Enemy AddEnemy(Transform parent, string wrapName, string name, Vector3 position) {
    GameObject o = Child(Child(parent.gameObject, wrapName), name);
    o.transform.position = position;
    Enemy enemy = o.AddComponent<Enemy>();
    enemy.SR = o.AddComponent<SpriteRenderer>();
    enemy.SR.sprite = Resources.Load<Sprite>("Enemy/" + name);
    o.AddComponent<Collider2D>();
    return enemy;
  }

  /// <summary>
  /// Fills each empty serialized reference of a script as the scene would: a scene part of that
  /// type, else a new child object; arrays of three (two skill buttons, slots 0 and 1), and the
  /// [Serializable] packages with their own references.
  /// </summary>
  private static void Wire(object owner, GameObject host) {
    foreach (FieldInfo f in owner.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
      if (f.GetValue(owner) != null || _runtimeFields.Contains(f.Name)) continue;
      Type t = f.FieldType;
      if (t.IsArray && Referable(t.GetElementType())) {
        Array items = Array.CreateInstance(t.GetElementType(), t.GetElementType() == typeof(SkillButton) ? 2 : 3);
        for (int i = 0; i < items.Length; i++) items.SetValue(Make(t.GetElementType(), host, f.Name + i), i);
        f.SetValue(owner, items);
      } else if (Referable(t)) {
        f.SetValue(owner, _sceneParts.FirstOrDefault(p => p.GetType() == t) ?? Make(t, host, f.Name));
      } else if (t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && !t.IsAbstract && t != typeof(string)) {
        object package = Activator.CreateInstance(t);
        Wire(package, host);
        f.SetValue(owner, package);
      }
    }
  }

  private static bool Referable(Type t) {
    return t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t) && !t.IsAbstract;
  }

  private static object Make(Type t, GameObject parent, string name) {
    GameObject o = Child(parent, name);
    if (t == typeof(GameObject)) return o;
    if (typeof(Transform).IsAssignableFrom(t)) return o.transform;
    Component c = o.AddComponent(t);
    if (c is SkillButton button) button.SlotIdx = name.EndsWith("1") ? 1 : 0;
    Wire(c, o);
    return c;
  }

  /// <summary>
  /// One typed line: "Type Method args…" calls that method on the scene's component of that type,
  /// "wait S" runs S seconds of frames, "show" prints each active object's path with its Text.
  /// </summary>
  public static void Exec(string line, TextWriter output) {
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0) return;
    if (words[0] == "wait") {
      Host.Step(float.Parse(words[1], CultureInfo.InvariantCulture));
    } else if (words[0] == "show") {
      foreach (GameObject o in Host.Objects.Where(o => o.transform.parent == null)) Show(o, "", output);
    } else {
      Call(words[0], words.Length > 1 ? words[1] : "", words.Skip(2).ToArray(), output);
    }
  }

  private static void Show(GameObject o, string path, TextWriter output) {
    if (!o.activeSelf) return;
    path += "/" + o.name;
    Text text = o.GetComponent<Text>();
    output.WriteLine(text == null ? path : path + " \"" + text.text + "\"");
    foreach (Transform child in o.transform) Show(child.gameObject, path, output);
  }

  private static void Call(string typeName, string method, string[] args, TextWriter output) {
    Component target = Host.Objects.Where(o => o.transform.parent == null).SelectMany(o => o.GetComponentsInChildren<Component>(true)).FirstOrDefault(c => c.GetType().Name == typeName);
    if (target == null) {
      output.WriteLine("no " + typeName + " in the scene");
      return;
    }
    foreach (MethodInfo m in target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(m => m.Name == method)) {
      ParameterInfo[] ps = m.GetParameters();
      if (ps.Length < args.Length || ps.Skip(args.Length).Any(p => !p.IsOptional)) continue;
      object[] values = ps.Select((p, i) => i < args.Length ? Convert(args[i], p.ParameterType) : p.DefaultValue).ToArray();
      if (values.Take(args.Length).Contains(null)) continue;
      object result = m.Invoke(target, values);
      if (m.ReturnType != typeof(void)) output.WriteLine(result);
      return;
    }
    output.WriteLine("no " + typeName + "." + method + " takes " + string.Join(" ", args));
  }

  /* an argument naming a scene object gives its component of the parameter's type */
  private static object Convert(string arg, Type t) {
    try {
      if (t.IsEnum) return Enum.Parse(t, arg);
      if (typeof(Component).IsAssignableFrom(t)) return Host.Objects.FirstOrDefault(o => o.name == arg)?.GetComponent(t);
      return System.Convert.ChangeType(arg, t, CultureInfo.InvariantCulture);
    } catch (FormatException) {
      return null;
    }
  }
}
