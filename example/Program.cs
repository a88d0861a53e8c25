/*
 * Runs one scripted walkthrough of the game, from the main menu through level selection, mission
 * one and the game over screen, and turns the outcome into an exit code. It returns 0 when level 2
 * ends up unlocked and the level selection scene is active, and 1 with a FAILED line otherwise.
 * Each step prints the pressed control with Say and calls the script method that button would
 * call. It then lets Host advance with Step or Wait and prints the screen with Show. Scenes
 * supplies the scene builders, the panel and label lists that Show reads, and Drive, which moves
 * the mission's vehicles.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Plays the engine's part for a first-time player: main menu, level selection, mission one and the
/// game over screen, printing what each screen shows and the prefs that changed.
/// </summary>
public static class Program
{
    /// <summary>
    /// Only these PlayerPrefs keys are reported by Show; a pref under any other key never appears
    /// in the output.
    /// </summary>
    static readonly string[] keys = { "FirstTime", "TotalEarning", "UnlockedLevel", "Level", "GameOver", "unlock", "Vehicle1" };
    /// <summary>
    /// Holds the value each key had at the previous Show, null where the key was missing, so a pref
    /// is printed only when it first appears or changes.
    /// </summary>
    static readonly Dictionary<string, string> seen = new Dictionary<string, string>();

    public static int Main()
    {
        Host.echo = true;
        Scenes.Register();
        Host.Load("Main Menu");
        Host.Step();
        Show("first launch");

        Say("Accept the privacy policy");
        Object.FindObjectOfType<MainManager>().OnPrivacyPolicyAccept();
        Host.Wait(1.5f);
        // Scenes places the header at y 600, so the printed position shows how far it has moved
        // since the scene was built.
        Show("menu slid in, header at " + GameObject.Find("Header").transform.localPosition);

        Say("Play");
        Object.FindObjectOfType<MainManager>().OnPlay();
        Host.Step();
        Host.Wait(10f);
        Show("level selection");

        // Held in a local because the same CarChange takes four presses before the scene changes.
        CarChange select = Object.FindObjectOfType<CarChange>();
        Say("Right");
        select.RightFun();
        Host.Step();
        Show("level 2");
        Say("Next");
        select.NextBtnFun();
        Host.Wait(0.6f);
        // Scenes parks the notice at x -2000; the two readings, 0.6 and 2.6 seconds after Next,
        // show where it stands at each moment.
        Show("unlock notice at x " + select.unlockit.transform.localPosition.x);
        Host.Wait(2f);
        Show("unlock notice back at x " + select.unlockit.transform.localPosition.x);
        Say("Left");
        select.LeftFun();
        Host.Wait(10f);
        Show("level 1");
        Say("Next");
        select.NextBtnFun();
        Host.Step();
        Host.Wait(10f);
        Show("mission one");

        SceneOneManager mission = Object.FindObjectOfType<SceneOneManager>();
        // Two passes match the two vehicles that Scenes.MissionOne builds. Vehicle i starts at
        // (i*10, 1, 0) and is driven to (i*10, 1, 20), straight above its parking spot at (i*10,
        // 0.1, 20).
        for (int i = 0; i < 2; i++)
        {
            Say("Drive vehicle " + (i + 1) + " onto its parking spot");
            // Drive returns early as soon as the vehicle's controller stops allowing control, so
            // the vehicle may stop short of the point.
            Scenes.Drive(mission.vehicles[i], new Vector3(i * 10, 1, 20));
            Host.Wait(0.6f);
            Show("good job at x " + mission.goodJob.transform.localPosition.x + ", vehicle " + (i + 1) + " frozen: " + mission.vehicles[i].GetComponent<Rigidbody>().isKinematic);
            Host.Wait(1.4f);
            Show("camera follows " + RCC_Camera.instance.playerCar.name);
        }
        Host.Wait(3f);
        // The scene is checked only after a further 3 seconds; any scene other than GameOver ends
        // the run with exit code 1 before the game over screen is used.
        if (SceneManager.GetActiveScene().name != "GameOver") return Fail("the mission did not complete");
        Show("game over");

        Say("Next");
        Object.FindObjectOfType<GameOver>().Next();
        Host.Step();
        Host.Wait(10f);
        Show("level selection");
        // Both conditions must hold. For example, UnlockedLevel 2 while still in GameOver gives
        // exit code 1.
        return PlayerPrefs.GetInt("UnlockedLevel") == 2 && SceneManager.GetActiveScene().name == "Level Selection" ? 0 : Fail("level 2 is not unlocked");
    }

    static void Say(string press) => Console.WriteLine("> " + press);

    /// <summary>
    /// Returns 1 so that callers can return its result directly as Main's exit code.
    /// </summary>
    static int Fail(string why)
    {
        Console.WriteLine("FAILED: " + why);
        return 1;
    }

    /// <summary>Prints the scene, its texts, the panels shown and the prefs that changed.</summary>
    static void Show(string what)
    {
        Console.WriteLine("[" + SceneManager.GetActiveScene().name + "] " + what);
        foreach (Component label in Scenes.labels)
            if (label)
                Console.WriteLine("  " + label.name + ": \"" + (label is Text t ? t.text : ((TextMeshProUGUI)label).text) + "\"");
        // Null or destroyed panels are dropped, and of the rest only those active themselves are
        // listed, whatever their parents' state.
        List<string> shown = Scenes.panels.FindAll(p => p && p.activeSelf).ConvertAll(p => p.name);
        Console.WriteLine("  panels shown: " + (shown.Count == 0 ? "none" : string.Join(", ", shown)));
        foreach (string key in keys)
        {
            // The key is read as a string, with its int value formatted as text passed as the
            // default; a missing key gives null and is never printed.
            string value = PlayerPrefs.HasKey(key) ? PlayerPrefs.GetString(key, PlayerPrefs.GetInt(key).ToString()) : null;
            // For example, a TotalEarning that reads 500 at two Shows in a row is printed only at
            // the first of them.
            if (value != null && (!seen.TryGetValue(key, out string old) || old != value))
                Console.WriteLine("  pref " + key + " = " + value);
            // Null is stored too, so a key that is deleted and later set back to its old value is
            // printed again.
            seen[key] = value;
        }
    }
}
