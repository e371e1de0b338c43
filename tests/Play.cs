// Runs the game as a player does: the example's own scenes, driven by its commands.
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play
{
    protected Play()
    {
        PlayerPrefs.DeleteAll();
        Random.InitState(7);
    }

    protected static string Do(params string[] commands) => string.Concat(commands.Select(Host.Command));

    protected static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
}
