using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine, the singletons and PlayerPrefs are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the example's scene afresh, with its own PlayerPrefs file and default device.
/// </summary>
public abstract class SceneTest {

  protected SceneTest() {
    PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "guard-" + Guid.NewGuid() + ".json");
    ADUtil.Instance = new ADUtil();
    ADUtil.UsingAD = true;
    ADUtil.NoAdsPurchased = false;
    MissionModeCtrl.ToGoMissionNumber = 1;
    Screen.width = 1920;
    Screen.height = 1080;
    Application.platform = RuntimePlatform.LinuxPlayer;
    GuardScene.Start();
  }

  protected static T Part<T>() { return GuardScene.Part<T>(); }

  protected static UICanvas Canvas => UICanvas.Instance;

  protected static GuardPlayer Player => GamePlayCtrl.Instance.Player;

  /* typed lines, as the start reads them; returns what they printed */
  protected static string Run(params string[] lines) {
    StringWriter output = new StringWriter();
    foreach (string line in lines) GuardScene.Exec(line, output);
    return output.ToString();
  }

  protected static Enemy EnemyNamed(string name) {
    return Host.Objects.Find(o => o.name == name).GetComponent<Enemy>();
  }
}
