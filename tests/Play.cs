using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test plays a scene freshly built by the example's scene builder, as example/ does.</summary>
public abstract class Play
{
    protected readonly StringWriter log = new StringWriter();
    protected Player player;

    protected void Start(int scene, bool android = false)
    {
        PlayerPrefs.DeleteAll();
        Console.SetOut(log);
        player = new Player(scene, android, log);
    }

    protected void Do(params string[] lines)
    {
        foreach (string line in lines) player.Do(line);
    }

    protected string Status { get { return player.Status(); } }
    protected Scene S { get { return player.scene; } }

    protected static bool Facing(GameObject who, GameObject target)
    {
        return who.transform.forward.Equals((target.transform.position - who.transform.position).normalized);
    }
}
