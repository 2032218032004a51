using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// A phone running the game from the host's start, driven by the host's typed commands, with its
/// own saved data file and language.
/// </summary>
public sealed class Phone
{
    private static readonly FieldInfo[] ConfigFields = typeof(Config).GetFields(BindingFlags.Public | BindingFlags.Static);
    private static readonly object[] ConfigStart = ConfigFields.Select(f => Copy(f.GetValue(null))).ToArray();
    private readonly StringWriter _out = new StringWriter();

    public Phone(string lang = "en_US.UTF-8")
    {
        string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
        Environment.SetEnvironmentVariable("LANG", lang);
        Console.SetOut(_out);
        Restart();
    }

    /// <summary>
    /// The app starts again with the same saved data: the static state is new.
    /// </summary>
    public void Restart()
    {
        var banners = typeof(GoogleMobileAds.Common.BannerClient).GetField("_showing", BindingFlags.NonPublic | BindingFlags.Static);
        ((System.Collections.IList)banners.GetValue(null)).Clear();
        for (int i = 0; i < ConfigFields.Length; i++)
        {
            ConfigFields[i].SetValue(null, Copy(ConfigStart[i]));
        }
        LostPolygon.AndroidBluetoothMultiplayer.AndroidBluetoothMultiplayer.Stop();
        Host.Program.Start();
        _out.GetStringBuilder().Clear();
    }

    private static object Copy(object value)
    {
        return value is Array array ? array.Clone() : value;
    }

    /// <summary>
    /// Runs the commands, one a line, and returns what they printed.
    /// </summary>
    public string Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            _out.Write(Host.Program.Command(command));
        }
        string printed = _out.ToString();
        _out.GetStringBuilder().Clear();
        return printed;
    }

    /// <summary>
    /// From the title to the course's race (One or VR), to the end of the race scene's first frame.
    /// </summary>
    public void Race(int course = 1, string mode = "SelectOne")
    {
        Do("tap TopHooks.SelectMenu 1", "wait 1", "tap CourseHooks.SelectCourse " + course, "tap GameModeHooks." + mode, "wait 0.04");
    }

    /// <summary>
    /// From the title through the Bluetooth menu of the course to the two-player race scene, as
    /// the host (SelectHost) or a client (SelectJoinHost).
    /// </summary>
    public string TwoPlayer(int course, string mode)
    {
        return Do("tap TopHooks.SelectMenu 1", "wait 1", "tap CourseHooks.SelectCourse " + course, "tap GameModeHooks.SelectMultiPeer", "wait 0.1", "tap MultiPeerMenuHooks." + mode, "wait 0.04");
    }

    public string Screen()
    {
        return Do("screen");
    }

    /// <summary>
    /// The body (Carobj1) of the train with that tag.
    /// </summary>
    public static Transform Body(string tag)
    {
        return GameObject.FindWithTag(tag).transform.FindChild("Carobj1");
    }

    /// <summary>
    /// The speed as the game reads it from the body's velocity along the line.
    /// </summary>
    public static float Speed(string tag)
    {
        return Mathf.Round(Body(tag).GetComponent<Rigidbody>().velocity.z / 3 * 8);
    }

    /// <summary>
    /// Runs the game until the train with that tag is past z.
    /// </summary>
    public void DriveTo(string tag, float z)
    {
        RunUntil(() => Body(tag).position.z >= z);
    }

    /// <summary>
    /// Runs the game until done, 40 seconds at most.
    /// </summary>
    public void RunUntil(Func<bool> done)
    {
        for (int i = 0; i < 400 && !done(); i++)
        {
            Do("wait 0.1");
        }
    }
}
