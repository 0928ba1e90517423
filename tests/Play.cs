using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static: one test at a time, each with a fresh scene and fresh PlayerPrefs.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the game as the start does: its scenes, its commands, its frames.</summary>
public abstract class Play : IDisposable
{
    protected Play() => PlayerPrefs.File = Path.Combine(Path.GetTempPath(), "cartas-" + Guid.NewGuid() + ".txt");

    public void Dispose() => File.Delete(PlayerPrefs.File);

    protected static void Game()
    {
        Program.Open(1);
        Program.Frames(1);
    }

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands)
            Program.Command(command);
    }

    protected static T Get<T>(string name) where T : class => GameObject.Find(name)?.GetComponent<T>();

    protected static string Sprite(string name) => Get<Image>(name).sprite.name;

    protected static string Slot(int i) => "CartastransparentesJuego" + i;

    /// <summary>Starts a round and puts these cards (Cartas sprite names) in the hand.</summary>
    protected static void Hand(params string[] cards)
    {
        Game();
        Do("tap startImage");
        for (int i = 0; i < cards.Length; i++)
            Get<Image>(Slot(i + 1)).sprite = Resources.Load<Sprite>("Cartas/" + cards[i]);
        Program.Frames(1);
    }

    protected static void PlayFirstThree() => Do("tap " + Slot(1), "tap " + Slot(2), "tap " + Slot(3));

    /// <summary>Whether a clone of the named sound or particles is playing.</summary>
    protected static bool Played(string name) => Engine.Objects.Any(g => g.name.StartsWith(name + "(Clone)")
        && (g.GetComponent<AudioSource>()?.isPlaying == true || g.GetComponent<ParticleSystem>()?.isPlaying == true));
}
