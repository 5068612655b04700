// Stand-in for Firebase.Database.Query.ChildQuery and its query calls (FirebaseDatabase.net), which the registry does not serve.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Firebase.Database;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Firebase.Database.Query
{
    /// <summary>
    /// A path in the database. Each call reads the tree file afresh (and writes it back for
    /// changes) under a lock, and completes before it returns.
    /// </summary>
    public class ChildQuery
    {
        private readonly FirebaseStore store;
        private readonly string path;

        internal ChildQuery(FirebaseStore store, string path)
        {
            this.store = store;
            this.path = path;
        }

        public ChildQuery Child(string path)
        {
            return new ChildQuery(store, FirebasePath.Combine(this.path, path));
        }

        /// <summary>
        /// The children of this node as T, ordered by key as Firebase orders keys (generated
        /// keys are time-ordered). Empty when the node does not exist.
        /// </summary>
        public Task<IReadOnlyCollection<FirebaseObject<T>>> OnceAsync<T>()
        {
            var node = store.Read(path);
            var children = new List<KeyValuePair<string, JToken>>();
            if (node is JObject obj)
            {
                children.AddRange(obj.Properties().Select(p => new KeyValuePair<string, JToken>(p.Name, p.Value)));
            }
            else if (node is JArray array)
            {
                children.AddRange(array.Select((value, index) => new KeyValuePair<string, JToken>(index.ToString(), value)));
            }
            else if (node != null)
            {
                throw new InvalidOperationException("The node at '" + path + "' holds a value, not children.");
            }

            var serializer = JsonSerializer.CreateDefault();
            IReadOnlyCollection<FirebaseObject<T>> result = children
                .Where(c => c.Value != null && c.Value.Type != JTokenType.Null)
                .OrderBy(c => c.Key, FirebaseKeyComparer.Instance)
                .Select(c => new FirebaseObject<T>(c.Key, c.Value.ToObject<T>(serializer)))
                .ToList();
            return Task.FromResult(result);
        }

        /// <summary>This node as T; default(T) when it does not exist.</summary>
        public Task<T> OnceSingleAsync<T>()
        {
            var node = store.Read(path);
            return Task.FromResult(node == null ? default(T) : node.ToObject<T>(JsonSerializer.CreateDefault()));
        }

        /// <summary>Adds the object under a new generated key (20 characters, time-ordered) and returns it with that key.</summary>
        public Task<FirebaseObject<T>> PostAsync<T>(T obj)
        {
            var key = PushIdGenerator.Next();
            store.Write(FirebasePath.Combine(path, key), FirebaseStore.ToToken(obj));
            return Task.FromResult(new FirebaseObject<T>(key, obj));
        }

        /// <summary>Replaces this node with the object (a null object deletes it).</summary>
        public Task PutAsync<T>(T obj)
        {
            store.Write(path, FirebaseStore.ToToken(obj));
            return Task.CompletedTask;
        }

        public Task DeleteAsync()
        {
            store.Write(path, null);
            return Task.CompletedTask;
        }
    }
}
