// Stand-in for the Firebase Realtime Database server behind FirebaseDatabase.net, which cannot be had here: one JSON tree per database, kept in a file.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Firebase.Database
{
    /// <summary>
    /// The tree of one database in firebase-&lt;name&gt;.json. Every read and write re-reads the
    /// file; writes go to a temp file that replaces it. A lock per file in this process and a
    /// .lock file held open exclusively across processes keep callers from overwriting each
    /// other. As on the server, null values and empty objects are not stored.
    /// </summary>
    internal sealed class FirebaseStore
    {
        private static readonly ConcurrentDictionary<string, FirebaseStore> Stores = new ConcurrentDictionary<string, FirebaseStore>();

        private readonly object gate = new object();
        private readonly string fileName;

        private FirebaseStore(string fileName)
        {
            this.fileName = fileName;
        }

        internal static FirebaseStore For(string databaseName)
        {
            var safe = new string(databaseName.Select(c => char.IsLetterOrDigit(c) || c == '.' || c == '-' || c == '_' ? c : '_').ToArray());
            return Stores.GetOrAdd("firebase-" + safe + ".json", name => new FirebaseStore(name));
        }

        internal static JToken ToToken<T>(T value)
        {
            if (value == null)
            {
                return null;
            }
            return Prune(JToken.FromObject(value, JsonSerializer.CreateDefault()));
        }

        internal JToken Read(string path)
        {
            return Locked(root => Find(root, path)?.DeepClone(), false);
        }

        /// <summary>Sets the node at path to value; null removes it and any parents left empty.</summary>
        internal void Write(string path, JToken value)
        {
            Locked(root =>
            {
                var keys = FirebasePath.Split(path);
                if (keys.Length == 0)
                {
                    return value as JObject ?? new JObject();
                }

                var parent = root;
                foreach (var key in keys.Take(keys.Length - 1))
                {
                    if (parent[key] is JArray array)
                    {
                        // The server keeps arrays as objects with index keys; do the same before writing inside one.
                        parent[key] = new JObject(array.Select((item, index) => new JProperty(index.ToString(), item)));
                    }

                    if (!(parent[key] is JObject next))
                    {
                        if (value == null)
                        {
                            return root;
                        }
                        next = new JObject();
                        parent[key] = next;
                    }
                    parent = next;
                }

                var last = keys[keys.Length - 1];
                if (value == null)
                {
                    parent.Remove(last);
                }
                else
                {
                    parent[last] = value;
                }
                return (JObject)Prune(root) ?? new JObject();
            }, true);
        }

        private string FilePath
        {
            get
            {
                var dir = Environment.GetEnvironmentVariable("DEVICE_DATA_DIR");
                if (string.IsNullOrEmpty(dir))
                {
                    dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".android-device", "data");
                }
                return Path.Combine(Path.GetFullPath(dir), fileName);
            }
        }

        private T Locked<T>(Func<JObject, T> action, bool save)
        {
            lock (gate)
            {
                var file = FilePath;
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                using (AcquireFileLock(file + ".lock"))
                {
                    var root = File.Exists(file) ? Load(file) : Seed();
                    var result = action(root);
                    if (save)
                    {
                        var temp = file + ".tmp";
                        File.WriteAllText(temp, (result as JObject ?? root).ToString(Formatting.Indented));
                        File.Move(temp, file, true);
                    }
                    return result;
                }
            }
        }

        /// <summary>A database not written yet starts from its seed, seed/&lt;name&gt;.json beside this assembly, if there is one.</summary>
        private JObject Seed()
        {
            var seed = Path.Combine(Path.GetDirectoryName(typeof(FirebaseStore).Assembly.Location), "seed", fileName.Substring("firebase-".Length));
            return File.Exists(seed) ? Load(seed) : new JObject();
        }

        /// <summary>Reads the tree keeping date-like strings as strings (Newtonsoft would turn them into dates).</summary>
        private static JObject Load(string file)
        {
            using (var reader = new JsonTextReader(new StringReader(File.ReadAllText(file))) { DateParseHandling = DateParseHandling.None })
            {
                return JToken.ReadFrom(reader) as JObject ?? new JObject();
            }
        }

        private static FileStream AcquireFileLock(string lockFile)
        {
            var deadline = DateTime.UtcNow.AddSeconds(10);
            while (true)
            {
                try
                {
                    return new FileStream(lockFile, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
                }
                catch (IOException) when (DateTime.UtcNow < deadline)
                {
                    Thread.Sleep(10);
                }
            }
        }

        private static JToken Find(JToken node, string path)
        {
            foreach (var key in FirebasePath.Split(path))
            {
                if (node is JObject obj)
                {
                    node = obj[key];
                }
                else if (node is JArray array && int.TryParse(key, out var index) && index >= 0 && index < array.Count)
                {
                    node = array[index];
                }
                else
                {
                    return null;
                }

                if (node == null || node.Type == JTokenType.Null)
                {
                    return null;
                }
            }
            return node;
        }

        /// <summary>Drops nulls and empty objects/arrays, as the server never stores them; returns null when nothing is left.</summary>
        private static JToken Prune(JToken token)
        {
            switch (token)
            {
                case null:
                    return null;
                case JObject obj:
                    foreach (var property in obj.Properties().ToList())
                    {
                        if (Prune(property.Value) == null)
                        {
                            property.Remove();
                        }
                    }
                    return obj.HasValues ? obj : null;
                case JArray array:
                    for (var i = 0; i < array.Count; i++)
                    {
                        if (Prune(array[i]) == null)
                        {
                            array[i] = JValue.CreateNull();
                        }
                    }
                    return array.Any(item => item.Type != JTokenType.Null) ? array : null;
                default:
                    return token.Type == JTokenType.Null || token.Type == JTokenType.Undefined ? null : token;
            }
        }
    }

    internal static class FirebasePath
    {
        internal static string[] Split(string path)
        {
            return (path ?? string.Empty).Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
        }

        internal static string Combine(string path, string child)
        {
            return string.Join("/", Split(path).Concat(Split(child)));
        }
    }

    /// <summary>Firebase's key order: keys that are 32-bit integers first, by value, then the rest by plain string order.</summary>
    internal sealed class FirebaseKeyComparer : IComparer<string>
    {
        internal static readonly FirebaseKeyComparer Instance = new FirebaseKeyComparer();

        public int Compare(string x, string y)
        {
            var xIsInt = int.TryParse(x, out var xi) && xi.ToString() == x;
            var yIsInt = int.TryParse(y, out var yi) && yi.ToString() == y;
            if (xIsInt && yIsInt)
            {
                return xi.CompareTo(yi);
            }
            if (xIsInt != yIsInt)
            {
                return xIsInt ? -1 : 1;
            }
            return string.CompareOrdinal(x, y);
        }
    }

    /// <summary>
    /// Keys like the ones Firebase generates for a push: 8 characters of the time in milliseconds,
    /// then 12 random ones, from a 64-character alphabet in sort order. Keys made in the same
    /// millisecond count the random part up by one, so keys always sort in the order they were made.
    /// </summary>
    internal static class PushIdGenerator
    {
        private const string Alphabet = "-0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ_abcdefghijklmnopqrstuvwxyz";
        private static readonly object Gate = new object();
        private static readonly int[] LastRandom = new int[12];
        private static long lastTime = -1;

        internal static string Next()
        {
            lock (Gate)
            {
                var now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
                var sameOrEarlier = now <= lastTime;
                if (sameOrEarlier)
                {
                    now = lastTime;
                    var i = LastRandom.Length - 1;
                    while (i >= 0 && LastRandom[i] == Alphabet.Length - 1)
                    {
                        LastRandom[i] = 0;
                        i--;
                    }
                    if (i >= 0)
                    {
                        LastRandom[i]++;
                    }
                }
                else
                {
                    for (var i = 0; i < LastRandom.Length; i++)
                    {
                        LastRandom[i] = RandomNumberGenerator.GetInt32(Alphabet.Length);
                    }
                }
                lastTime = now;

                var chars = new char[20];
                var time = now;
                for (var i = 7; i >= 0; i--)
                {
                    chars[i] = Alphabet[(int)(time % Alphabet.Length)];
                    time /= Alphabet.Length;
                }
                for (var i = 0; i < LastRandom.Length; i++)
                {
                    chars[8 + i] = Alphabet[LastRandom[i]];
                }
                return new string(chars);
            }
        }
    }
}
