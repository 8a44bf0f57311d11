using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as a device does: a fresh program, offline and a development build unless asked,
/// its own save folder (with an earlier save laid there when given) and the example's scenes (setUp
/// may change the menu as the editor holds it before it starts), then takes the example's typed lines.
/// </summary>
static class Device
{
    public static void Start(string prefs = null, bool online = false, System.Action setUp = null, bool release = false)
    {
        PlayerLoop.Reset();
        Debug.isDebugBuild = !release;
        Application.internetReachability = online ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
        GameMenager.zorluk = 1;
        ReklamMenagerLevel.oyunBitti = false;
        ReklamStart.FullScrean_int = 0;
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        if (prefs != null) File.WriteAllText(PlayerPrefs.FilePath, prefs);
        Host.Start(setUp);
    }

    /// <summary>From the menu into the saved level, as How to play's Play button does.</summary>
    public static GameMenager Level(string prefs = null, System.Action setUp = null, bool release = false)
    {
        Start(prefs, setUp: setUp, release: release);
        Do("click HowToPlay Playgame", "wait 0.2");
        return Find("GameMenager").GetComponent<GameMenager>();
    }

    public static void Do(params string[] lines)
    {
        foreach (var line in lines) Host.Do(line);
    }

    /// <summary>What the game prints meanwhile.</summary>
    public static string Output(System.Action run)
    {
        var output = new StringWriter();
        var console = System.Console.Out;
        System.Console.SetOut(output);
        try
        {
            run();
        }
        finally
        {
            System.Console.SetOut(console);
        }
        return output.ToString();
    }

    public static GameObject Find(string name) => Host.Find(name);

    public static kat_deneme Ben(GameMenager manager, int i) =>
        manager.kat_ekleme_noktasi[i].transform.GetChild(0).GetComponent<kat_deneme>();

    public static dusman_kat_deneme Dusman(GameMenager manager, int i) =>
        manager.dusman_kat_ekleme_noktasi[i].transform.GetChild(0).GetComponent<dusman_kat_deneme>();

    public static string Text(string name) => Text(Find(name));

    public static string Text(GameObject go) => go.GetComponent<TMP_Text>().text;

    /// <summary>The floors standing on the spawn points, each as floor+weapon prefab names.</summary>
    public static string Tower(GameObject[] points) => string.Join(",", points
        .Where(p => p != null && p.transform.childCount > 0)
        .Select(p => p.transform.GetChild(0))
        .Select(kat => kat.name + (kat.GetChild(0).childCount > 0 ? "+" + kat.GetChild(0).GetChild(0).name : ""))
        .Select(name => name.Replace("(Clone)", "")));
}
