/*
 * Exposes the static AppSettings values as instance properties on an object that supports
 * INotifyPropertyChanged, so views can bind to them. Every getter reads from AppSettings and every
 * setter writes to it. The class keeps no setting values of its own. Most setters raise no
 * PropertyChanged. The few that do raise it after the write, and some raise it for a different
 * property that should be read again. Read-only members pass through values that AppSettings works
 * out itself, such as which app kind is running and which features it shows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using Xamarin.Forms;

namespace Shared.Models
{
	/// <summary>
	/// The only field this class holds is the PropertyChanged event, so several instances all read
	/// and write the same AppSettings values.
	/// </summary>
	public class AppSettingsModel: INotifyPropertyChanged
	{
		#region App Settings

		/// <summary>
		/// Setting the app kind raises no PropertyChanged for this or any other member, so views
		/// bound to CurrentAppNameText or the flags below are not told to read them again.
		/// </summary>
		public Enums.AppNameEnum CurrentAppNameEnum
		{
			get { return AppSettings.CurrentAppNameEnum; }
			set { AppSettings.CurrentAppNameEnum = value; }
		}

		public string CurrentAppNameText
		{ get { return AppSettings.CurrentAppNameText; } }

		/// <summary>
		/// Each of these read-only flags returns the AppSettings value at the moment a binding or
		/// caller reads it, and none is cached here.
		/// </summary>
		public bool IsDisneyCountdown
		{ get { return AppSettings.IsDisneyCountdown; } }
		/// <summary>
		/// Returns the inverse of the flag just above, giving views a direct binding for the
		/// opposite case.
		/// </summary>
		public bool IsNOTDisneyCountdown
		{ get { return !AppSettings.IsDisneyCountdown; } }
		public bool IsDisneyOrDisneylandCountdown
		{ get { return AppSettings.IsDisneyOrDisneylandCountdown; } }
		public bool IsBeachCountdown
		{ get { return AppSettings.IsBeachCountdown; } }
		public bool IsUniversalStudiosCountdown
		{ get { return AppSettings.IsUniversalStudiosCountdown; } }
		public bool IsDisneylandCountdown
		{ get { return AppSettings.IsDisneylandCountdown; } }
		public bool IsCruiseCountdown
		{ get { return AppSettings.IsCruiseCountdown; } }
		public bool IsCountItDown
		{ get { return AppSettings.IsCountItDown; } }
		public bool IsWeddingCountdown
		{ get { return AppSettings.IsWeddingCountdown; } }
		public bool IsBirthdayCountdown
		{ get { return AppSettings.IsBirthdayCountdown; } }
		public bool IsCountdownWidgetAndMore
		{ get { return AppSettings.IsCountdownWidgetAndMore; } }
		public bool IsDisCruiseCountdown
		{ get { return AppSettings.IsDisCruiseCountdown; } }
		public bool IsHolidayCountdown
		{ get { return AppSettings.IsHolidayCountdown; } }
		public bool IsNewYearCountdown
		{ get { return AppSettings.IsNewYearCountdown; } }
		public bool IsRetirementCountdown
		{ get { return AppSettings.IsRetirementCountdown; } }
		public bool IsVacationCountdown
		{ get { return AppSettings.IsVacationCountdown; } }
        public bool IsChristmasCountdown
        { get { return AppSettings.IsChristmasCountdown; } }

		public bool RunningWithinCountdownApp
		{ get { return AppSettings.RunningWithinCountdownApp; } }

		public double ScreenWidth
		{ get { return AppSettings.ScreenWidth; } }
		public double ScreenHeight
		{ get { return AppSettings.ScreenHeight; } }

		/// <summary>
		/// Setting the slideshow credits raises no PropertyChanged, unlike the packing list credits
		/// below, so a label bound here keeps its old value until it is read again.
		/// </summary>
		public int RewardedAdSlideshowCredits
		{
			get { return AppSettings.RewardedAdSlideshowCredits; }
			set { AppSettings.RewardedAdSlideshowCredits = value; }
        }

		/// <summary>
		/// The setter writes the new count first and then raises PropertyChanged for
		/// PackingListCreditsRemainingText, not for this property. Views bound to that text read it
		/// again from AppSettings, while views bound to the count itself get no notice. The event
		/// must follow the write, or listeners would read AppSettings before the new count is
		/// stored.
		/// </summary>
		public int RewardedAdPackingListCredits
		{
			get { return AppSettings.RewardedAdPackingListCredits; }
			set 
            { 
				AppSettings.RewardedAdPackingListCredits = value;
				OnPropertyChanged(nameof(PackingListCreditsRemainingText));
			}
		}

		public bool SlideshowUnlocked
		{
			get { return AppSettings.SlideshowUnlocked; }
			set { AppSettings.SlideshowUnlocked = value; }
        }

		public bool ShowNewFeatureRidesPage
		{
			get { return AppSettings.ShowNewFeatureRidesPage; }
			set { AppSettings.ShowNewFeatureRidesPage = value; }
        }

        /// <summary>
        /// Stores the flag first and then raises PropertyChanged under its own name, so bound views
        /// read the stored value again.
        /// </summary>
        public bool ShowNewUI4Ring
        {
			get { return AppSettings.ShowNewUI4Ring; }
			set 
            { 
				AppSettings.ShowNewUI4Ring = value;
				OnPropertyChanged(nameof(ShowNewUI4Ring));
			}
		}

        /// <summary>
        /// Uses the same store-then-notify order as ShowNewUI4Ring.
        /// </summary>
        public bool ShowNewUI1Ring
        {
			get { return AppSettings.ShowNewUI1Ring; }
			set 
            { 
				AppSettings.ShowNewUI1Ring = value;
				OnPropertyChanged(nameof(ShowNewUI1Ring));
			}
		}

		/// <summary>
		/// Writes through with no change notice, and IsFreeApp below is a read-only value from
		/// AppSettings.
		/// </summary>
		public bool FullApp
		{
			get { return AppSettings.FullApp; }
			set { AppSettings.FullApp = value; }
        }

		public bool IsFreeApp
		{
			get { return AppSettings.IsFreeApp; }
        }

		public DateTime AppDownloadDate
		{ get { return AppSettings.AppDownloadDate; }
			set { AppSettings.AppDownloadDate = value; } }

		public bool FillScreenOnFullScreenSlideshow
		{ get { return AppSettings.FillScreenOnFullScreenSlideshow; }
			set { AppSettings.FillScreenOnFullScreenSlideshow = value; } }
		public bool FirstUseInitializationComplete
		{ get { return AppSettings.FirstUseInitializationComplete; }
			set { AppSettings.FirstUseInitializationComplete = value; } }

		public bool ResetVariablesDueToUpdateComplete
		{
			get { return AppSettings.ResetVariablesDueToUpdateComplete; }
			set { AppSettings.ResetVariablesDueToUpdateComplete = value; }
		}

		public string DefaultImage
		{ get { return AppSettings.DefaultImage; }
			set { AppSettings.DefaultImage = value; } }

		public bool SendNotifications
		{ get { return AppSettings.SendNotifications; }
			set { AppSettings.SendNotifications = value; } }
		public bool SendNewBlogPostNotifications
		{ get { return AppSettings.SendNewBlogPostNotifications; }
			set { AppSettings.SendNewBlogPostNotifications = value; } }

		public bool DisneyHotel
		{ get { return AppSettings.DisneyHotel; }
			set { AppSettings.DisneyHotel = value; } }
		public bool DisneyWorld
		{ get { return AppSettings.DisneyWorld; }
			set { AppSettings.DisneyWorld = value; } }
		public bool DisneyLand
		{ get { return AppSettings.DisneyLand; }
			set { AppSettings.DisneyLand = value; } }

		public string DaysLeftString
		{ get { return AppSettings.DaysLeftString; }
			set { AppSettings.DaysLeftString = value; } }

		public DateTime DepartureDateSetDate
		{ get { return AppSettings.DepartureDateSetDate; }
			set { AppSettings.DepartureDateSetDate = value; } }

		/// <summary>
		/// Stores the time and then notifies under its own name. DepartureDate further down does
		/// not notify, so of the two only a change to the time reaches bound views at once.
		/// </summary>
		public TimeSpan DepartureTime
        {
			get { return AppSettings.DepartureTime; }
			set 
            { 
				AppSettings.DepartureTime = value;
                OnPropertyChanged(nameof(DepartureTime)); 
            }
		}

		public bool EnableLogging
		{ get { return AppSettings.EnableLogging; }
			set { AppSettings.EnableLogging = value; } }

		/// <summary>
		/// The bounds of the quiet window are stored as given, with no ordering check between start
		/// and finish in this class.
		/// </summary>
		public TimeSpan NoNotifyStart
		{ get { return AppSettings.NoNotifyStart; }
			set { AppSettings.NoNotifyStart = value; } }
		public TimeSpan NoNotifyFinish
		{ get { return AppSettings.NoNotifyFinish; }
			set { AppSettings.NoNotifyFinish = value; } }

		public bool FirstTimeUseQuestionsAnswered
		{ get { return AppSettings.FirstTimeUseQuestionsAnswered; }
			set { AppSettings.FirstTimeUseQuestionsAnswered = value; } }

		public bool CheckForPastDueNotificationsOnMainPageLoad
		{ get { return AppSettings.CheckForPastDueNotificationsOnMainPageLoad; }
			set { AppSettings.CheckForPastDueNotificationsOnMainPageLoad = value; } }

		/// <summary>
		/// Like the other debug and test switches here (AdTestMode, DebugVoting,
		/// ConsentServiceDebugMode), this is a plain pass-through with no change notice.
		/// </summary>
		public bool ShowDebugPanels
		{ get { return AppSettings.ShowDebugPanels; }
			set { AppSettings.ShowDebugPanels = value; } }

		public DateTime LastDateCheckedForPassedDue
		{ get { return AppSettings.LastDateCheckedForPassedDue; }
			set { AppSettings.LastDateCheckedForPassedDue = value; } }

		public bool SlideshowEnabled
		{ get { return AppSettings.SlideshowEnabled; }
			set { AppSettings.SlideshowEnabled = value; } }

		public bool AdTestMode
		{ get { return AppSettings.AdTestMode; }
			set { AppSettings.AdTestMode = value; } }

		/// <summary>
		/// Adding to or removing from the list a caller gets back does not run this setter. Only
		/// assigning a whole list reaches the AppSettings setter, and no PropertyChanged is raised
		/// either way.
		/// </summary>
		public List<string> SelectedImages
		{ get { return AppSettings.SelectedImages; }
			set { AppSettings.SelectedImages = value; } }

		/// <summary>
		/// The version values are read-only and come from AppSettings, so this model cannot change
		/// them.
		/// </summary>
		public int ApplicationApkVersionNumber
		{ get { return AppSettings.ApplicationApkVersionNumber; } }

		public string ApplicationApkVersionNameText
		{ get { return AppSettings.ApplicationApkVersionNameText; } }

		/// <summary>
		/// Works like SelectedImages: only assigning a new list reaches the AppSettings setter.
		/// </summary>
		public List<string> UnlockedImages
		{ get { return AppSettings.UnlockedImages; }
			set { AppSettings.UnlockedImages = value; } }

		public bool IsOutOfUSATestMode
		{ get { return AppSettings.IsOutOfUSATestMode; }
			set { AppSettings.IsOutOfUSATestMode = value; } }

		/// <summary>
		/// Unlike every other member here it is static, so callers read it as
		/// AppSettingsModel.DateTimeNow without creating an instance.
		/// </summary>
		public static DateTime DateTimeNow
		{ get { return AppSettings.DateTimeNow; } }

		/// <summary>
		/// Forwards to AppSettings.ProductIdLocalizedPrice, whose name differs from this property,
		/// so a search for one name finds only one side.
		/// </summary>
		public string ProductId399LocalizedPrice
        {
			get { return AppSettings.ProductIdLocalizedPrice; }
			set { AppSettings.ProductIdLocalizedPrice = value; }
		}

        public bool DebugDisregardBlogDate
        {
            get { return AppSettings.DebugDisregardBlogDate; }
			set { AppSettings.DebugDisregardBlogDate = value; }
		}

        public bool VotedForNextNewFeature
        {
            get { return AppSettings.VotedForNextNewFeature; }
            set { AppSettings.VotedForNextNewFeature = value; }
        }

        public bool DebugVoting
        {
            get { return AppSettings.DebugVoting; }
            set { AppSettings.DebugVoting = value; }
        }

        /// <summary>
        /// These ForCurrentApp switches are read-only here, and each is worked out in AppSettings,
        /// so this model cannot change them.
        /// </summary>
        public bool ShowDisneyNewsForCurrentApp
        {
            get { return AppSettings.ShowDisneyNewsForCurrentApp; }
        }

        public bool ShowPackingListForCurrentApp
        {
            get { return AppSettings.ShowPackingListForCurrentApp; }
        }

        public bool ShowPlanningResourcesForCurrentApp
        {
            get { return AppSettings.ShowPlanningResourcesForCurrentApp; }
        }

        public bool ShowTriviaForCurrentApp
        {
            get { return AppSettings.ShowTriviaForCurrentApp; }
        }

        public bool ShowSlideshowForCurrentApp
        {
            get { return AppSettings.ShowSlideshowForCurrentApp; }
        }

        public bool ShowDateAndTimePickersForCurrentApp
        {
            get { return AppSettings.ShowDateAndTimePickersForCurrentApp; }
        }

        public string YouTubeChannelLink
        {
            get { return AppSettings.YouTubeChannelLink; }
        }

        /// <summary>
        /// Forwards to AppSettings.InstagramLink, whose name differs from this property.
        /// </summary>
        public string InstagramFollowLink
        {
            get { return AppSettings.InstagramLink; }
        }

        public string CurrentAppPlayStoreLink
        {
            get { return AppSettings.CurrentAppPlayStoreLink; }
        }

        public string PackingListName
        {
            get { return AppSettings.PackingListName; }
        }

        /// <summary>
        /// This icon is typed as the general ImageSource, while the three icons below are
        /// FontImageSource, so bindings that need a FontImageSource must use those.
        /// </summary>
        public ImageSource PackingListIcon
        {
            get { return AppSettings.PackingListIcon; }
        }

        public FontImageSource PackingListIconW
        {
            get { return AppSettings.PackingListIconW; }
        }

        public FontImageSource PackingListEssentialsIcon
        {
            get { return AppSettings.PackingListEssentialsIcon; }
        }

        public FontImageSource PackingListTravelIcon
        {
            get { return AppSettings.PackingListTravelIcon; }
        }

        public bool ConsentServiceDebugMode
        {
            get { return AppSettings.ConsentServiceDebugMode; }
            set { AppSettings.ConsentServiceDebugMode = value; }
        }

        public bool ResetConcentForConsentService
        {
            get { return AppSettings.ResetConcentForConsentService; }
            set { AppSettings.ResetConcentForConsentService = value; }
        }

        #endregion App Settings

        #region Implement INPC

        #region Event Definition
        /// <summary>
        /// Raises PropertyChanged with the given name. CallerMemberName would fill in the caller's
        /// name when no argument is passed, though every call in this class passes one explicitly.
        /// The null-conditional invoke reads the delegate once, so nothing happens when no handler
        /// is attached.
        /// </summary>
        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        /// <summary>
        /// Only the setters that call OnPropertyChanged raise this event, and most setters here do
        /// not.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion Implement INPC

        #region All Other Methods Here

        /// <summary>
        /// This text is read-only, and its only change notice comes from the
        /// RewardedAdPackingListCredits setter.
        /// </summary>
        public string PackingListCreditsRemainingText
        {
            get { return AppSettings.PackingListCreditsRemainingText; }
        }

        /// <summary>
        /// Stores the flag and then announces both this property and ShowOldMainPageUI, so views
        /// bound to either name read again. The second name is a plain string that nameof does not
        /// check, so it must be kept in step by hand if that name changes.
        /// </summary>
        public bool ShowNewMainPageUI
        {
            get { return AppSettings.ShowNewMainPageUI; }
            set 
            { 
                AppSettings.ShowNewMainPageUI = value;
                
                OnPropertyChanged(nameof(ShowNewMainPageUI));
                OnPropertyChanged("ShowOldMainPageUI");
			}
        }

        public bool JoinedBeta
        {
            get { return AppSettings.JoinedBeta; }
            set { AppSettings.JoinedBeta = value; }
        }

        /// <summary>
        /// Stores first, then notifies under its own name.
        /// </summary>
        public bool MainPageControlPanelsIsVisible
        {
            get { return AppSettings.MainPageControlPanelsIsVisible; }
            set 
            { 
                AppSettings.MainPageControlPanelsIsVisible = value;

                OnPropertyChanged(nameof(MainPageControlPanelsIsVisible));
            }
        }

        /// <summary>
        /// Only the text form can be set here. SelectedSlideshowIntervalMinuteValue below is
        /// read-only, comes from AppSettings and gets no change notice.
        /// </summary>
        public string SelectedSlideshowInterval
        {
            get { return AppSettings.SelectedSlideshowInterval; }
			set { AppSettings.SelectedSlideshowInterval = value; }
        }

        public int SelectedSlideshowIntervalMinuteValue
        {
            get { return AppSettings.SelectedSlideshowIntervalMinuteValue; }
        }

        public string AppliedThemeCardHexNumber
        {
            get { return AppSettings.AppliedThemeCardHexNumber; }
            set { AppSettings.AppliedThemeCardHexNumber = value; }
		}

        /// <summary>
        /// DaysLeftCalculatedString and DaysLeft are read-only and are not announced when
        /// DepartureDate below is set.
        /// </summary>
        public string DaysLeftCalculatedString
        {
            get { return AppSettings.DaysLeftCalculatedString; }
        }

        public int DaysLeft
        {
            get { return AppSettings.DaysLeft; }
        }

        public DateTime DepartureDate
        {
            get { return AppSettings.DepartureDate; }
            set { AppSettings.DepartureDate = value; }
        }

        /// <summary>
        /// This single image name is separate from the SelectedImages list above, and setting one
        /// does not touch the other through this class.
        /// </summary>
        public string SelectedImage
        {
            get { return AppSettings.SelectedImage; }
            set { AppSettings.SelectedImage = value; }
        }

        #endregion All Other Methods Here
    }
}
