using System;
using System.IO;
using DeltaDNA;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Galaga;
using Pelsara.Galaga.UI;
using Pelsara.Implementation.InAppPurchases;
using UnityEngine;

namespace Tests.Shop
{
    /// <summary>The shop's services, the screens shown, a run played to its end and the analytics uploaded.</summary>
    internal static class ShopScene
    {
        public static InAppPurchaseController InApp { get { return ServiceLocator.Instance.GetService<InAppPurchaseController>(); } }
        public static UIManager UIManager { get { return ServiceLocator.Instance.GetService<UIManager>(); } }

        /// <summary>A save whose install date lies the hours in the past.</summary>
        public static string InstalledHoursAgo(double hours, string more = "")
        {
            return "{ \"installDate\": " + DateTime.Now.AddHours(-hours).Ticks + more + " }";
        }

        public static bool IsShown(string screenName)
        {
            return UIManager.GetScreenByName(screenName).gameObject.activeInHierarchy;
        }

        /// <summary>Play, a touch past the stage intro, the field commands given, then hits until the last ship is lost and GameOver shows.</summary>
        public static void PlayUntilGameOver(params string[] fieldCommands)
        {
            TestScene.StartRun();
            foreach (string command in fieldCommands)
            {
                Tests.Run.RunScene.Field(command);
            }
            for (int i = 0; i < 10 && !IsShown("GameOver"); i++)
            {
                GameStart.RunFieldCommand(new[] { "hit" });
                Engine.Run(3f);
            }
        }

        /// <summary>The events uploaded so far (queued ones are uploaded first), one JSON line each.</summary>
        public static string[] UploadedEvents()
        {
            DDNA.Instance.Upload();
            string file = Path.Combine(Application.persistentDataPath, "analytics.jsonl");
            return File.Exists(file) ? File.ReadAllLines(file) : new string[0];
        }
    }
}
