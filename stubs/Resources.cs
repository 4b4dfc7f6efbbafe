// Stands in for the Unity engine: assets in the folder Resources beside the program.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        /// <summary>
        /// The file whose path less its last extension matches: a TextAsset from any file, an
        /// AudioClip from a WAV file; null when none matches.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            string root = Path.Combine(AppContext.BaseDirectory, "Resources");
            if (!Directory.Exists(root))
            {
                return null;
            }
            string[] files = Directory.GetFiles(root, "*", SearchOption.AllDirectories);
            Array.Sort(files, StringComparer.Ordinal);
            foreach (string file in files)
            {
                string relative = Path.GetRelativePath(root, file).Replace('\\', '/');
                string assetPath = relative.Substring(0, relative.Length - Path.GetExtension(relative).Length);
                if (assetPath != path)
                {
                    continue;
                }
                Object asset = null;
                if (typeof(T) == typeof(TextAsset))
                {
                    asset = new TextAsset(File.ReadAllBytes(file));
                }
                else if (typeof(T) == typeof(AudioClip))
                {
                    asset = AudioClip.FromWav(File.ReadAllBytes(file));
                }
                if (asset != null)
                {
                    asset.name = Path.GetFileName(assetPath);
                    return (T)asset;
                }
            }
            return null;
        }
    }
}
