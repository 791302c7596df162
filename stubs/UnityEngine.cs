// Stand-in for the Unity engine: only the members that BalanceOverhaulRBO and its start call.
// An asset bundle here is a zip archive whose entries are the named assets.
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public class GameObject
    {
    }

    public class MonoBehaviour
    {
    }

    /// <summary>
    /// Only here so that the alias in BalanceOverhaulRBO.cs resolves.
    /// </summary>
    public static class Random
    {
    }

    public struct Color
    {
        readonly float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color blue => new Color(0, 0, 1, 1);
        public static Color cyan => new Color(0, 1, 1, 1);
        public static Color green => new Color(0, 1, 0, 1);
        public static Color black => new Color(0, 0, 0, 1);
        public static Color red => new Color(1, 0, 0, 1);
    }

    public class AssetBundle
    {
        readonly Dictionary<string, byte[]> assets = new Dictionary<string, byte[]>();

        /// <summary>
        /// Reads every entry of the archive; a null stream fails.
        /// </summary>
        public static AssetBundle LoadFromStream(Stream stream)
        {
            var bundle = new AssetBundle();
            using (var archive = new ZipArchive(stream, ZipArchiveMode.Read, true))
            {
                foreach (var entry in archive.Entries)
                {
                    using (var data = entry.Open())
                    {
                        var copy = new MemoryStream();
                        data.CopyTo(copy);
                        bundle.assets[entry.FullName] = copy.ToArray();
                    }
                }
            }
            return bundle;
        }

        /// <summary>
        /// The asset of that name, or null where the bundle has none.
        /// </summary>
        public byte[] LoadAsset(string name)
        {
            return assets.TryGetValue(name, out var data) ? data : null;
        }
    }
}

namespace UnityEngine.Networking
{
    internal class Placeholder
    {
    }
}
