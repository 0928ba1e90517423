// Plain stand-in for the Unity engine: assets read from the Resources folder beside the program,
// sound and particle components (state only: nothing is heard or drawn), camera and canvas.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public static class Resources
    {
        static readonly string root = Path.Combine(AppContext.BaseDirectory, "Resources");
        static readonly string[] sounds = { ".wav", ".ogg", ".mp3" };
        static readonly Dictionary<(string, Type), Object> loaded = new Dictionary<(string, Type), Object>();

        /// <summary>The asset at path (no extension); the same path always gives the same object.</summary>
        public static T Load<T>(string path) where T : Object, new() =>
            Files<T>(Path.GetDirectoryName(path)).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == Path.GetFileName(path)) is string f ? Asset<T>(f) : null;

        public static T[] LoadAll<T>(string path) where T : Object, new() => Files<T>(path).Select(Asset<T>).ToArray();

        // An AudioClip is made of each sound file and a Sprite of each other file.
        static IEnumerable<string> Files<T>(string folder)
        {
            string dir = Path.Combine(root, folder);
            return Directory.Exists(dir)
                ? Directory.GetFiles(dir).Where(f => sounds.Contains(Path.GetExtension(f)) == (typeof(T) == typeof(AudioClip))).OrderBy(f => f, StringComparer.Ordinal)
                : Enumerable.Empty<string>();
        }

        static T Asset<T>(string file) where T : Object, new()
        {
            if (!loaded.TryGetValue((file, typeof(T)), out Object asset))
                loaded[(file, typeof(T))] = asset = new T { name = Path.GetFileNameWithoutExtension(file) };
            return (T)asset;
        }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public float time;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Pause() => isPlaying = false;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
    }

    public class Renderer : Component
    {
        public string sortingLayerName = "Default";
    }

    public class Camera : Component
    {
    }

    public class Canvas : Component
    {
    }

    public class AsyncOperation
    {
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }
}
