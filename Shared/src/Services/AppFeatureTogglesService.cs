/*
 * Reads and writes one feature-toggle object stored in a Firebase Realtime Database node named
 * after the AppFeatureToggles type, using a client created per service instance. A read falls back
 * to a freshly constructed object on any error, while both writes pass errors on to the caller.
 */
using Firebase.Database;
using Firebase.Database.Query;

using Shared.FirebaseModels;

using System;
using System.Threading.Tasks;

namespace Shared.Services
{
    public class AppFeatureTogglesService
    {
        readonly FirebaseOptions firebaseOptions = new FirebaseOptions();
        readonly FirebaseClient firebase = new FirebaseClient("https://countdown-database.example/");

        public async Task<AppFeatureToggles> GetAppFeatureToggles()
        {
            AppFeatureToggles appFeatureToggles = new AppFeatureToggles();

            try
            {
                // Any exception from the read is swallowed, and the default-constructed object
                // from above is returned instead.
                return await firebase
                    .Child(nameof(AppFeatureToggles))
                    .OnceSingleAsync<AppFeatureToggles>();
            }
            catch (Exception ex)
            {
                return appFeatureToggles;
            }
        }

        public async Task AddNewAppFeatureTogglesDatabaseRecord(AppFeatureToggles AddNewAppFeatureTogglesModel)
        {
            try
            {
                // Errors are passed on, so a failed write is visible to the caller.
                await firebase
                     .Child(nameof(AppFeatureToggles))
                     .PostAsync(AddNewAppFeatureTogglesModel);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public async Task UpdateAppFeatureTogglesDatabaseRecord(AppFeatureToggles AddNewAppFeatureTogglesModel)
        {
            try
            {
                // PutAsync writes this object as the node's whole content; the add method's
                // PostAsync stores it under a new generated child key instead.
                await firebase
                     .Child(nameof(AppFeatureToggles))
                     .PutAsync(AddNewAppFeatureTogglesModel);
            }
            catch (Exception ex)
            {
                throw;
            }
        }
    }
}
