/*
 * Shows selected photos full screen, cross-fading between two stacked image views on a timer set
 * from the saved interval, and on left and right swipes. Tapping the screen shows a control panel,
 * which a second timer hides again after two seconds. Until three intro steps are stored as
 * complete in Preferences, an overlay plays a looping finger hint, and each tap or swipe on it
 * completes the current step and shows the next. OnAppearing sends a message, keeps the screen on
 * and subscribes to display changes. OnDisappearing undoes these and stops the slideshow timer.
 */
using Shared.Enums;
using Shared.FrameworkOverrides;
using Shared.Interfaces;
using Shared.Models;
using Shared.PopUpServiceFolder;
using Shared.Services;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Pages
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class FullScreenSlideshowPage : ContentPage
	{
		/// <summary>
		/// True only while OnAppearing sets the page up, so OnPickerSelectedIndexChanged ignores
		/// selection changes made when the picker is filled.
		/// </summary>
		bool _pageLoad;
		/// <summary>
		/// Calls LoadNextBackground at the chosen interval; StartSlideshowIfEnabled discards it and
		/// builds a new one.
		/// </summary>
		StoppableTimerService SlideshowTimer;
		/// <summary>
		/// Hides the control panels two seconds after they are shown; StopTimerIfRunning sets it to
		/// null, so each show builds a fresh timer.
		/// </summary>
		StoppableTimerService CloseControlPanelsTimer;
		bool AnimationIsRunning;
		bool StopAnimation;
		/// <summary>
		/// Cached intro state; the swipe handlers read it to skip the one-photo alert while the
		/// intro is still running.
		/// </summary>
		bool IntroStepsCompleted;

		public FullScreenSlideshowPage()
		{
			InitializeComponent();

			// make visted as true to prevent the page from appearing when the app restarts
			MainPageMenuService.SetAlreadyVisited(MainPageMenuEnum.FullScreenSlideshow, true);
		}

		protected override async void OnAppearing()
		{
			_pageLoad = true;
			base.OnAppearing();
			StopAnimation = false;
			IntroStepsCompleted = AllIntroStepsAreCompleted();
			MessagingCenter.Send<FullScreenSlideshowPage>(this, "allowLandScapePortrait");
			DeviceDisplay.MainDisplayInfoChanged += new EventHandler<DisplayInfoChangedEventArgs>(DeviceDisplay_MainDisplayInfoChanged);
			// Shows the panels briefly at start, and they then hide themselves.
			ShowThenHideControlPanels();
			// Loads a photo at once rather than leaving the screen empty until the first timer
			// tick.
			LoadNextBackground();

			// bind the days left
			this.BindingContext = new AppSettingsModel();

			SetupSlideshowIntervalPicker();
			StartSlideshowIfEnabled();
			// Toggling may raise KeepScreenOn_Toggled, and the next line sets the display flag
			// directly, so the screen is kept on either way.
			switchKeepScreenOn.IsToggled = true;
			DeviceDisplay.KeepScreenOn = true;
			// Replaces the title that SetupSlideshowIntervalPicker set.
			slideshowIntervalPicker.Title = "Slideshow Speed";
			_pageLoad = false;

			// Go through all the steps
			if (!IntroStepsCompleted)
            {
				// Awaited last, so the page is fully set up before the intro overlay appears.
				await ShowNextIntroStep();
            }
		}

        private bool AllIntroStepsAreCompleted()
        {
			// A step that was never stored reads as false, so this is true only once all three
			// steps have been stored as complete.
			if (GetIntroStepComplete(1) && GetIntroStepComplete(2) && GetIntroStepComplete(3))
			{
				return true;
			}

			return false;
		}

        protected override void OnDisappearing()
		{
			// Reverses OnAppearing. Unsubscribing stops orientation changes from reaching this
			// page while it is hidden.
			AnimationIsRunning = false;
			StopAnimation = true;
			DeviceDisplay.KeepScreenOn = false;
			SlideshowTimer?.Stop();
			DeviceDisplay.MainDisplayInfoChanged -= DeviceDisplay_MainDisplayInfoChanged;
			base.OnDisappearing();
			MessagingCenter.Send<FullScreenSlideshowPage>(this, "preventLandScape");
		}

		protected override bool OnBackButtonPressed()
		{
			// Same cleanup as OnDisappearing, done before the base class handles navigation.
			AnimationIsRunning = false;
			StopAnimation = true;
			DeviceDisplay.KeepScreenOn = false;
			SlideshowTimer?.Stop();
			return base.OnBackButtonPressed();
		}

        private async Task ShowNextIntroStep()
        {
			// this is a recursive function which shows and completes each step in order until 
			// all the steps are complete which it then hides the instructions frame
			// this function is called from this page appearing
			// this function is called after each step is complete while moving to the next step

			if (!GetIntroStepComplete(1))
			{
				// Each ShowIntroStep method returns once its looping animation is committed,
				// without waiting for the user. The next step arrives through MoveToNextStep.
				await ShowIntroStep1();
				return;
			}

			if (!GetIntroStepComplete(2))
			{
				await ShowIntroStep2();
				return;
			}

			if (!GetIntroStepComplete(3))
			{
				await ShowIntroStep3();
				return;
			}

			// if all the steps are done. Hide the label
			IntroInstructionsFrame.IsVisible = false;
			// Once this is true, the swipe handlers show the one-photo alert.
			IntroStepsCompleted = true;
		}

		/// <summary>
		/// Passed as the finished callback to each intro Commit. Its arguments are the final value
		/// and whether the animation was cancelled.
		/// </summary>
		public void DoneDone(double one, bool two)
        {
			// need to do this just so the below code can make the animation end so that the continuous loop can work
			// and so it actually loops and goes back and forth instead of doing 1 loop
		}

		private void NextIntroStep_Tapped(object sender, EventArgs e)
        {
			MoveToNextStep();
		}

		private void NextIntroStep_Swiped(object sender, SwipedEventArgs e)
        {
			MoveToNextStep();
		}

		/// <summary>
		/// Checks the steps in the same order as ShowNextIntroStep, so the step marked complete is
		/// the one on screen. For example, if step 1 is done and step 2 is not, it stores step 2,
		/// aborts "swipeRightAnimation" and shows step 3. If all steps are done, nothing happens.
		/// </summary>
		public async void MoveToNextStep()
        {
			// if this is called. Cancel the animation on the finger
			// set the step as having been complete. Cancel all the animation
			// and then call ShowNextIntroStep() which will show the next step or 
			// finish the steps and close the instructions frame if there are no more steps left
			IntroFinger.CancelAnimations();

			if (!GetIntroStepComplete(1))
			{
				SetIntroStepComplete(true, 1);
				// The loop is aborted by the handle name given to Commit; without this, its repeat
				// callback keeps it running.
				this.AbortAnimation("swipeLeftAnimation");
				await ShowNextIntroStep();
				return;
			}

			if (!GetIntroStepComplete(2))
			{
				SetIntroStepComplete(true, 2);
				this.AbortAnimation("swipeRightAnimation");
				await ShowNextIntroStep();
				return;
			}

			if (!GetIntroStepComplete(3))
			{
				SetIntroStepComplete(true, 3);
				this.AbortAnimation("tapAnimation");
				await ShowNextIntroStep();
				return;
			}
		}

		public static void SetIntroStepComplete(bool value, int stepNumber)
		{
			// The key is built from the step number, so step 2 uses IntroStepComplete2. The value
			// persists across app restarts.
			Preferences.Set($"IntroStepComplete{stepNumber}", value);
		}

		public static bool GetIntroStepComplete(int stepNumber)
		{
			// A missing key reads false, so a fresh install starts the intro at step 1.
			return Preferences.Get($"IntroStepComplete{stepNumber}", false);
		}

		private async Task ShowIntroStep1()
        {
			// A duration of 0 snaps the finger back to its origin before the new hint starts.
			await IntroFinger.TranslateTo(0, 0, 0);
			await IntroInstructionsFrame.FadeTo(0, 50);
			lblIntroStep.Text = "Swipe Left To Go To The Next Photo";
			IntroInstructionsFrame.IsVisible = true;
			await IntroInstructionsFrame.FadeTo(1, 50);
			Animation animationWrapperOriginal = new Animation();
			Animation animationOriginal = new Animation(v => IntroFinger.TranslationX = v, 50, -50);
			animationWrapperOriginal.Add(0.2, 0.8, animationOriginal);
			// Runs at a 10 ms rate over 1500 ms. The finger moves from 50 to -50 between 20% and
			// 80% of the cycle (300 ms to 1200 ms), and the repeat callback returning true
			// restarts the cycle indefinitely.
			animationWrapperOriginal.Commit(this, "swipeLeftAnimation", 10, 1500, null, (v, c) => DoneDone(v, c), () => true);
		}

		private async Task ShowIntroStep2()
		{
			await IntroFinger.TranslateTo(0, 0, 0);
			await IntroInstructionsFrame.FadeTo(0, 50);
			lblIntroStep.Text = "Swipe Right To Go To The Previous Photo";
			IntroInstructionsFrame.IsVisible = true;
			await IntroInstructionsFrame.FadeTo(1, 50);
			Animation animationWrapperOriginal = new Animation();
			// The same timing as step 1 with the direction reversed, moving right from -50 to 50.
			Animation animationOriginal = new Animation(v => IntroFinger.TranslationX = v, -50, 50);
			animationWrapperOriginal.Add(0.2, 0.8, animationOriginal);
			animationWrapperOriginal.Commit(this, "swipeRightAnimation", 10, 1500, null, (v, c) => DoneDone(v, c), () => true);
		}

		private async Task ShowIntroStep3()
		{
			await IntroFinger.TranslateTo(0, 0, 0);
			await IntroInstructionsFrame.FadeTo(0, 50);
			lblIntroStep.Text = "Tap The Screen To Access The Control Panel";
			IntroTapFinger.IsVisible = true;
			IntroInstructionsFrame.IsVisible = true;
			await IntroInstructionsFrame.FadeTo(1, 50);

			Animation animationWrapper = new Animation();

			Animation animationFingerUp = new Animation(v => IntroFinger.Opacity = v, 0, 1);
			Animation animationFingerDown = new Animation(v => IntroFinger.Opacity = v, 1, 0);
			Animation animationTapFingerUp = new Animation(v => IntroTapFinger.Opacity = v, 0, 1);
			Animation animationTapFingerDown = new Animation(v => IntroTapFinger.Opacity = v, 1, 0);

			// From 0% to 10% of the cycle the finger fades in and the tap finger fades out. From
			// 50% to 60% they swap, so the two images alternate every 750 ms to suggest a tap.
			animationWrapper.Add(0.0, 0.1, animationFingerUp);
			animationWrapper.Add(0.5, 0.6, animationFingerDown);
			animationWrapper.Add(0.5, 0.6, animationTapFingerUp);
			animationWrapper.Add(0.0, 0.1, animationTapFingerDown);

			animationWrapper.Commit(this, "tapAnimation", 10, 1500, null, (v, c) => DoneDone(v, c), () => true);
		}

		private void DeviceDisplay_MainDisplayInfoChanged(object sender, DisplayInfoChangedEventArgs e)
		{
			// Any orientation other than Landscape, including Unknown, shows the vertical frame.
			// The handler runs only on a change, so the initial visibility comes from the page
			// markup.
			if(DeviceDisplay.MainDisplayInfo.Orientation == DisplayOrientation.Landscape)
			{
				DaysLeftFrameHorizontal.IsVisible = true;
				DaysLeftFrameVertical.IsVisible = false;
			}
			else
			{
				DaysLeftFrameVertical.IsVisible = true;
				DaysLeftFrameHorizontal.IsVisible = false;
			}
		}

		private void CloseFullSlideshow_Click(object sender, EventArgs e)
		{
			SlideshowTimer?.Stop();
			// this will close the full screen slideshow
			new NavigationDispatcher(Navigation).PopAsync(true);
		}

		public void SetupSlideshowIntervalPicker()
		{
			// Android gets two shorter intervals at the front of the list; other platforms start
			// at 15 minutes.
			var pickerItems = new List<string>();
			if (Device.RuntimePlatform == "Android")
			{
				pickerItems.Add("1 Min");
				pickerItems.Add("5 Min");
			}
			pickerItems.Add("15 Min");
			pickerItems.Add("30 Min");
			pickerItems.Add("1 Hr");
			pickerItems.Add("12 Hrs");
			pickerItems.Add("1 Day");

			slideshowIntervalPicker.Title = "30 Min";
			slideshowIntervalPicker.ItemsSource = pickerItems;
			// Setting SelectedItem raises SelectedIndexChanged, which _pageLoad makes the handler
			// ignore during setup.
			slideshowIntervalPicker.SelectedItem = AppSettings.SelectedSlideshowInterval;
		}

		private void OnPickerSelectedIndexChanged(object sender, EventArgs e)
		{
			if (!_pageLoad)
			{
				var picker = (Picker)sender;
				int selectedIndex = picker.SelectedIndex;

				// SelectedIndex is -1 when nothing is selected, and then the saved interval is
				// left unchanged.
				if (selectedIndex != -1)
				{
					AppSettings.SelectedSlideshowInterval = (string)picker.ItemsSource[selectedIndex];
				}

				if (Device.RuntimePlatform == "Android")
				{
					// On Android the alarm is rescheduled through the dependency service after the
					// interval changes.
					DependencyService.Get<IAlarmService>().SetSlideshowAlarm();
				}

				// Restarts the slideshow timer so the new interval takes effect immediately.
				StartSlideshowIfEnabled();
			}
		}

		public void StartSlideshowIfEnabled()
		{
			// Stops and discards any running timer before building a new one from the current
			// minute value, so the countdown restarts from zero.
			if (SlideshowTimer != null)
			{
				SlideshowTimer?.Stop();
				SlideshowTimer = null;
			}

			if (SlideshowTimer == null)
			{
				SlideshowTimer = new StoppableTimerService(TimeSpan.FromMinutes(AppSettings.SelectedSlideshowIntervalMinuteValue), LoadNextBackground);
				SlideshowTimer.Start();
			}
			else
			{
				SlideshowTimer.Start();
			}
		}

		public async void LoadNextBackground()
        {
			// AppSettingsService picks the photo; this method only displays it.
			var imageSource = new FileImageSource() { File = AppSettingsService.GetNextPhotoForSlideshow() };
			await TransitionBackgroundImage(imageSource);
		}

		public async void LoadPreviousBackground()
		{
			var imageSource = new FileImageSource() { File = AppSettingsService.GetPreviousPhotoForSlideshow() };
			await TransitionBackgroundImage(imageSource);
		}

		private async Task TransitionBackgroundImage(FileImageSource nextImage)
        {
			// The transparent image receives the new photo and fades in over 500 ms while the
			// other fades out. For example, if Image2 is at 0 it is loaded and ends at 1 with
			// Image1 at 0, so the next call takes the else branch and loads Image1.
			if(FullScreenSlideshowImage2.Opacity == 0)
            {
				FullScreenSlideshowImage2.Source = nextImage;
				await Task.WhenAll(
					FullScreenSlideshowImage1.FadeTo(0, 500),
					FullScreenSlideshowImage2.FadeTo(1, 500));
			}
			else
            {
				FullScreenSlideshowImage1.Source = nextImage;
				await Task.WhenAll(
					FullScreenSlideshowImage2.FadeTo(0, 500),
					FullScreenSlideshowImage1.FadeTo(1, 500));
			}

			// fix memory leak where images are not cleared from memory - exists on 2.3.1
			await FFImageLoading.ImageService.Instance.InvalidateCacheAsync(FFImageLoading.Cache.CacheType.All);
		}

		private void KeepScreenOn_Toggled(object sender, ToggledEventArgs e)
		{
			// Follows the switch directly, so OnAppearing and OnDisappearing override it when the
			// page opens or closes.
			DeviceDisplay.KeepScreenOn = switchKeepScreenOn.IsToggled;
		}

		public async void ShowThenHideControlPanels()
        {
			// Cancels a pending hide, so a repeated tap restarts the two-second countdown instead
			// of letting the panels hide early.
			StopTimerIfRunning();

			// Returns both panels to their origin, undoing the offsets that HideChontrolPanels
			// applies.
			await Task.WhenAll(
				this.FullScreenControlPanel.FadeTo(1, 50),
				this.FullScreenControlPanel.TranslateTo(0, 0, 50),
				this.CloseButton.FadeTo(1, 50),
				this.CloseButton.TranslateTo(0, 0, 50)
				);

			if (CloseControlPanelsTimer == null)
			{
				CloseControlPanelsTimer = new StoppableTimerService(TimeSpan.FromMilliseconds(2000), HideChontrolPanels);
				CloseControlPanelsTimer.Start();
			}
			else
			{
				CloseControlPanelsTimer.Start();
			}
		}

		public async void HideChontrolPanels()
        {
			// Fades out over 1 s while sliding over 2.5 s. The panel moves 200 down from its
			// current offset, and the close button moves to the panel's offset minus 100.
			await Task.WhenAll(
				this.FullScreenControlPanel.FadeTo(0, 1000, Easing.CubicIn),
				this.FullScreenControlPanel.TranslateTo(0, this.FullScreenControlPanel.TranslationY + 200, 2500),
				this.CloseButton.FadeTo(0, 1000, Easing.CubicIn),
				this.CloseButton.TranslateTo(0, this.FullScreenControlPanel.TranslationY - 100, 2500)
				);

			// Clears the spent timer so the next show creates a new one.
			this.StopTimerIfRunning();
		}

		public void StopTimerIfRunning()
        {
			if(CloseControlPanelsTimer != null)
            {
				CloseControlPanelsTimer?.Stop();
				CloseControlPanelsTimer = null;
            }
        }

		private void Screen_Tapped(object sender, EventArgs e)
		{
			ShowThenHideControlPanels();
		}

		private void slideshowIntervalPicker_Focused(object sender, FocusEventArgs e)
		{
			// Keeps the panel visible while the picker is open.
			StopTimerIfRunning();
		}

		private void slideshowIntervalPicker_Unfocused(object sender, FocusEventArgs e)
		{
			// Restarts the show-then-hide cycle once the picker closes.
			ShowThenHideControlPanels();
		}

		private async void ScreenSwipedLeft(object sender, SwipedEventArgs e)
		{
			// The photo changes even during the intro, but the early return below suppresses the
			// alert until the intro is finished.
			LoadNextBackground();

			if(!IntroStepsCompleted)
            {
				return;
            }

			// if there is only one photo to swipe between - display the alert
			if (AppSettings.SelectedImages.Count <= 1)
			{
				await DisplayAlert("More Photos Needed", "You only have 1 photo selected, to scroll through photos you will need to select more photos from the \"Set Photos\" page", "Close");
				ShowThenHideControlPanels();
			}
		}

		private async void ScreenSwipedRight(object sender, SwipedEventArgs e)
		{
			LoadPreviousBackground();

			if (!IntroStepsCompleted)
			{
				return;
			}

			// if there is only one photo to swipe between - display the alert
			if (AppSettings.SelectedImages.Count <= 1)
			{
				await DisplayAlert("More Photos Needed", "You only have 1 photo selected, to scroll through photos you will need to select more photos from the \"Set Photos\" page", "Close");
				ShowThenHideControlPanels();
			}
		}

		private void OpenImageLayoutPage(object sender, EventArgs e)
		{
			// Pushing the grid page runs this page's OnDisappearing, which stops the slideshow
			// until the page reappears.
			new NavigationDispatcher(Navigation).PushAsync(
			new PhotoGridPage(""));
		}

		private void FillScreen_Toggled(object sender, ToggledEventArgs e)
		{
			// AspectFill crops each photo to fill the screen, and AspectFit shows the whole photo.
			// Both images are set so the cross-fade stays consistent.
			if ((sender as Xamarin.Forms.Switch).IsToggled)
			{
				FullScreenSlideshowImage1.Aspect = Aspect.AspectFill;
				FullScreenSlideshowImage2.Aspect = Aspect.AspectFill;
			}
			else
			{
				FullScreenSlideshowImage1.Aspect = Aspect.AspectFit;
				FullScreenSlideshowImage2.Aspect = Aspect.AspectFit;
			}
		}
	}
}
