/*
 * Keeps help dialog texts as properties and looks them up by property name. GetHelpDetails uses
 * reflection to find the property named by helpId on a new HelpModel and read its value. A
 * property's name is therefore the id that callers pass, and renaming a property breaks every
 * caller that still uses the old string.
 */
using System;

namespace Shared.Models
{
    public class HelpModel
    {
        /// <summary>
        /// What to display on a help request when getting notification info from user
        /// </summary>
        public HelpDetailsModel HelpVacationReminders
        {
            get
            {
                // Each read returns a new object, so a caller can edit the returned texts without
                // affecting later reads.
                return new HelpDetailsModel()
                {
                    Title = "Vacation Reminders",
                    Message = "Vacation reminders will send you notifications of all of the important dates for things that need to be scheduled to make your vacation a huge success, such as Disney Dining reservation booking windows. Hints and Tips notifications will be fun and useful tips and hints to help you learn more about your upcoming Disney World Vacation.",
                    Accept = "Close",
                    Cancel = "Close"
                };
            }
        }

        /// <summary>
        /// Reached through GetHelpDetails("HelpSendNewBlogPostNotifications"); the id is exactly
        /// the property name.
        /// </summary>
        public HelpDetailsModel HelpSendNewBlogPostNotifications
        {
            get
            {
                return new HelpDetailsModel()
                {
                    Title = "New Blog Posts",
                    Message = "These will be helpful and informational notifications about your upcoming Disney World Vacation.",
                    Accept = "Close",
                    Cancel = "Close"
                };
            }
        }

        public HelpDetailsModel HelpDisneyHotel
        {
            get
            {
                return new HelpDetailsModel()
                {
                    Title = "Staying at a Disney Resort Hotel?",
                    Message = "Why do we need to know if you are staying at a Disney Resort hotel? Staying at a Disney Resort hotel offers magical extras that are included with your stay. We want to make sure you get all of the notifications and reminders so that you do not miss out on any of the extra benefits that are included with your Disney Resort hotel stay.",
                    Accept = "Close",
                    Cancel = "Close"
                };
            }
        }

        public HelpDetailsModel HelpNeedInfoFirstUse
        {
            get
            {
                return new HelpDetailsModel()
                {
                    Title = "Why you ask?",
                    Message = "We need this information so that we can give you the best experience that you can have!",
                    Accept = "OK",
                    Cancel = "OK"
                };
            }
        }

        /// <summary>
        /// helpId must match a public instance property name exactly, for example
        /// "HelpDisneyHotel". For an unknown name, GetProperty returns null and the GetValue call
        /// then throws. A null helpId makes GetProperty throw. Both exceptions are caught and null
        /// is returned, so callers must check the result for null.
        /// </summary>
        public static HelpDetailsModel GetHelpDetails(string helpId)
        {
            try
            {
                // The cast assumes the property returns a HelpDetailsModel. A matching property of
                // another type would fail the cast, and the catch would also turn that into null.
                HelpDetailsModel result = (HelpDetailsModel)typeof(HelpModel).GetProperty(helpId).GetValue(new HelpModel());
                return result;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }

    /// <summary>
    /// Plain text holder for one dialog: title, message and two button labels. Every entry above
    /// sets Accept and Cancel to the same text.
    /// </summary>
    public class HelpDetailsModel 
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public string Accept { get; set; }
        public string Cancel { get; set; }
    }
}
