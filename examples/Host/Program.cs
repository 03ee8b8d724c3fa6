// The start: loads the first scene and plays the main flow as a user would, printing each scene as it loads, what
// the game logs, and the day-complete screen's labels.
using System;
using System.Linq;
using UnityEngine;

namespace TaxiHost
{
    public static class Program
    {
        public static void Main()
        {
            Host.Reset();
            Scenes.Register();
            Host.Echo = true;
            PlayMainFlow();
            Console.WriteLine("== day-complete screen:");
            foreach (string label in Host.Drawn.Where(d => d.kind == "Label").Select(d => d.text)) Console.WriteLine("   " + label.Replace("\n", " "));
            Console.WriteLine(Host.Errors.Count == 0 ? "== no errors" : "== " + Host.Errors.Count + " errors");
        }

        /// From the first scene to the day-complete screen: Play, Continue in the garage, the first save slot, then
        /// one passenger picked up and dropped off.
        public static void PlayMainFlow()
        {
            Host.LoadScene("Splash");
            Host.Run(4);
            Scenes.Tap("playBtn");
            Host.Run(2);
            Scenes.Tap("continueBtn");
            Host.Run(3);
            Scenes.TapButton("NEW \nSLOT");
            Host.Run(2);
            Host.Click(Screen.width / 2, Screen.height / 2);
            Host.Run(1);
            Host.Trigger(GameObject.Find("front"), GameObject.Find("checkfront1"));
            Host.Trigger(GameObject.Find("back"), GameObject.Find("checkback1"));
            Host.Run(5);
            Host.Trigger(GameObject.Find("front"), GameObject.Find("checkfrontfinal"));
            Host.Trigger(GameObject.Find("back"), GameObject.Find("checkbackfinal"));
            Host.Run(5);
        }
    }
}
