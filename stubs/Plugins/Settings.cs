// Stand-in for the Xam.Plugins.Settings package (namespaces Plugin.Settings and
// Plugin.Settings.Abstractions), which is not served here: the members RendaVan.Service calls. Values are kept
// in a JSON file (settings.json) so they outlast a restart. The folder is CrossSettings.Folder,
// else the environment variable RENDAVAN_SETTINGS_DIR, else the user's local application data.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using Plugin.Settings.Abstractions;

namespace Plugin.Settings.Abstractions
{
    public interface ISettings
    {
        string GetValueOrDefault(string key, string defaultValue);
        bool AddOrUpdateValue(string key, string value);
    }
}

namespace Plugin.Settings
{
    public static class CrossSettings
    {
        static readonly ISettings _current = new FileSettings();

        /// <summary>Folder of the settings file; null means the environment variable or the default.</summary>
        public static string Folder { get; set; }

        public static ISettings Current => _current;

        internal static string FilePath
        {
            get
            {
                var folder = Folder
                    ?? Environment.GetEnvironmentVariable("RENDAVAN_SETTINGS_DIR")
                    ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "RendaVan");
                return Path.Combine(folder, "settings.json");
            }
        }
    }

    class FileSettings : ISettings
    {
        readonly object _lock = new object();

        public string GetValueOrDefault(string key, string defaultValue)
        {
            lock (_lock)
            {
                return Load(CrossSettings.FilePath).TryGetValue(key, out var value) ? value : defaultValue;
            }
        }

        public bool AddOrUpdateValue(string key, string value)
        {
            lock (_lock)
            {
                var path = CrossSettings.FilePath;
                var values = Load(path);
                values[key] = value;
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(path, JsonSerializer.Serialize(values));
                return true;
            }
        }

        static Dictionary<string, string> Load(string path)
        {
            return File.Exists(path)
                ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) ?? new Dictionary<string, string>()
                : new Dictionary<string, string>();
        }
    }
}
