// Stand-in for Xamarin.Essentials.Preferences: key/value settings kept in preferences.json in the device's app data folder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace Xamarin.Essentials
{
    public static class Preferences
    {
        private const string FileName = "preferences.json";

        private static readonly object Locker = new object();
        private static SortedDictionary<string, object> values;
        private static string loadedPath;

        public static void Remove(string key)
        {
            lock (Locker)
            {
                var store = Load();
                if (store.Remove(key))
                {
                    Save();
                }
            }
        }

        public static string Get(string key, string defaultValue)
        {
            var value = Read(key);
            return value is string text ? text : defaultValue;
        }

        public static bool Get(string key, bool defaultValue)
        {
            var value = Read(key);
            return value is bool flag ? flag : defaultValue;
        }

        public static int Get(string key, int defaultValue)
        {
            var value = Read(key);
            if (value is long number && number >= int.MinValue && number <= int.MaxValue)
            {
                return (int)number;
            }
            return defaultValue;
        }

        public static double Get(string key, double defaultValue)
        {
            var value = Read(key);
            // Doubles are stored as JSON numbers here, while Xamarin.Essentials on Android stores
            // them as invariant-culture strings, since SharedPreferences has no double type.
            if (value is double real)
            {
                return real;
            }
            if (value is long number)
            {
                return number;
            }
            return defaultValue;
        }

        public static DateTime Get(string key, DateTime defaultValue)
        {
            var value = Read(key);
            return value is long binary ? DateTime.FromBinary(binary) : defaultValue;
        }

        public static void Set(string key, string value)
        {
            // As on the device, setting a null string removes the key.
            if (value == null)
            {
                Remove(key);
                return;
            }
            Write(key, value);
        }

        public static void Set(string key, bool value)
        {
            Write(key, value);
        }

        public static void Set(string key, int value)
        {
            Write(key, (long)value);
        }

        public static void Set(string key, double value)
        {
            Write(key, value);
        }

        public static void Set(string key, DateTime value)
        {
            // DateTime is kept as its ToBinary long, so the kind and ticks survive the round trip.
            Write(key, value.ToBinary());
        }

        internal static bool ContainsKey(string key)
        {
            lock (Locker)
            {
                return Load().ContainsKey(CheckKey(key));
            }
        }

        private static object Read(string key)
        {
            lock (Locker)
            {
                return Load().TryGetValue(CheckKey(key), out var value) ? value : null;
            }
        }

        private static void Write(string key, object value)
        {
            lock (Locker)
            {
                Load()[CheckKey(key)] = value;
                Save();
            }
        }

        private static string CheckKey(string key)
        {
            if (key == null)
            {
                throw new ArgumentNullException(nameof(key));
            }
            return key;
        }

        private static string CurrentPath()
        {
            return Path.Combine(FileSystem.AppDataDirectory, FileName);
        }

        /// <summary>
        /// Reads the file once; it is read again only when the device's data folder changes
        /// (another device, e.g. a test's own temp folder). Callers hold the lock.
        /// </summary>
        private static SortedDictionary<string, object> Load()
        {
            var path = CurrentPath();
            if (values != null && path == loadedPath)
            {
                return values;
            }

            var loaded = new SortedDictionary<string, object>(StringComparer.Ordinal);
            if (File.Exists(path))
            {
                try
                {
                    using var document = JsonDocument.Parse(File.ReadAllText(path));
                    if (document.RootElement.ValueKind == JsonValueKind.Object)
                    {
                        foreach (var property in document.RootElement.EnumerateObject())
                        {
                            var value = FromJson(property.Value);
                            if (value != null)
                            {
                                loaded[property.Name] = value;
                            }
                        }
                    }
                }
                catch (JsonException)
                {
                    // A damaged file starts the store afresh, as the device does with a broken
                    // preferences file.
                    loaded.Clear();
                }
            }
            values = loaded;
            loadedPath = path;
            return values;
        }

        private static object FromJson(JsonElement element)
        {
            switch (element.ValueKind)
            {
                case JsonValueKind.String:
                    return element.GetString();
                case JsonValueKind.True:
                    return true;
                case JsonValueKind.False:
                    return false;
                case JsonValueKind.Number:
                    if (element.TryGetInt64(out var number))
                    {
                        return number;
                    }
                    return element.GetDouble();
                default:
                    return null;
            }
        }

        /// <summary>
        /// Writes the whole store after each change, through a temp file so a reader never sees
        /// half a file. Callers hold the lock.
        /// </summary>
        private static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(loadedPath));
            var tempPath = loadedPath + ".tmp";
            using (var stream = File.Create(tempPath))
            using (var writer = new Utf8JsonWriter(stream, new JsonWriterOptions { Indented = true }))
            {
                writer.WriteStartObject();
                foreach (var pair in values)
                {
                    switch (pair.Value)
                    {
                        case string text:
                            writer.WriteString(pair.Key, text);
                            break;
                        case bool flag:
                            writer.WriteBoolean(pair.Key, flag);
                            break;
                        case long number:
                            writer.WriteNumber(pair.Key, number);
                            break;
                        case double real:
                            WriteDouble(writer, pair.Key, real);
                            break;
                    }
                }
                writer.WriteEndObject();
            }
            File.Move(tempPath, loadedPath, true);
        }

        private static void WriteDouble(Utf8JsonWriter writer, string key, double value)
        {
            if (double.IsFinite(value))
            {
                // A whole double is written with a decimal point so it reads back as a double.
                var text = value.ToString("R", CultureInfo.InvariantCulture);
                if (text.IndexOfAny(new[] { '.', 'E', 'e' }) < 0)
                {
                    text += ".0";
                }
                writer.WritePropertyName(key);
                writer.WriteRawValue(text);
            }
            else
            {
                // JSON has no NaN or infinity, so those are dropped as unset.
                writer.WriteNull(key);
            }
        }
    }
}
