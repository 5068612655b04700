// Stand-in for Firebase.Database.FirebaseClient, FirebaseOptions and FirebaseObject (FirebaseDatabase.net), which the registry does not serve.
using System;
using Firebase.Database.Query;

namespace Firebase.Database
{
    /// <summary>Options of a client. The stand-in needs none (no authentication, no offline cache).</summary>
    public class FirebaseOptions
    {
    }

    /// <summary>
    /// A client of one Realtime Database. No network is used: the database is the JSON file
    /// firebase-&lt;host&gt;.json in the device data folder ($DEVICE_DATA_DIR, default
    /// ~/.android-device/data), so every client with the same base URL, in this process or
    /// another, sees the same tree.
    /// </summary>
    public class FirebaseClient
    {
        private readonly FirebaseStore store;
        private readonly string basePath;

        public FirebaseClient(string baseUrl, FirebaseOptions options = null)
        {
            if (string.IsNullOrWhiteSpace(baseUrl))
            {
                throw new ArgumentNullException(nameof(baseUrl));
            }

            var uri = new Uri(baseUrl, UriKind.Absolute);
            var name = uri.IsDefaultPort ? uri.Host : uri.Host + "_" + uri.Port;
            store = FirebaseStore.For(name);
            basePath = uri.AbsolutePath.Trim('/');
        }

        public ChildQuery Child(string resourceName)
        {
            return new ChildQuery(store, FirebasePath.Combine(basePath, resourceName));
        }
    }

    /// <summary>One child of a node: its key and its value as T.</summary>
    public class FirebaseObject<T>
    {
        internal FirebaseObject(string key, T obj)
        {
            Key = key;
            Object = obj;
        }

        public string Key { get; }

        public T Object { get; }
    }
}
