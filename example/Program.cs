// The start: "--screen WxH --dpi N" set the device screen; then each line of standard input is a
// tap or event (see GuardScene.Exec).
using System;
using System.Globalization;
using UnityEngine;

public static class Program {

  public static void Main(string[] args) {
    for (int i = 0; i + 1 < args.Length; i += 2) {
      if (args[i] == "--screen") {
        string[] size = args[i + 1].Split('x');
        Screen.width = int.Parse(size[0]);
        Screen.height = int.Parse(size[1]);
      } else if (args[i] == "--dpi") {
        Screen.dpi = float.Parse(args[i + 1], CultureInfo.InvariantCulture);
      }
    }

    GuardScene.Start();
    string line;
    while ((line = Console.ReadLine()) != null) {
      try {
        GuardScene.Exec(line, Console.Out);
      } catch (Exception e) {
        Console.WriteLine("ERROR: " + (e.InnerException ?? e).Message);
      }
    }
  }
}
