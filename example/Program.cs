/*
 * Main gives saved data a new temp folder, builds the scene and steps 350 frames of 0.02 seconds.
 * It prints the lead scout every 50 frames, each time the tutorial panel turns on, each completed
 * tutorial, and each change of the saved rank. Its exit code comes from SwipingTest's recorded
 * outcome.
 */
using System;
using System.IO;
using System.Threading;
using UnityEngine;

/// <summary>
/// The start: does the player's part. It builds the scene, runs seven seconds of frames in real time (the
/// tutorial's display timer counts real time) and prints what happens. Exits 1 when SwipingTest did not pass.
/// </summary>
public static class Program
{
    public static int Main()
    {
        // A new folder for each run means no earlier save counts as this run's rank.
        Application.persistentDataPath = Directory.CreateTempSubdirectory("scouts-run-").FullName;
        Console.WriteLine("Saved data in " + Application.persistentDataPath);
        GameScene.Build();
        Troop troop = GameManager.Instance.troop;
        Tutorial.Instance.OnTutorialComplete += (sender, definition, trigger) =>
            Console.WriteLine("{0:F2}s tutorial completed: {1}", Time.time, definition.tutorialClass);

        bool panelShown = false;
        string savedRank = null;
        for (int frame = 0; frame < 350; frame++)
        {
            if (frame % 50 == 0)
                Console.WriteLine("{0:F2}s lead scout: {1} at {2}", Time.time, troop.GetScoutByOrder(0).name, troop.GetScoutByOrder(0).transform.position);
            Engine.Frame(0.02f);
            Thread.Sleep(20);

            if (Tutorial.Instance.panel.activeSelf && !panelShown)
                Console.WriteLine("{0:F2}s tutorial started: panel shown, run speed {1}", Time.time, GameManager.Instance.GetSpeed());
            // This frame's panel state is remembered, so only an off-to-on change prints.
            panelShown = Tutorial.Instance.panel.activeSelf;
            string saved = PersistentData.SavedDataExists(RankManager.Instance) ? PersistentData.Deserialize<int>(RankManager.Instance).ToString() : null;
            if (saved != savedRank)
                Console.WriteLine("{0:F2}s rank saved: {1}", Time.time, saved);
            savedRank = saved;
        }

        GameObject swipingTest = UnityEngine.Object.FindObjectOfType<SwipingTest>().gameObject;
        bool passed;
        // When SwipingTest has no entry, passed stays false and Main returns 1.
        IntegrationTest.Outcomes.TryGetValue(swipingTest, out passed);
        Console.WriteLine("SwipingTest " + (passed ? "passed" : "did not pass"));
        return passed ? 0 : 1;
    }
}
