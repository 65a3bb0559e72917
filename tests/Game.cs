// Drives the scenes as example/ builds them, each test starting like a fresh run of the example.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
    public static readonly StringWriter Out = new StringWriter();
    public static readonly int Port;

    static Game()
    {
        Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        Port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        Environment.SetEnvironmentVariable("HTTP_PROXY", $"http://127.0.0.1:{Port}");
        Console.SetOut(Out);
        Scenes.Register();
    }

    /// <summary>Loads the menu, then the scene; nothing kept from an earlier test, Random seeded again.</summary>
    public static void Start(int scene)
    {
        Host.quit = Host.fire1 = false;
        Load(0); // leaves the last test's scene before it runs another frame
        UnityEngine.Object.Destroy(SoundManager.instance.gameObject);
        Host.Frame();
        Out.GetStringBuilder().Clear();
        Time.timeScale = 1;
        Application.targetFrameRate = -1;
        Application.platform = RuntimePlatform.LinuxPlayer;
        AudioListener.volume = 1;
        helper.locked = Moving.boostable = Moving.boosthelper = false;
        typeof(UnityEngine.Random).GetField("generator", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new System.Random(0));
        Load(0);
        if (scene > 0) Load(scene);
    }

    public static void Load(int scene)
    {
        Application.LoadLevel(scene);
        Host.Frame();
    }

    public static string Run(string script)
    {
        Out.GetStringBuilder().Clear();
        Program.Run(new StringReader(script.Replace(';', '\n')), Out);
        return Out.ToString();
    }

    public static T Get<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();
    public static Vector3 At(string name) => GameObject.Find(name).transform.position;

    /// <summary>The screen point, "x y", where the named object's position shows.</summary>
    public static string ScreenOf(string name)
    {
        var camera = Camera.main;
        float unit = 2 * camera.orthographicSize / Screen.height;
        Vector3 p = At(name), c = camera.transform.position;
        return $"{(p.x - c.x) / unit + Screen.width / 2f:0} {(p.y - c.y) / unit + Screen.height / 2f:0}";
    }

    /// <summary>Runs frames until the condition holds, at most limit.</summary>
    public static void Until(Func<bool> condition, int limit = 2000)
    {
        for (int i = 0; i < limit && !condition(); i++) Host.Frame();
        Assert.True(condition());
    }
}
