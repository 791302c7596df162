// Stand-in for the BepInEx mod loader: the plugin attribute, the plugin base class and its config
// file, BepInEx/config/<GUID>.cfg under the working directory, written back with every bound entry.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using BepInEx.Configuration;
using UnityEngine;

namespace BepInEx
{
    [AttributeUsage(AttributeTargets.Class)]
    public class BepInPlugin : Attribute
    {
        /// <summary>
        /// Version is a plain string in this stub, whereas BepInEx's attribute parses it into a
        /// System.Version.
        /// </summary>
        public BepInPlugin(string GUID, string Name, string Version)
        {
            this.GUID = GUID;
            this.Name = Name;
            this.Version = Version;
        }

        public string GUID { get; }
        public string Name { get; }
        public string Version { get; }
    }

    public abstract class BaseUnityPlugin : MonoBehaviour
    {
        protected BaseUnityPlugin()
        {
            var plugin = (BepInPlugin)Attribute.GetCustomAttribute(GetType(), typeof(BepInPlugin));
            // The path is relative to the working directory here, whereas BepInEx builds it under
            // its own Paths.ConfigPath folder.
            Config = new ConfigFile(Path.Combine("BepInEx", "config", plugin.GUID + ".cfg"));
        }

        public ConfigFile Config { get; }
    }
}

namespace BepInEx.Configuration
{
    public class ConfigFile
    {
        readonly string path;
        readonly Dictionary<string, string> fileValues = new Dictionary<string, string>();
        readonly List<(string section, string key, string description, string value)> bound = new List<(string, string, string, string)>();

        public ConfigFile(string path)
        {
            this.path = path;
            if (!File.Exists(path))
                return;
            string section = "";
            foreach (var line in File.ReadAllLines(path))
            {
                string text = line.Trim();
                int equals = text.IndexOf('=');
                if (text.StartsWith("[") && text.EndsWith("]"))
                    section = text.Substring(1, text.Length - 2);
                else if (!text.StartsWith("#") && equals > 0)
                    fileValues[section + "." + text.Substring(0, equals).Trim()] = text.Substring(equals + 1).Trim();
            }
        }

        /// <summary>
        /// The file's value for the key, or the default where the file has none or one that does not
        /// parse; the file is then written again with every entry bound so far.
        /// </summary>
        public ConfigEntry<T> Bind<T>(string section, string key, T defaultValue, string description)
        {
            var converter = TypeDescriptor.GetConverter(typeof(T));
            T value = defaultValue;
            if (fileValues.TryGetValue(section + "." + key, out var text))
            {
                try
                {
                    value = (T)converter.ConvertFromInvariantString(text);
                }
                catch (Exception)
                {
                }
            }
            // Binding the same section and key twice appends a second entry here, whereas BepInEx
            // returns the entry it already holds for that key.
            bound.Add((section, key, description, converter.ConvertToInvariantString(value)));
            Save();
            return new ConfigEntry<T>(value);
        }

        void Save()
        {
            var file = new StringBuilder();
            string section = null;
            foreach (var entry in bound)
            {
                if (entry.section != section)
                    file.Append("[" + entry.section + "]\n\n");
                section = entry.section;
                file.Append("## " + entry.description + "\n" + entry.key + " = " + entry.value + "\n\n");
            }
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, file.ToString());
        }
    }

    public class ConfigEntry<T>
    {
        public ConfigEntry(T value)
        {
            Value = value;
        }

        public T Value { get; }
    }
}
