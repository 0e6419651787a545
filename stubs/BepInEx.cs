// Stand-in for the BepInEx mod loader (not served here): the members the plugin calls.
// ConfigFile reads and writes its file through ini-parser-netstandard.
using System;
using System.Globalization;
using System.IO;
using IniParser;
using IniParser.Model;

namespace BepInEx
{
    public class BepInPlugin(string GUID, string Name, string Version) : Attribute;

    public class BepInDependency(string DependencyGUID, BepInDependency.DependencyFlags Flags) : Attribute
    {
        public enum DependencyFlags { HardDependency }
    }

    public static class Paths
    {
        public static string ConfigPath;
    }
}

namespace BepInEx.Logging
{
    public class ManualLogSource
    {
        public void LogMessage(object data) => Console.WriteLine(data);
    }
}

namespace BepInEx.IL2CPP
{
    public abstract class BasePlugin
    {
        public Logging.ManualLogSource Log = new();
        public abstract void Load();
    }
}

namespace BepInEx.Configuration
{
    public record ConfigDefinition(string Section, string Key);
    public class ConfigDescription(string description);
    public record ConfigEntry<T>(T Value);

    public class ConfigFile(string path, bool saveOnInit)
    {
        /// <summary>
        /// Unlike BepInEx, which loads the file once, caches each bound entry and writes the
        /// description as a comment, this stub rereads and rewrites the file on every Bind and
        /// ignores the description.
        /// </summary>
        public ConfigEntry<T> Bind<T>(ConfigDefinition definition, T defaultValue, ConfigDescription description)
        {
            var parser = new FileIniDataParser();
            parser.Parser.Configuration.CommentString = "#";
            var data = File.Exists(path) ? parser.ReadFile(path) : new IniData();
            data.Sections.AddSection(definition.Section);
            var keys = data[definition.Section];
            if (keys[definition.Key] is string text)
                return new((T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture));
            keys[definition.Key] = Convert.ToString(defaultValue, CultureInfo.InvariantCulture);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            parser.WriteFile(path, data);
            return new(defaultValue);
        }
    }
}
