/*
 * Generic read and write helpers over a Firebase Realtime Database, where each type T is stored
 * under a node named by T's short type name, so GetDatabaseRecord<Foo> reads node "Foo". A failed
 * read returns null or default, adding reports success as a bool, and updating passes errors on,
 * so callers must handle each failure style differently.
 */
using Firebase.Database;
using Firebase.Database.Query;

using Shared.Models;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Shared.Services
{
    public class BaseFirebaseService
    {
        readonly FirebaseOptions firebaseOptions = new FirebaseOptions();
        readonly FirebaseClient firebase = new FirebaseClient("https://countdown-database.example/");

        public async Task<T> GetDatabaseRecord<T>()
        {
            // CreateInstance runs outside the try, so a T without a public parameterless
            // constructor throws to the caller.
            T removedWaitTimeDatabaseTable = (T)Activator.CreateInstance(typeof(T));
            try
            {
                removedWaitTimeDatabaseTable = await firebase
                    .Child(typeof(T).Name)
                    .OnceSingleAsync<T>();
            }
            catch (Exception ex)
            {
                removedWaitTimeDatabaseTable = default(T);
            }
            return removedWaitTimeDatabaseTable;
        }

        public async Task<List<T>> GetDatabaseRecords<T>()
        {
            List<T> allRecordsToReturn = new List<T>();
            try
            {
                // OnceAsync returns each child of the node with its key, and only the deserialized
                // objects are kept, so the keys are dropped. On failure the method returns null,
                // not an empty list.
                allRecordsToReturn = (await firebase
                    .Child(typeof(T).Name)
                    .OnceAsync<T>()).Select(item => item.Object).ToList();
            }
            catch (Exception ex)
            {
                allRecordsToReturn = null;
            }
            return allRecordsToReturn;
        }

        public async Task<bool> AddNewDatabaseRecord<T>(T databaseTableModel)
        {
            try
            {
                // PostAsync stores the record under a new generated child key, which is the
                // child-per-record shape that GetDatabaseRecords reads.
                await firebase
                    .Child(typeof(T).Name)
                    .PostAsync(databaseTableModel);

                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        public async Task UpdateDatabaseRecord<T>(T databaseTableModel)
        {
            try
            {
                await firebase
                     .Child(typeof(T).Name)
                     .PutAsync(databaseTableModel);
            }
            catch (Exception ex)
            {
                throw;
            }
        }
    }
}
