/*
 * Builds modal popups as overlays on a page's AbsoluteLayout and hands each one back as a Task
 * that completes with the user's answer. Each public method stores a fresh TaskCompletionSource in
 * one of the static tcs fields. It then either builds a Frame-based card through the private New*
 * helpers or creates a ready-made view, wires that view's buttons or events to set the result and
 * remove the overlay on the main thread, adds the overlay to pageContent and returns the task. The
 * handlers read the static field when they fire, so they complete whichever source the field holds
 * at that moment, and several methods share one field. PopUpIsOpen and SetDefaultResultsFrorAllTCS
 * inspect and settle those shared sources from outside, and the Preferences-backed
 * don't-show-again flags let OkCancelRemember and GeneralDontShowAgain resolve without showing
 * anything.
 */
using Shared.Enums;
using Shared.Models;
using Shared.Models.PackingListModels;
using Shared.Models.PackingListModels.ViewCells;
using Shared.PopUpServiceFolder.PopUpServiceViews;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using static Shared.Models.ResponseModel;

namespace Shared.PopUpServiceFolder
{
    /// <summary>
    /// Holds no instance state; every member is static, so the pending results in the fields below
    /// live for the whole app process and are shared by every page that opens a popup.
    /// </summary>
    public class PopUpService
    {
        /// <summary>
        /// Pending answer shared by most true/false popups, including the quiz, photo, prefill, PDF
        /// and congratulations popups, plus TimedMessage and PurchaseApp; each new call replaces
        /// whatever source was stored before.
        /// </summary>
        public static TaskCompletionSource<bool> tcsBool;
        /// <summary>
        /// Completed only by FirstTimeUserInfo with the picked date, or with DateTime.Now when
        /// SetDefaultResultsFrorAllTCS settles it.
        /// </summary>
        public static TaskCompletionSource<DateTime> tcsFirstTimeUserInfoDateTime;
        /// <summary>
        /// Shared by ConfirmDLOrWDWOnly, PurchasePopUpView, the UnlockPremium popups and
        /// ConfirmQuitRound; their handlers call SetResult, so each popup must raise only one
        /// closing action, because a second completion throws InvalidOperationException.
        /// </summary>
        public static TaskCompletionSource<bool> tcsConfirmEndRoundBool;
        /// <summary>
        /// Used by the WS choosers, ChangeColorCancel, GeneralOkCancelOther, OptionsCancel and
        /// EntryOkCancel; EntryOkCancel answers null on cancel, while OptionsCancel answers an
        /// empty string.
        /// </summary>
        public static TaskCompletionSource<string> tcsString;
        /// <summary>
        /// No method in this class assigns this field; PopUpIsOpen still checks it, and
        /// SetDefaultResultsFrorAllTCS settles it with null.
        /// </summary>
        public static TaskCompletionSource<List<string>> tcsListString;
        /// <summary>
        /// Set by AddItemToGroupEntryOkCancel; it completes with a filled AddItemToGroupResponse,
        /// or with null on cancel.
        /// </summary>
        public static TaskCompletionSource<AddItemToGroupResponse> tcsAddItemToGroupResponse;
        /// <summary>
        /// Set by EditExistngItemNameEntryOkCancel; it completes with the EditItemResponse, or with
        /// null on cancel.
        /// </summary>
        public static TaskCompletionSource<EditItemResponse> tcsEditItemResponse;

        /// <summary>
        /// Reports true when any of the five checked sources (string, bool, first-time date, string
        /// list, end-round bool) holds a task whose status is not RanToCompletion. A faulted or
        /// canceled task therefore counts as open, while a null field counts as closed.
        /// OptionsCancel relies on this to refuse a second popup.
        /// </summary>
        public static bool PopUpIsOpen
        {
            get
            {
                bool popupIsOpen = false;

                // Xamarin.Essentials runs the action at once when the caller is already on the
                // main thread, so in that case popupIsOpen is assigned before the return below
                // reads it.
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    if (
                        (tcsString == null || tcsString.Task == null || tcsString.Task.Status == TaskStatus.RanToCompletion) &&
                        (tcsBool == null || tcsBool.Task == null || tcsBool.Task.Status == TaskStatus.RanToCompletion) &&
                        (tcsFirstTimeUserInfoDateTime == null || tcsFirstTimeUserInfoDateTime.Task == null || tcsFirstTimeUserInfoDateTime.Task.Status == TaskStatus.RanToCompletion) &&
                        (tcsListString == null || tcsListString.Task == null || tcsListString.Task.Status == TaskStatus.RanToCompletion) &&
                        (tcsConfirmEndRoundBool == null || tcsConfirmEndRoundBool.Task == null || tcsConfirmEndRoundBool.Task.Status == TaskStatus.RanToCompletion)
                    )
                    {
                        popupIsOpen = false;
                    }
                    else
                    {
                        popupIsOpen = true;
                    }
                });

                return popupIsOpen;
            }
        }

        /// <summary>
        /// Completes every pending source it checks with a neutral answer so that awaiting callers
        /// resume: false for the bool sources, DateTime.Now for the date, and null for the string,
        /// list and add-item sources. TrySetResult ignores sources that were completed in the
        /// meantime, so calling this twice does nothing the second time.
        /// </summary>
        public static void SetDefaultResultsFrorAllTCS()
        {
            // The checks run on the main thread, the same thread as the posted click handlers that
            // also complete these sources, so the two cannot interleave.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                if (tcsBool != null && tcsBool.Task != null && (tcsBool.Task.Status != TaskStatus.RanToCompletion))
                { tcsBool.TrySetResult(false); }

                if (tcsFirstTimeUserInfoDateTime != null && tcsFirstTimeUserInfoDateTime.Task != null && (tcsFirstTimeUserInfoDateTime.Task.Status != TaskStatus.RanToCompletion))
                { tcsFirstTimeUserInfoDateTime.TrySetResult(DateTime.Now); }

                if (tcsString != null && tcsString.Task != null && (tcsString.Task.Status != TaskStatus.RanToCompletion))
                { tcsString.TrySetResult(null); }

                if (tcsListString != null && tcsListString.Task != null && (tcsListString.Task.Status != TaskStatus.RanToCompletion))
                { tcsListString.TrySetResult(null); }

                if (tcsConfirmEndRoundBool != null && tcsConfirmEndRoundBool.Task != null && (tcsConfirmEndRoundBool.Task.Status != TaskStatus.RanToCompletion))
                { tcsConfirmEndRoundBool.TrySetResult(false); }

                if (tcsAddItemToGroupResponse != null && (tcsAddItemToGroupResponse.Task.Status != TaskStatus.RanToCompletion))
                { tcsAddItemToGroupResponse.TrySetResult(null); }
            });
        }

        #region Choose WS Modal

        /// <summary>
        /// Shows ChooseWSFavoriteView and completes tcsString with whatever value its close action
        /// passes, unchanged. The result is set before the 200 ms fade-out starts, so the caller
        /// can resume while the view is still fading; the view is removed only after the fade.
        /// </summary>
        public static Task<string> ChooseWSFavoriteCancel(AbsoluteLayout pageContent)
        {
            tcsString = new TaskCompletionSource<string>();

            var contentView = new ChooseWSFavoriteView() { };
            contentView.FadeTo(0, 0); //so I can fade it in afterwhile
            // The handler may run on whatever thread the view raises the action from, so
            // everything that touches tcsString or the page's children is posted to the main
            // thread.
            contentView.CloseChooseWSFavoriteViewAction += (chosenFavorite) =>
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    tcsString.TrySetResult(chosenFavorite);
                    // The fade-out is wrapped in a thread-pool Task that posts back to the main
                    // thread, so it begins on a later main-thread turn, after TrySetResult has
                    // returned.
                    Task task = new Task(() =>
                    {
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            await contentView.FadeTo(0, 200);
                            pageContent.Children.Remove(contentView);
                        });
                    });
                    task.Start();
                });
            };

            // The view has to be in pageContent before it can animate. The fade-in below is
            // started from a thread-pool Task, so the method returns without waiting for the 200
            // ms animation.
            pageContent.Children.Add(contentView);

            Task t = new Task(() =>
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    await contentView.FadeTo(1, 200);
                });
            });
            t.Start();

            return tcsString.Task;
        }

        /// <summary>
        /// Same flow as ChooseWSFavoriteCancel, but with ChooseWSImageView; the completed string is
        /// the image value that the view's close action passes.
        /// </summary>
        public static Task<string> ChooseWSImageCancel(AbsoluteLayout pageContent)
        {
            tcsString = new TaskCompletionSource<string>();

            var contentView = new ChooseWSImageView() { };
            contentView.FadeTo(0, 0); //so I can fade it in afterwhile
            contentView.CloseChooseWSImageViewAction += (chosenImage) =>
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    tcsString.TrySetResult(chosenImage);
                    Task task = new Task(() =>
                    {
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            await contentView.FadeTo(0, 200);
                            pageContent.Children.Remove(contentView);
                        });
                    });
                    task.Start();
                });
            };

            pageContent.Children.Add(contentView);

            Task t = new Task(() =>
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    await contentView.FadeTo(1, 200);
                });
            });
            t.Start();

            return tcsString.Task;
        }

        /// <summary>
        /// Shows a font chooser that previews the current widget settings. It completes with the
        /// chosen font family, or with the currently selected family when the view closes with a
        /// null, empty or whitespace value.
        /// </summary>
        public static Task<string> ChooseWSFontCancel(AbsoluteLayout pageContent)
        {
            tcsString = new TaskCompletionSource<string>();

            // This new WidgetScreenshotModel supplies WSWidgetType, WSSelectedColor, WSDaysLeft
            // and WSSelectedFontFamily; the fallback in the close handler reads the same local
            // instance.
            var widgetScreenshotModel = new WidgetScreenshotModel();
            string colorHex;

            // Only the CircleImage widget type previews in the saved color; every other type
            // previews in black, #000000.
            if (widgetScreenshotModel.WSWidgetType == Enums.WSWidgetTypeEnum.CircleImage)
            {
                colorHex = widgetScreenshotModel.WSSelectedColor;
            }
            else
            {
                colorHex = "#000000";
            }

            var contentView = new ChooseWSFontView(widgetScreenshotModel.WSDaysLeft.ToString(), colorHex, widgetScreenshotModel.WSSelectedFontFamily) { };
            contentView.FadeTo(0, 0); //so I can fade it in afterwhile

            contentView.CloseChooseWSFontViewAction += (chosenFont) =>
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    // Example: if the saved family is X and the view closes with "  ", the task
                    // completes with X; if it closes with Y, the task completes with Y.
                    tcsString.TrySetResult(string.IsNullOrWhiteSpace(chosenFont) ? widgetScreenshotModel.WSSelectedFontFamily : chosenFont);
                    Task task = new Task(() =>
                    {
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            await contentView.FadeTo(0, 200);
                            pageContent.Children.Remove(contentView);
                        });
                    });
                    task.Start();
                });
            };

            pageContent.Children.Add(contentView);
            // Called once the view is on the page but before the fade-in is started, so the list
            // is scrolled to the saved font before it becomes visible.
            contentView.ScrollFontListToSelected();

            Task t = new Task(() =>
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    await contentView.FadeTo(1, 200);
                });
            });
            t.Start();

            return tcsString.Task;
        }
        #endregion

        #region Unlock More Options
        /// <summary>
        /// Completes tcsConfirmEndRoundBool with true only when the view raises
        /// ContinueClickedAction. Both store-link actions and the cancel action complete with
        /// false, and the store-link actions also open an external store page.
        /// </summary>
        public static Task<bool> ConfirmDLOrWDWOnly(AbsoluteLayout pageContent)
        {
            tcsConfirmEndRoundBool = new TaskCompletionSource<bool>();

            ConfirmDLOrWDWOnlyView contentView = new ConfirmDLOrWDWOnlyView()
            {
            };


            // The overlay is removed before the launcher opens the link. OpenAsync is not awaited,
            // so the caller's task is already complete whether or not the link opens.
            contentView.WDWPlayStoreLinkClickedAction += () =>
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    tcsConfirmEndRoundBool.SetResult(false);
                    pageContent.Children.Remove(contentView);
                    Xamarin.Essentials.Launcher.OpenAsync(new Uri("https://play.google.com/store/apps/details?id=com.example.worldcountdown"));
                });
            };

            contentView.DLPlayStoreLinkClickedAction += () =>
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    tcsConfirmEndRoundBool.SetResult(false);
                    pageContent.Children.Remove(contentView);
                    Xamarin.Essentials.Launcher.OpenAsync(new Uri("https://play.google.com/store/apps/details?id=com.example.landcountdown"));
                });
            };

            // This is the only path in this popup that answers true.
            contentView.ContinueClickedAction += () =>
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    tcsConfirmEndRoundBool.SetResult(true);
                    pageContent.Children.Remove(contentView);
                });
            };

            contentView.CancelPurchaseClickedAction += () =>
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    tcsConfirmEndRoundBool.SetResult(false);
                    pageContent.Children.Remove(contentView);
                });
            };

            // No fade-in is used here; the view appears at once and is removed without animation,
            // as in the other event-driven views below.
            pageContent.Children.Add(contentView);

            return tcsConfirmEndRoundBool.Task;
        }
        #endregion

        #region First Time User Info View
        /// <summary>
        /// Completes with the view's popDatePickerDate when its done action fires. No other action
        /// is wired, so the task stays pending until done is pressed or until
        /// SetDefaultResultsFrorAllTCS supplies DateTime.Now.
        /// </summary>
        public static Task<DateTime> FirstTimeUserInfo(AbsoluteLayout pageContent)
        {
            tcsFirstTimeUserInfoDateTime = new TaskCompletionSource<DateTime>();

            FirstTimeUserInfoView contentView = new FirstTimeUserInfoView()
            {
            };

            contentView.FirstTimeUserInfoDoneClickedAction += () =>
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    // The date is read when the action is handled on the main thread, so it
                    // reflects the picker value at that moment.
                    tcsFirstTimeUserInfoDateTime.SetResult(contentView.popDatePickerDate);
                    pageContent.Children.Remove(contentView);
                });
            };

            pageContent.Children.Add(contentView);

            return tcsFirstTimeUserInfoDateTime.Task;
        }
        #endregion

        #region Purchase PopUpView
        /// <summary>
        /// Only the close action is wired, so this task can complete with nothing but false,
        /// whatever happens inside the view.
        /// </summary>
        public static Task<bool> PurchasePopUpView(AbsoluteLayout pageContent)
        {
            tcsConfirmEndRoundBool = new TaskCompletionSource<bool>();

            PurchasePopUpView contentView = new PurchasePopUpView()
            {
            };


            contentView.ClosePurchasePopUpAction += () =>
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    tcsConfirmEndRoundBool.SetResult(false);
                    pageContent.Children.Remove(contentView);
                });
            };

            pageContent.Children.Add(contentView);

            return tcsConfirmEndRoundBool.Task;
        }
        #endregion

        #region UnlockPremiumForFreeBETA
        /// <summary>
        /// Both actions answer false, and the join action also opens
        /// AppSettings.CurrentAppPlayStoreLink after removing the overlay, so the caller cannot
        /// tell the two actions apart from the result.
        /// </summary>
        public static Task<bool> UnlockPremiumForFreeBETA(AbsoluteLayout pageContent)
        {
            tcsConfirmEndRoundBool = new TaskCompletionSource<bool>();

            UnlockPremiumForFreeBETAView contentView = new UnlockPremiumForFreeBETAView()
            {
            };


            contentView.JoinBetaPlayStoreLinkClickedAction += () =>
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    tcsConfirmEndRoundBool.SetResult(false);
                    pageContent.Children.Remove(contentView);
                    Xamarin.Essentials.Launcher.OpenAsync(new Uri(AppSettings.CurrentAppPlayStoreLink));
                });
            };

            contentView.CloseClickedAction += () =>
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    tcsConfirmEndRoundBool.SetResult(false);
                    pageContent.Children.Remove(contentView);
                });
            };

            pageContent.Children.Add(contentView);

            return tcsConfirmEndRoundBool.Task;
        }
        #endregion

        #region UnlockPremiumYouTubeSubscribe
        /// <summary>
        /// Same shape as UnlockPremiumForFreeBETA, with AppSettings.YouTubeChannelLink as the
        /// opened link; either action yields false.
        /// </summary>
        public static Task<bool> UnlockPremiumYouTubeSubscribe(AbsoluteLayout pageContent)
        {
            tcsConfirmEndRoundBool = new TaskCompletionSource<bool>();

            UnlockPremiumYouTubeSubscribeView contentView = new UnlockPremiumYouTubeSubscribeView()
            {
            };


            contentView.YouTubeSubscribeLinkClickedAction += () =>
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    tcsConfirmEndRoundBool.SetResult(false);
                    pageContent.Children.Remove(contentView);
                    // new Uri throws UriFormatException if the setting is not an absolute URI;
                    // that would happen inside the main-thread callback, after the result has been
                    // set and the overlay removed.
                    Xamarin.Essentials.Launcher.OpenAsync(new Uri(AppSettings.YouTubeChannelLink));
                });
            };

            contentView.CloseClickedAction += () =>
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    tcsConfirmEndRoundBool.SetResult(false);
                    pageContent.Children.Remove(contentView);
                });
            };

            pageContent.Children.Add(contentView);

            return tcsConfirmEndRoundBool.Task;
        }
        #endregion

        #region UnlockPremiumInstagramFollow
        /// <summary>
        /// Same shape again, with AppSettings.InstagramLink; the result is false for both the
        /// follow action and the close action.
        /// </summary>
        public static Task<bool> UnlockPremiumInstagramFollow(AbsoluteLayout pageContent)
        {
            tcsConfirmEndRoundBool = new TaskCompletionSource<bool>();

            UnlockPremiumInstagramFollowView contentView = new UnlockPremiumInstagramFollowView()
            {
            };


            contentView.InstagramFollowLinkClickedAction += () =>
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    tcsConfirmEndRoundBool.SetResult(false);
                    pageContent.Children.Remove(contentView);
                    Xamarin.Essentials.Launcher.OpenAsync(new Uri(AppSettings.InstagramLink));
                });
            };

            contentView.CloseClickedAction += () =>
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    tcsConfirmEndRoundBool.SetResult(false);
                    pageContent.Children.Remove(contentView);
                });
            };

            pageContent.Children.Add(contentView);

            return tcsConfirmEndRoundBool.Task;
        }
        #endregion

        #region UnlockPremiumForFreeSHARE
        /// <summary>
        /// Wires UnlockPremiumForFreeSHAREView the same way as the BETA popup, including its
        /// JoinBetaPlayStoreLinkClickedAction opening AppSettings.CurrentAppPlayStoreLink; both
        /// actions answer false.
        /// </summary>
        public static Task<bool> UnlockPremiumForFreeSHARE(AbsoluteLayout pageContent)
        {
            tcsConfirmEndRoundBool = new TaskCompletionSource<bool>();

            UnlockPremiumForFreeSHAREView contentView = new UnlockPremiumForFreeSHAREView()
            {
            };


            contentView.JoinBetaPlayStoreLinkClickedAction += () =>
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    tcsConfirmEndRoundBool.SetResult(false);
                    pageContent.Children.Remove(contentView);
                    Xamarin.Essentials.Launcher.OpenAsync(new Uri(AppSettings.CurrentAppPlayStoreLink));
                });
            };

            contentView.CloseClickedAction += () =>
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    tcsConfirmEndRoundBool.SetResult(false);
                    pageContent.Children.Remove(contentView);
                });
            };

            pageContent.Children.Add(contentView);

            return tcsConfirmEndRoundBool.Task;
        }
        #endregion

        #region Modals
        /// <summary>
        /// Single-button message popup that always answers true. Only this overload can make the
        /// backdrop transparent or pin the card near the top. It binds only for calls with six or
        /// seven arguments or with those parameters named; shorter calls bind to the four- and
        /// five-parameter overloads further down.
        /// </summary>
        public static Task<bool> GeneralOk(AbsoluteLayout pageContent, string headerText, string message, string buttonText, TextAlignment textAlignment = TextAlignment.Center, bool makeBackgroundTransparent = false, bool positionTowardsTop = false)
        {
            tcsBool = new TaskCompletionSource<bool>();

            // Passing an argument selects the NewContentView(bool) helper; argument-less calls
            // elsewhere bind to the parameterless NewContentView, which always dims the page.
            ContentView contentView = NewContentView(makeBackgroundTransparent);

            // The card sits inside a ScrollView, and the ScrollView rather than the frame is
            // faded, so a long message can scroll instead of running off the screen.
            ScrollView scrollView = new ScrollView();
            scrollView.FadeTo(0, 0); //so I can fade it in afterwhile

            var frame = NewFrame();

            // For top placement, a 125-unit top margin with Start alignment replaces the vertical
            // centering that NewFrame sets.
            if (positionTowardsTop == true)
            {
                frame.Margin = new Thickness(0, 125, 0, 0);
                frame.VerticalOptions = LayoutOptions.Start;
            }

            var outerStackLayout = new StackLayout();

            StackLayout innerStackLayout = new StackLayout()
            { Margin = 30 };

            // NewMessageLabel positions the label centered; the caller's value changes only the
            // text alignment inside it, not that position.
            Label messageLabel = NewMessageLabel();
            messageLabel.HorizontalTextAlignment = textAlignment;

            FormattedString fs = new FormattedString();
            fs.Spans.Add(NewSpan(message));

            Button okBtn = NewButton(buttonText);

            // Here the overlay is removed before the result is set, the reverse of most handlers
            // in this class; both still happen in one main-thread callback.
            okBtn.Clicked += (s, e) =>
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    pageContent.Children.Remove(contentView);
                    tcsBool.TrySetResult(true);
                }); ;
            };

            messageLabel.FormattedText = fs;

            // A null, empty or whitespace header adds no header label at all, and the message
            // moves to the top of the card.
            if (!string.IsNullOrWhiteSpace(headerText))
            {
                Label headerLabel = NewHeaderLabel(headerText);
                innerStackLayout.Children.Add(headerLabel);
            }

            innerStackLayout.Children.Add(messageLabel);
            innerStackLayout.Children.Add(okBtn);

            outerStackLayout.Children.Add(innerStackLayout);

            frame.Content = outerStackLayout;
            scrollView.Content = frame;
            contentView.Content = scrollView;

            pageContent.Children.Add(contentView);

            Task t = new Task(() =>
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    await scrollView.FadeTo(1, 200);
                });
            });
            t.Start();

            return tcsBool.Task;
        }

        /// <summary>
        /// Two-button confirm in which OK answers true and cancel answers false. The buttons sit
        /// side by side by default, or stacked when btnStackOrientation is Vertical, through
        /// NewButtonStackLayout.
        /// </summary>
        public static Task<bool> GeneralOkCancel(AbsoluteLayout pageContent, string headerText, string message, string okButtonText, string cancelButtonText, StackOrientation btnStackOrientation = StackOrientation.Horizontal, TextAlignment textAlignment = TextAlignment.Center)
        {
            tcsBool = new TaskCompletionSource<bool>();

            ContentView contentView = NewContentView();

            var frame = NewFrame();
            frame.FadeTo(0, 0); //so I can fade it in afterwhile

            var outerStackLayout = new StackLayout();

            StackLayout innerStackLayout = new StackLayout();

            // Built directly rather than through NewMessageLabel, so the label keeps the default
            // horizontal layout options and only its text alignment is set.
            Label messageLabel = new Label()
            {
                HorizontalTextAlignment = textAlignment,
            };

            FormattedString fs = new FormattedString();
            fs.Spans.Add(NewSpan(message));

            Button okBtn = NewButton(okButtonText);

            // With TrySetResult, a second tap on either button, queued before the overlay
            // disappears, is ignored rather than throwing.
            okBtn.Clicked += (s, e) =>
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    tcsBool.TrySetResult(true);
                    pageContent.Children.Remove(contentView);
                });
            };

            Button cancelBtn = NewButton(cancelButtonText);

            cancelBtn.Clicked += (s, e) =>
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    tcsBool.TrySetResult(false);
                    pageContent.Children.Remove(contentView);
                });
            };

            messageLabel.FormattedText = fs;

            if (!string.IsNullOrWhiteSpace(headerText))
            {
                Label headerLabel = NewHeaderLabel(headerText);
                innerStackLayout.Children.Add(headerLabel);
            }

            innerStackLayout.Children.Add(messageLabel);
            innerStackLayout.Children.Add(NewButtonStackLayout(okBtn, cancelBtn, null, btnStackOrientation));

            outerStackLayout.Children.Add(innerStackLayout);

            frame.Content = outerStackLayout;
            contentView.Content = frame;

            pageContent.Children.Add(contentView);

            Task t = new Task(() =>
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    await frame.FadeTo(1, 200);
                });
            }); t.Start();

            return tcsBool.Task;
        }

        /// <summary>
        /// Three-button choice that answers with the fixed strings choice1, choice2 or choice3 for
        /// the first, second and third button, whatever the captions are, so callers compare
        /// against those literals.
        /// </summary>
        public static Task<string> GeneralOkCancelOther(AbsoluteLayout pageContent, string headerText, string message, string choice1ButtonText, string choice2ButtonText, string choice3ButtonText, StackOrientation btnStackOrientation = StackOrientation.Horizontal, TextAlignment textAlignment = TextAlignment.Center)
        {
            tcsString = new TaskCompletionSource<string>();

            ContentView contentView = NewContentView();

            var frame = NewFrame();
            frame.FadeTo(0, 0); //so I can fade it in afterwhile

            var outerStackLayout = new StackLayout();

            StackLayout innerStackLayout = new StackLayout();

            Label messageLabel = new Label()
            {
                HorizontalTextAlignment = textAlignment,
            };

            FormattedString fs = new FormattedString();
            fs.Spans.Add(NewSpan(message));

            Button choice1Btn = NewButton(choice1ButtonText);
            choice1Btn.Clicked += (s, e) =>
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    // SetResult here means only one button tap per popup may be handled; a second
                    // tap processed before the overlay leaves would throw
                    // InvalidOperationException.
                    tcsString.SetResult("choice1");
                    pageContent.Children.Remove(contentView);
                });
            };

            Button choice2Btn = NewButton(choice2ButtonText);
            choice2Btn.Clicked += (s, e) =>
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    tcsString.SetResult("choice2");
                    pageContent.Children.Remove(contentView);
                });
            };

            Button choice3Btn = NewButton(choice3ButtonText);

            choice3Btn.Clicked += (s, e) =>
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    tcsString.SetResult("choice3");
                    pageContent.Children.Remove(contentView);
                });
            };


            messageLabel.FormattedText = fs;

            if (!string.IsNullOrWhiteSpace(headerText))
            {
                Label headerLabel = NewHeaderLabel(headerText);
                innerStackLayout.Children.Add(headerLabel);
            }

            innerStackLayout.Children.Add(messageLabel);
            innerStackLayout.Children.Add(NewButtonStackLayout(choice1Btn, choice2Btn, choice3Btn, btnStackOrientation));

            outerStackLayout.Children.Add(innerStackLayout);

            frame.Content = outerStackLayout;
            contentView.Content = frame;

            pageContent.Children.Add(contentView);

            Task t = new Task(() =>
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    await frame.FadeTo(1, 200);
                });
            }); t.Start();

            return tcsString.Task;
        }
        #endregion

        #region SelectGroupList
        /// <summary>
        /// Lists the options as borderless buttons and answers with the tapped button's Text, or
        /// with an empty string when the dimmed area is tapped. Equal option strings cannot be told
        /// apart, and an empty option would read the same as a cancel.
        /// </summary>
        public static Task<string> OptionsCancel(AbsoluteLayout pageContent, string headerLabelText, List<string> options)
        {
            // When another popup is pending, no overlay is shown and tcsString is left untouched;
            // a throwaway source completes with an empty string, which the caller reads as a
            // cancel.
            if (PopUpIsOpen == true)
            {
                TaskCompletionSource<string> JunkTCS = new TaskCompletionSource<string>();
                MainThread.BeginInvokeOnMainThread(() => { JunkTCS.TrySetResult(""); });
                return JunkTCS.Task;
            }

            tcsString = new TaskCompletionSource<string>();

            ContentView contentView = NewContentView();

            // A 5-unit padding on every side replaces the 20-unit left and right padding that
            // NewContentView set.
            contentView.Padding = new Thickness(5);

            //clicking outside of the container...this is now default if they click outside of the container they selected=cancel
            TapGestureRecognizer popupTGR = new TapGestureRecognizer();
            popupTGR.Tapped += (s, e) =>
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    tcsString.TrySetResult("");
                    pageContent.Children.Remove(contentView);
                });
            };
            contentView.GestureRecognizers.Add(popupTGR);

            Label headerLabel = NewHeaderLabel(headerLabelText, LayoutOptions.CenterAndExpand);

            var frame = NewFrame();

            frame.FadeTo(0, 0); //so I can fade it in afterwhile

            var outerStackLayout = new StackLayout();
            outerStackLayout.Children.Add(headerLabel);

            // One button per entry in options, in list order; a null list throws
            // NullReferenceException here, and an empty list shows only the header.
            foreach (string opt in options)
            {
                Button btn = NewButton(opt);
                btn.BackgroundColor = Color.Transparent;
                btn.BorderColor = Color.Transparent;
                btn.Clicked += (s, e) =>
                {
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        // The caption is read from the sender rather than from the loop variable,
                        // so each handler reports the button that was actually tapped.
                        Button btnSender = s as Button;
                        tcsString.SetResult(btnSender.Text);
                        pageContent.Children.Remove(contentView);
                    });
                };
                outerStackLayout.Children.Add(btn);
            }

            frame.Content = outerStackLayout;
            // Start overrides the vertical centering from NewFrame, so the card moves to the top
            // of the overlay.
            frame.VerticalOptions = LayoutOptions.Start;
            frame.HorizontalOptions = LayoutOptions.End;//align it underneath and to the right of the list element

            contentView.Content = frame;

            pageContent.Children.Add(contentView);

            Task t = new Task(() =>
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    await frame.FadeTo(1, 200);
                });
            });
            t.Start();

            return tcsString.Task;
        }
        #endregion

        #region OkCancelRemember
        /// <summary>
        /// Confirm popup with a Remember my choice checkbox. Once the stored DontShowAgain flag for
        /// popUpType is true, later calls show nothing and answer with the stored RememberValue
        /// instead.
        /// </summary>
        public static Task<bool> OkCancelRemember(AbsoluteLayout pageContent, Enums.PopUpTypeEnum popUpType, string headerText, string message, string okButtonText, string cancelButtonText, StackOrientation btnStackOrientation = StackOrientation.Horizontal)
        {
            tcsBool = new TaskCompletionSource<bool>();

            // Example: the user ticks the box and taps Cancel, which stores DontShowAgain=true and
            // RememberValue=false; the next call for the same popUpType returns false without any
            // overlay.
            if (GetDontShowAgain(popUpType))
            {
                // The result is set through the main thread, the same way as on the interactive
                // path.
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    tcsBool.TrySetResult(GetRememberValue(popUpType));
                });

                return tcsBool.Task;
            }

            ContentView contentView = NewContentView();

            var frame = NewFrame();
            frame.FadeTo(0, 0); //so I can fade it in afterwhile

            var outerStackLayout = new StackLayout();

            StackLayout innerStackLayout = new StackLayout();

            Label messageLabel = new Label()
            {
                HorizontalTextAlignment = TextAlignment.Center,
            };

            FormattedString fs = new FormattedString();
            fs.Spans.Add(NewSpan(message));

            Button okBtn = NewButton(okButtonText);

            okBtn.Clicked += (s, e) =>
            {
                // The flag is read again at click time because the checkbox writes it to
                // Preferences as soon as it changes; a box ticked and then unticked leaves the
                // flag false and stores no remembered value.
                if (GetDontShowAgain(popUpType))
                {
                    SetRememberValue(true, popUpType);
                }

                MainThread.BeginInvokeOnMainThread(() =>
                {
                    tcsBool.TrySetResult(true);
                    pageContent.Children.Remove(contentView);
                });
            };

            Button cancelBtn = NewButton(cancelButtonText);

            cancelBtn.Clicked += (s, e) =>
            {
                if (GetDontShowAgain(popUpType))
                {
                    SetRememberValue(false, popUpType);
                }
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    tcsBool.TrySetResult(false);
                    pageContent.Children.Remove(contentView);
                });
            };

            messageLabel.FormattedText = fs;

            if (!string.IsNullOrWhiteSpace(headerText))
            {
                Label headerLabel = NewHeaderLabel(headerText);
                innerStackLayout.Children.Add(headerLabel);
            }

            innerStackLayout.Children.Add(messageLabel);
            innerStackLayout.Children.Add(NewButtonStackLayout(okBtn, cancelBtn, null, btnStackOrientation));

            // The checkbox starts unticked; the popup is shown only while the stored flag is
            // false, so the box and the flag agree when it opens.
            innerStackLayout.Children.Add(NewDontShowAgainRememberStackLayout(popUpType));

            outerStackLayout.Children.Add(innerStackLayout);

            frame.Content = outerStackLayout;
            contentView.Content = frame;

            pageContent.Children.Add(contentView);

            Task t = new Task(() =>
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    await frame.FadeTo(1, 200);
                });
            });
            t.Start();

            return tcsBool.Task;
        }
        #endregion

        #region Pics Modal
        /// <summary>
        /// Shows a fixed delete question with the photo's thumbnail and answers true for Delete and
        /// false for Cancel. photoThumbPath is a file path loaded with ImageSource.FromFile into a
        /// 200 by 200 aspect-fit box.
        /// </summary>
        public static Task<bool> ConfirmDeletePhoto(AbsoluteLayout pageContent, string photoThumbPath)
        {
            tcsBool = new TaskCompletionSource<bool>();

            ContentView contentView = NewContentView();

            var frame = NewFrame();
            frame.FadeTo(0, 0); //so I can fade it in afterwhile

            var outerStackLayout = new StackLayout();

            StackLayout innerStackLayout = new StackLayout()
            { Margin = 30 };

            Label messageLabel = new Label()
            {
                HorizontalTextAlignment = TextAlignment.Center,
            };

            FormattedString fs = new FormattedString();
            fs.Spans.Add(NewSpan("Are you sure you want to delete the following photo?"));

            Image thumbImage = new Image()
            {
                WidthRequest = 200,
                HeightRequest = 200,
                Aspect = Aspect.AspectFit,
                Source = ImageSource.FromFile(photoThumbPath)
            };

            Button delBtn = NewButton("Delete");

            delBtn.Clicked += (s, e) =>
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    tcsBool.TrySetResult(true);
                    pageContent.Children.Remove(contentView);
                });
            };

            Button cancelBtn = NewButton("Cancel");

            cancelBtn.Clicked += (s, e) =>
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    tcsBool.TrySetResult(false);
                    pageContent.Children.Remove(contentView);
                });
            };

            messageLabel.FormattedText = fs;

            innerStackLayout.Children.Add(messageLabel);
            innerStackLayout.Children.Add(thumbImage);
            // The default horizontal orientation of NewButtonStackLayout puts Delete and Cancel
            // side by side.
            innerStackLayout.Children.Add(NewButtonStackLayout(delBtn, cancelBtn, null));

            outerStackLayout.Children.Add(innerStackLayout);

            frame.Content = outerStackLayout;
            contentView.Content = frame;

            pageContent.Children.Add(contentView);

            Task t = new Task(() =>
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    await frame.FadeTo(1, 200);
                });
            });
            t.Start();

            return tcsBool.Task;
        }

        /// <summary>
        /// Celebrates newly unlocked photos and shows each one. With lastOne true, it states that
        /// every photo is unlocked and offers only Close (false); otherwise it states
        /// newPhotos.Count and offers Unlock More! (true) or Close (false).
        /// </summary>
        public static Task<bool> CongratulationsTwoNewPhotos(AbsoluteLayout pageContent, List<string> newPhotos, bool lastOne)
        {
            tcsBool = new TaskCompletionSource<bool>();

            ContentView contentView = NewContentView();

            var frame = NewFrame();
            frame.FadeTo(0, 0); //so I can fade it in afterwhile

            var outerStackLayout = new StackLayout();

            StackLayout innerStackLayout = new StackLayout()
            { Margin = 30 };


            Label messageLabel = new Label()
            {
                HorizontalTextAlignment = TextAlignment.Center,
            };

            FormattedString fs = new FormattedString();

            if (lastOne == true)
            {
                fs.Spans.Add(NewSpan("Congratulations...\nYou Unlocked All Of The Locked Photos!"));
            }
            else
            {
                // Example: two names in newPhotos give "Congratulations..." on one line and "You
                // Unlocked 2 Photos!" on the next, split by the escaped line break.
                fs.Spans.Add(NewSpan(string.Format("Congratulations...\nYou Unlocked {0} Photos!", newPhotos.Count)));
            }

            StackLayout imageStack = new StackLayout()
            {
                Orientation = StackOrientation.Horizontal
            };

            // Each name becomes an embedded-resource id, so a name N loads Shared.Images.N.jpg;
            // names must match the resource names exactly.
            foreach (string photoName in newPhotos)
            {
                Image thumbImage = new Image()
                {
                    WidthRequest = 125,
                    HeightRequest = 125,
                    Aspect = Aspect.AspectFit,
                    Source = ImageSource.FromResource("Shared.Images." + photoName + ".jpg"),
                    HorizontalOptions = LayoutOptions.CenterAndExpand
                };

                imageStack.Children.Add(thumbImage);
            }

            // The thumbnails scroll sideways, so any number of 125-wide images fits within the
            // card's width.
            ScrollView imageScrollView = new ScrollView()
            {
                Orientation = ScrollOrientation.Horizontal,
            };
            imageScrollView.Content = imageStack;

            messageLabel.FormattedText = fs;

            innerStackLayout.Children.Add(messageLabel);

            Button yesUnlockMoreBtn = NewButton("Unlock More!");

            yesUnlockMoreBtn.Clicked += (s, e) =>
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    tcsBool.TrySetResult(true);
                    pageContent.Children.Remove(contentView);
                });
            };

            Button closeBtn = NewButton("Close");

            closeBtn.Clicked += (s, e) =>
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    tcsBool.TrySetResult(false);
                    pageContent.Children.Remove(contentView);
                });
            };

            outerStackLayout.Children.Add(innerStackLayout);

            outerStackLayout.Children.Add(imageScrollView);

            // The Unlock More! button is built in both cases but added only when more photos
            // remain.
            if (lastOne == true)
            {
                outerStackLayout.Children.Add(closeBtn);
            }
            else
            {
                outerStackLayout.Children.Add(NewMessageLabel("Would you like to watch another short video to unlock 2 additional photos?"));

                outerStackLayout.Children.Add(NewButtonStackLayout(yesUnlockMoreBtn, closeBtn, null));
            }

            frame.Content = outerStackLayout;
            contentView.Content = frame;

            pageContent.Children.Add(contentView);

            Task t = new Task(() =>
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    await frame.FadeTo(1, 200);
                });
            });
            t.Start();

            return tcsBool.Task;
        }
        #endregion

        /// <summary>
        /// Informational popup with a Don't show this message again checkbox; it always answers
        /// true. When the stored DontShowAgain flag for popUpType is already set, it answers true
        /// at once without showing anything.
        /// </summary>
        public static Task<bool> GeneralDontShowAgain(AbsoluteLayout pageContent, Enums.PopUpTypeEnum popUpType, string headerText, string message)
        {
            tcsBool = new TaskCompletionSource<bool>();

            if (GetDontShowAgain(popUpType))
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    tcsBool.TrySetResult(true);
                });

                return tcsBool.Task;
            }

            ContentView contentView = NewContentView();

            var frame = NewFrame();
            frame.FadeTo(0, 0); //so I can fade it in afterwhile

            var outerStackLayout = new StackLayout();

            StackLayout innerStackLayout = new StackLayout();

            // The text is left-aligned here, unlike the centered message of the other confirm
            // popups.
            Label messageLabel = new Label()
            {
                HorizontalTextAlignment = TextAlignment.Start,
            };

            FormattedString fs = new FormattedString();
            fs.Spans.Add(NewSpan(message));

            Button okBtn = NewButton("OK");

            okBtn.Clicked += (s, e) =>
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    tcsBool.TrySetResult(true);
                    pageContent.Children.Remove(contentView);
                });
            };

            messageLabel.FormattedText = fs;

            if (!string.IsNullOrWhiteSpace(headerText))
            {
                Label headerLabel = NewHeaderLabel(headerText);
                innerStackLayout.Children.Add(headerLabel);
            }

            innerStackLayout.Children.Add(messageLabel);

            // The checkbox sits between the message and the OK button and writes the flag the
            // moment it changes, so the choice is kept even if the task is later settled by
            // SetDefaultResultsFrorAllTCS instead of OK.
            innerStackLayout.Children.Add(NewDontShowAgainStackLayout(popUpType));

            innerStackLayout.Children.Add(okBtn);

            outerStackLayout.Children.Add(innerStackLayout);

            frame.Content = outerStackLayout;
            contentView.Content = frame;

            pageContent.Children.Add(contentView);

            Task t = new Task(() =>
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    await frame.FadeTo(1, 200);
                });
            });
            t.Start();

            return tcsBool.Task;
        }

        /// <summary>
        /// Flashes a colored message card for about 1.3 seconds and then removes it: a 100 ms
        /// fade-in, a 200 ms hold and a 1000 ms fade-out. It is async void, so callers cannot await
        /// it. The tcsBool it creates lets PopUpIsOpen report the flash as an open popup while it
        /// lasts.
        /// </summary>
        public static async void TimedMessage(AbsoluteLayout pageContent, string color, string message)
        {
            tcsBool = new TaskCompletionSource<bool>();

            ContentView contentView = NewContentView();
            // The overlay behind the card is fully transparent, so the page stays visible around
            // the card.
            contentView.BackgroundColor = Color.Transparent;

            var frame = NewFrame();
            frame.FadeTo(0, 0); //so I can fade it in afterwhile

            // color must be a hex string that Color.FromHex accepts, such as #RRGGBB; the white
            // border sets the card off from the page.
            frame.BackgroundColor = Color.FromHex(color);
            frame.BorderColor = Color.White;

            var outerStackLayout = new StackLayout();

            StackLayout innerStackLayout = new StackLayout()
            { Margin = 30 };

            Label messageLabel = NewMessageLabel(message);
            messageLabel.FontSize = 20;
            messageLabel.TextColor = Color.White;

            innerStackLayout.Children.Add(messageLabel);

            outerStackLayout.Children.Add(innerStackLayout);

            frame.Content = outerStackLayout;
            contentView.Content = frame;

            pageContent.Children.Add(contentView);

            // The animations and the removal are awaited directly in this method rather than
            // posted through MainThread, so they continue on whatever context the caller started
            // on.
            await frame.FadeTo(1, 100);

            await Task.Delay(200);

            await frame.FadeTo(0, 1000);

            tcsBool.TrySetResult(true);
            pageContent.Children.Remove(contentView);
        }

        #region Don't Show Again...xamarin why did they make this so complicated
        /// <summary>
        /// Each preference key joins a prefix with the enum member's name, so renaming a
        /// PopUpTypeEnum member makes it read the default again and leaves the old value stored.
        /// </summary>
        public static void SetDontShowAgain(bool value, PopUpTypeEnum popUpType)
        {
            Preferences.Set("DontShowAgain" + popUpType.ToString(), value);
        }

        /// <summary>
        /// A missing key reads as false, so each popup type keeps showing until its checkbox is
        /// ticked.
        /// </summary>
        public static bool GetDontShowAgain(PopUpTypeEnum popUpType)
        {
            var retval = Preferences.Get("DontShowAgain" + popUpType.ToString(), false); ;
            return retval;
        }

        /// <summary>
        /// RememberValue uses its own prefix, so each popUpType stores the flag and the remembered
        /// answer as two separate booleans.
        /// </summary>
        public static void SetRememberValue(bool value, PopUpTypeEnum popUpType)
        {
            Preferences.Set("RememberValue" + popUpType.ToString(), value);
        }

        /// <summary>
        /// Defaults to false. OkCancelRemember reads it only when the matching DontShowAgain flag
        /// is true.
        /// </summary>
        public static bool GetRememberValue(PopUpTypeEnum popUpType)
        {
            var retval = Preferences.Get("RememberValue" + popUpType.ToString(), false);
            return retval;
        }
        #endregion


        #region Modal Utilities
        /// <summary>
        /// Makes a full-page image from the embedded BlurOverlay.jpg at the given opacity; the
        /// proportional bounds (0,0,1,1) with AbsoluteLayoutFlags.All stretch it over the whole
        /// AbsoluteLayout.
        /// </summary>
        private static Image NewBackgroundBlurImage(double opacityLevel)
        {
            var retImage = new Image
            {
                Source = ImageSource.FromResource("Shared.Images.BlurOverlay.jpg"),
                Opacity = opacityLevel,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Aspect = Aspect.Fill,
            };

            AbsoluteLayout.SetLayoutBounds(retImage, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(retImage, AbsoluteLayoutFlags.All);

            return retImage;
        }
        /// <summary>
        /// Creates the full-screen overlay that hosts a popup. A call with no argument binds to the
        /// parameterless overload further down, so only an explicit argument reaches this one.
        /// #99000000 is black with alpha 0x99 (153 of 255, about 60%), which dims the page while
        /// leaving it visible.
        /// </summary>
        private static ContentView NewContentView(bool makeBackgroundTransparent = false)
        {
            var retView = new ContentView
            {
                ClassId = typeof(PopUpService).Name,//this is how I will let the PageTransistionService know had this problem...13 years of mobile dev and never had a problem with a popup being stuck



                IsVisible = true,
                Padding = new Thickness(20, 0, 20, 0),

                //background full transparent for dynamic pages...or this will mess with dynamic

                BackgroundColor = makeBackgroundTransparent ? Color.Transparent : Color.FromHex("#99000000"),
            };

            // Proportional bounds (0,0,1,1) with AbsoluteLayoutFlags.All size the overlay to its
            // whole parent, so the dimming covers every edge of pageContent.
            AbsoluteLayout.SetLayoutBounds(retView, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(retView, AbsoluteLayoutFlags.All);

            return retView;
        }

        /// <summary>
        /// Text is left unset for a null, empty or whitespace argument, so callers can assign
        /// FormattedText afterwards to an empty label.
        /// </summary>
        private static Label NewMessageLabel(string labelText = "")
        {
            Label retLabel = new Label()
            {
                HorizontalTextAlignment = TextAlignment.Center,
            };

            if (!string.IsNullOrWhiteSpace(labelText))
            {
                retLabel.Text = labelText;
            }

            retLabel.HorizontalOptions = LayoutOptions.CenterAndExpand;

            return retLabel;
        }

        /// <summary>
        /// Bold, underlined, black header with 10 units of space below it. Its horizontal layout is
        /// StartAndExpand unless the caller passes options, as OptionsCancel and the
        /// congratulations popups do with CenterAndExpand.
        /// </summary>
        private static Label NewHeaderLabel(string headerText, LayoutOptions? passedInLayoutOptions = null)
        {
            LayoutOptions layoutOptions = LayoutOptions.StartAndExpand; //was center and expand
            if (passedInLayoutOptions.HasValue)
            {
                layoutOptions = passedInLayoutOptions.Value;
            }

            Label retLabel = new Label()
            {
                HorizontalTextAlignment = TextAlignment.Center,
                FontAttributes = FontAttributes.Bold,
            };

            retLabel.HorizontalOptions = layoutOptions;
            retLabel.Text = headerText;
            retLabel.Margin = new Thickness(0, 0, 0, 10);
            retLabel.TextColor = Color.Black;
            retLabel.TextDecorations = TextDecorations.Underline;

            return retLabel;
        }

        /// <summary>
        /// A one-argument call binds here rather than to NewEntry(string, string), because this
        /// overload needs no defaulted parameters; it never sets Text.
        /// </summary>
        private static Entry NewEntry(string placeHolderText)
        {
            return new Entry
            {
                Placeholder = placeHolderText,
                Keyboard = Keyboard.Text,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                ClearButtonVisibility = ClearButtonVisibility.WhileEditing,
            };
        }

        /// <summary>
        /// The Title acts as the placeholder until an item is chosen; the picker fills the
        /// available width.
        /// </summary>
        private static Picker NewPicker(string pickerPlaceHolderText)
        {
            return new Picker()
            {
                Title = pickerPlaceHolderText,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
            };
        }

        /// <summary>
        /// The common card: 20-unit padding, corner radius 25, full width and vertical centering.
        /// Callers override VerticalOptions and Margin to move it.
        /// </summary>
        private static Frame NewFrame()
        {
            return new Frame
            {
                Padding = new Thickness(20, 20, 20, 20),
                CornerRadius = 25,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center,
            };
        }

        /// <summary>
        /// Uses the platform's Small named size for Label and black text; bold or italic come only
        /// from fontAttribute.
        /// </summary>
        private static Span NewSpan(string text, FontAttributes fontAttribute = FontAttributes.None)
        {
            return new Span
            {
                Text = text,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                TextColor = Color.Black,
                FontAttributes = fontAttribute,
            };
        }

        /// <summary>
        /// The Uri is built only when the span is tapped, so a malformed url fails with
        /// UriFormatException at tap time, not when the popup is built.
        /// </summary>
        private static Span NewHyperLinkSpan(string url, string linkText)
        {
            var retSpan = new Span
            {
                Text = linkText,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                TextColor = Color.Blue,
                TextDecorations = TextDecorations.Underline
            };

            retSpan.GestureRecognizers.Add(new TapGestureRecognizer()
            {
                Command = new Command(() => Xamarin.Essentials.Launcher.OpenAsync(new Uri(url)))
            });

            return retSpan;
        }

        /// <summary>
        /// The Remember my choice box writes the same DontShowAgain key as the plain
        /// don't-show-again box; OkCancelRemember pairs it with RememberValue when a button is
        /// clicked.
        /// </summary>
        private static StackLayout NewDontShowAgainRememberStackLayout(PopUpTypeEnum popUpType)
        {
            StackLayout retLayout = new StackLayout()
            {
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(0, 30, 0, 5)
            };


            Label checkboxLabel = new Label()
            {
                Text = "Remember my choice.",
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = Color.Black
            };

            CheckBox checkBox = new CheckBox();
            // Every change is written straight to Preferences rather than held until a button is
            // pressed.
            checkBox.CheckedChanged += (s, e) =>
            {
                SetDontShowAgain(e.Value, popUpType);
            };

            retLayout.Children.Add(checkBox);
            retLayout.Children.Add(checkboxLabel);

            return retLayout;
        }

        /// <summary>
        /// Identical to the remember variant except for the label text; both store under
        /// DontShowAgain plus the popUpType name.
        /// </summary>
        private static StackLayout NewDontShowAgainStackLayout(PopUpTypeEnum popUpType)
        {
            StackLayout retLayout = new StackLayout()
            {
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(0, 30, 0, 5)
            };


            Label checkboxLabel = new Label()
            {
                Text = "Don't show this message again.",
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = Color.Black
            };

            CheckBox checkBox = new CheckBox();
            checkBox.CheckedChanged += (s, e) =>
            {
                SetDontShowAgain(e.Value, popUpType);
            };

            retLayout.Children.Add(checkBox);
            retLayout.Children.Add(checkboxLabel);

            return retLayout;
        }

        /// <summary>
        /// The height is 30, or 50 when the caption contains a line break, and the corner radius is
        /// half the height, 15 or 25, which makes the ends fully round. buttonText must not be
        /// null, since Contains is called on it.
        /// </summary>
        private static Button NewButton(string buttonText)
        {
            int height = 30;

            if (buttonText.Contains("\n"))
            {
                //double the height
                height = 50;
            }

            Button retbutton = new Button()
            {
                Text = buttonText,
                Margin = new Thickness(0, 10, 0, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = height,
                CornerRadius = Convert.ToInt32(Math.Floor(Convert.ToDecimal(height / 2))),
                BorderColor = Color.DarkGray,
                BorderWidth = 1,
                BackgroundColor = Color.FromHex("#e8e8e8"),
                Padding = new Thickness(10, 0, 10, 0)
            };

            // Only a caption exactly equal to OK gets the fixed width of 60; other captions keep
            // FillAndExpand.
            if (new List<string> { "OK", "OK" }.Contains(buttonText))
            {
                retbutton.WidthRequest = 60;
            }

            return retbutton;
        }

        /// <summary>
        /// button1 and button2 are required because they are dereferenced at once; button3 is added
        /// only when it is non-null. Every added button is switched to CenterAndExpand, replacing
        /// the FillAndExpand set by NewButton, so the buttons share the extra space in the row.
        /// </summary>
        private static StackLayout NewButtonStackLayout(Button button1, Button button2, Button button3, StackOrientation stackOrientation = StackOrientation.Horizontal)
        {
            StackLayout retStackLayout = new StackLayout()
            {
                Orientation = stackOrientation,
                Margin = new Thickness(0, 20, 0, 5)
            };

            button1.HorizontalOptions = LayoutOptions.CenterAndExpand;
            button2.HorizontalOptions = LayoutOptions.CenterAndExpand;

            retStackLayout.Children.Add(button1);
            retStackLayout.Children.Add(button2);

            if (button3 != null)
            {
                button3.HorizontalOptions = LayoutOptions.CenterAndExpand;
                retStackLayout.Children.Add(button3);
            }

            return retStackLayout;
        }

        /// <summary>
        /// Adds PurchaseOverlayView and returns the task from tcsBool without wiring any event or
        /// removing the view, so the task completes only when other code sets tcsBool, for instance
        /// SetDefaultResultsFrorAllTCS answering false.
        /// </summary>
        public static Task<bool> PurchaseApp(AbsoluteLayout pageContent)
        {
            tcsBool = new TaskCompletionSource<bool>();

            var contentView = new PurchaseOverlayView();

            pageContent.Children.Add(contentView);

            return tcsBool.Task;
        }

        /// <summary>
        /// An exact four-argument call binds here, because C# prefers the overload that needs no
        /// omitted optional parameters. This version fades the frame rather than a ScrollView.
        /// Only this overload accepts three arguments; the button then reads "Close".
        /// </summary>
        public static Task<bool> GeneralOk(AbsoluteLayout pageContent, string headerText, string message, string buttonText = "Close")
        {
            // Unlike the seven-parameter overload, this one keeps the label's centered text with
            // no way to change it, always dims the page, and fades the frame directly without a
            // ScrollView.
            tcsBool = new TaskCompletionSource<bool>();

            ContentView contentView = NewContentView();

            var frame = NewFrame();
            frame.FadeTo(0, 0); //so I can fade it in afterwhile

            var outerStackLayout = new StackLayout();

            StackLayout innerStackLayout = new StackLayout()
            { Margin = 30 };

            Label messageLabel = NewMessageLabel("");

            FormattedString fs = new FormattedString();
            fs.Spans.Add(NewSpan(message));

            Button okBtn = NewButton(buttonText);

            okBtn.Clicked += (s, e) =>
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    tcsBool.TrySetResult(true);
                    pageContent.Children.Remove(contentView);
                });
            };

            messageLabel.FormattedText = fs;

            if (!string.IsNullOrWhiteSpace(headerText))
            {
                Label headerLabel = NewHeaderLabel(headerText);
                innerStackLayout.Children.Add(headerLabel);
            }

            innerStackLayout.Children.Add(messageLabel);
            innerStackLayout.Children.Add(okBtn);

            outerStackLayout.Children.Add(innerStackLayout);

            frame.Content = outerStackLayout;
            contentView.Content = frame;

            pageContent.Children.Add(contentView);

            Task t = new Task(() =>
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    await frame.FadeTo(1, 200);
                });
            });
            t.Start();

            return tcsBool.Task;
        }



        /// <summary>
        /// Shows every predefined packing-list group as a tappable list; each tap toggles a model's
        /// Selected flag. OK passes the whole list, selected or not, to
        /// PackingListService.SetAllListsToPredefined and answers true, and there is no cancel
        /// button.
        /// </summary>
        public static Task<bool> SelectGroupsToPreFillListItems(AbsoluteLayout pageContent, string headerText, string message, string okButtonText)
        {
            tcsBool = new TaskCompletionSource<bool>();

            ContentView contentView = NewContentView();

            var frame = NewFrame();
            frame.FadeTo(0, 0); //so I can fade it in afterwhile

            var outerStackLayout = new StackLayout();

            StackLayout innerStackLayout = new StackLayout();

            Label messageLabel = new Label()
            {
                HorizontalTextAlignment = TextAlignment.Center,
            };

            FormattedString fs = new FormattedString();
            fs.Spans.Add(NewSpan(message));

            // The taps below change these model objects in place, and the OK handler hands the
            // same objects back through ItemsSource.
            List<PreFillListItemsModel> itemsSource = PreDefinedPackingListItems.GetAllGroupsList();

            var listView = new ListView();
            listView.ItemTemplate = new DataTemplate(typeof(PrefillViewCell));
            listView.SeparatorVisibility = SeparatorVisibility.None;
            listView.HasUnevenRows = true;
            listView.ItemsSource = itemsSource;
            // Taps that carry no item are ignored. Clearing SelectedItem removes the row highlight
            // and lets the same row be tapped again to toggle it back.
            listView.ItemTapped += (s, e) =>
            {
                if (e.Item == null)
                {
                    return;
                }

                PreFillListItemsModel passedInCell = e.Item as PreFillListItemsModel;

                passedInCell.Selected = !passedInCell.Selected;

                (s as ListView).SelectedItem = null;
            };

            Button okBtn = NewButton(okButtonText);

            okBtn.Clicked += (s, e) =>
            {
                // Called before the result is posted, so the call is made before the awaiting
                // caller resumes; the cast recovers the List assigned to ItemsSource above.
                PackingListService.SetAllListsToPredefined(listView.ItemsSource as List<PreFillListItemsModel>);

                MainThread.BeginInvokeOnMainThread(() =>
                {
                    tcsBool.TrySetResult(true);
                    pageContent.Children.Remove(contentView);
                });
            };

            messageLabel.FormattedText = fs;

            if (!string.IsNullOrWhiteSpace(headerText))
            {
                Label headerLabel = NewHeaderLabel(headerText);
                innerStackLayout.Children.Add(headerLabel);
            }

            innerStackLayout.Children.Add(messageLabel);
            innerStackLayout.Children.Add(listView);
            innerStackLayout.Children.Add(okBtn);

            outerStackLayout.Children.Add(innerStackLayout);

            frame.Content = outerStackLayout;
            // Start alignment with 10-unit margins pins the card near the top edge instead of
            // centering it.
            frame.VerticalOptions = LayoutOptions.Start;
            frame.Margin = new Thickness(0, 10, 0, 10);
            contentView.Content = frame;

            pageContent.Children.Add(contentView);

            Task t = new Task(() =>
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    await frame.FadeTo(1, 200);
                });
            });
            t.Start();

            return tcsBool.Task;
        }

        /// <summary>
        /// Text prompt that answers with the entry's text on OK or on the keyboard's Completed, and
        /// with null on cancel, so an empty string means the user confirmed an empty field.
        /// textValue pre-fills the entry.
        /// </summary>
        public static Task<string> EntryOkCancel(AbsoluteLayout pageContent, string headerText, string message, string placeHolderText, string okButtonText, string cancelButtonText, StackOrientation btnStackOrientation = StackOrientation.Horizontal, string textValue = "")
        {
            tcsString = new TaskCompletionSource<string>();

            ContentView contentView = NewContentView();

            var frame = NewFrame();

            var innerStackLayout = new StackLayout();

            var outerStackLayout = new StackLayout();

            Label messageLabel = new Label()
            {
                HorizontalTextAlignment = TextAlignment.Center,
            };

            FormattedString fs = new FormattedString();
            fs.Spans.Add(NewSpan(message));

            // Two arguments bind to NewEntry(string, string), the overload that sets Text.
            Entry entry = NewEntry(placeHolderText, textValue);

            // Completed and OK produce the same result, and TrySetResult makes a Return press
            // followed by a tap harmless.
            entry.Completed += (s, e) =>
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    tcsString.TrySetResult(entry.Text);
                    pageContent.Children.Remove(contentView);
                });
            };

            Button okBtn = NewButton(okButtonText);

            okBtn.Clicked += (s, e) =>
            {

                MainThread.BeginInvokeOnMainThread(() =>
                {
                    tcsString.TrySetResult(entry.Text);
                    pageContent.Children.Remove(contentView);
                });
            };

            Button cancelBtn = NewButton(cancelButtonText);

            cancelBtn.Clicked += (s, e) =>
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    tcsString.TrySetResult(null);
                    pageContent.Children.Remove(contentView);
                });
            };

            messageLabel.FormattedText = fs;

            if (!string.IsNullOrWhiteSpace(headerText))
            {
                Label headerLabel = NewHeaderLabel(headerText);
                innerStackLayout.Children.Add(headerLabel);
            }

            innerStackLayout.Children.Add(messageLabel);
            innerStackLayout.Children.Add(entry);

            innerStackLayout.Children.Add(NewButtonStackLayout(okBtn, cancelBtn, null, btnStackOrientation));

            outerStackLayout.Children.Add(innerStackLayout);

            frame.Content = outerStackLayout;
            // The entry popups use no fade-in, so the card, pinned 70 units from the top, is
            // visible as soon as it is added.
            frame.VerticalOptions = LayoutOptions.Start;
            frame.Margin = new Thickness(0, 70, 0, 0);
            contentView.Content = frame;

            pageContent.Children.Add(contentView);
            // Focus is requested only after the overlay has been added to the page, once the entry
            // is in the visual tree.
            entry.Focus();

            return tcsString.Task;
        }

        /// <summary>
        /// Asks for a group from pickerList and a new item name. OK or Completed answers an
        /// AddItemToGroupResponse holding both, and cancel answers null. Without a selected group,
        /// neither OK nor Completed closes the popup; the picker is tinted as a warning instead.
        /// </summary>
        public static Task<AddItemToGroupResponse> AddItemToGroupEntryOkCancel(AbsoluteLayout pageContent, List<string> pickerList, string pickerPlaceHolderText, string pickerSelectedItem, string headerText, string message, string entryPlaceHolderText, string okButtonText, string cancelButtonText, StackOrientation btnStackOrientation = StackOrientation.Horizontal)
        {
            // One response object is created up front, and the confirm handlers fill its fields
            // just before completing, so both confirm paths return this same instance.
            AddItemToGroupResponse response = new AddItemToGroupResponse();

            tcsAddItemToGroupResponse = new TaskCompletionSource<AddItemToGroupResponse>();

            ContentView contentView = NewContentView();

            var frame = NewFrame();

            var innerStackLayout = new StackLayout();

            var outerStackLayout = new StackLayout();

            Label messageLabel = new Label()
            {
                HorizontalTextAlignment = TextAlignment.Center,
            };

            FormattedString fs = new FormattedString();
            fs.Spans.Add(NewSpan(message));

            Picker picker = NewPicker(pickerPlaceHolderText);
            picker.ItemsSource = pickerList;
            // Preselection happens only for a non-blank pickerSelectedItem, and it happens before
            // SelectedIndexChanged is attached.
            if (!string.IsNullOrWhiteSpace(pickerSelectedItem)) { picker.SelectedItem = pickerSelectedItem; }
            // Any later selection clears the warning colors that a failed confirm applied.
            picker.SelectedIndexChanged += (s, e) =>
            {
                picker.BackgroundColor = Color.Transparent;
                picker.TextColor = Color.Black;
                picker.TitleColor = Color.Gray;
            };

            // A single argument binds to NewEntry(string), so the name field starts with no Text
            // set.
            Entry entry = NewEntry(entryPlaceHolderText);

            entry.Completed += (s, e) =>
            {
                if (picker.SelectedItem == null)
                {
                    picker.BackgroundColor = Color.PapayaWhip;
                    picker.TitleColor = Color.Red;
                    return;
                }
                else
                {
                    // Example: group Clothes chosen and entry text Socks give SelectedGroupName
                    // Clothes and AddedItemName Socks; the entry text is not checked, so a blank
                    // name is accepted.
                    response.SelectedGroupName = picker.SelectedItem.ToString();
                    response.AddedItemName = entry.Text;

                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        tcsAddItemToGroupResponse.TrySetResult(response);
                        pageContent.Children.Remove(contentView);
                    });
                }
            };

            Button okBtn = NewButton(okButtonText);

            okBtn.Clicked += (s, e) =>
            {
                if (picker.SelectedItem == null)
                {                    
                    picker.BackgroundColor = Color.PapayaWhip;
                    picker.TitleColor = Color.Red;
                    return;
                }
                else
                {
                    response.SelectedGroupName = picker.SelectedItem.ToString();
                    response.AddedItemName = entry.Text;

                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        tcsAddItemToGroupResponse.TrySetResult(response);
                        pageContent.Children.Remove(contentView);
                    });
                }
            };

            Button cancelBtn = NewButton(cancelButtonText);

            cancelBtn.Clicked += (s, e) =>
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    tcsAddItemToGroupResponse.TrySetResult(null);
                    pageContent.Children.Remove(contentView);
                });
            };

            messageLabel.FormattedText = fs;

            if (!string.IsNullOrWhiteSpace(headerText))
            {
                Label headerLabel = NewHeaderLabel(headerText);
                innerStackLayout.Children.Add(headerLabel);
            }

            innerStackLayout.Children.Add(messageLabel);
            innerStackLayout.Children.Add(picker);
            innerStackLayout.Children.Add(entry);

            innerStackLayout.Children.Add(NewButtonStackLayout(okBtn, cancelBtn, null, btnStackOrientation));

            outerStackLayout.Children.Add(innerStackLayout);

            frame.Content = outerStackLayout;
            frame.VerticalOptions = LayoutOptions.Start;
            frame.Margin = new Thickness(0, 40, 0, 0);
            contentView.Content = frame;

            pageContent.Children.Add(contentView);
            entry.Focus();

            return tcsAddItemToGroupResponse.Task;
        }

        /// <summary>
        /// Edits an item's name within a fixed group: the picker shows the group but is disabled,
        /// and the entry starts with ItemCurrentName. The EditItemResponse keeps the original name
        /// in ItemNameToEdit and receives SelectedGroupName and EditedItemName on OK or Completed;
        /// cancel answers null.
        /// </summary>
        public static Task<EditItemResponse> EditExistngItemNameEntryOkCancel(AbsoluteLayout pageContent, List<string> pickerList, string pickerPlaceHolderText, string pickerSelectedItem, string headerText, string message,  string ItemCurrentName, string okButtonText, string cancelButtonText, StackOrientation btnStackOrientation = StackOrientation.Horizontal)
        {
            EditItemResponse response = new EditItemResponse();
            response.ItemNameToEdit = ItemCurrentName;

            tcsEditItemResponse = new TaskCompletionSource<EditItemResponse>();            

            ContentView contentView = NewContentView();

            var frame = NewFrame();

            var innerStackLayout = new StackLayout();

            var outerStackLayout = new StackLayout();

            Label messageLabel = new Label()
            {
                HorizontalTextAlignment = TextAlignment.Center,
            };

            

            FormattedString fs = new FormattedString();
            fs.Spans.Add(NewSpan(message));

            Picker picker = NewPicker(pickerPlaceHolderText);
            picker.ItemsSource = pickerList;
            // Because the picker is disabled, SelectedGroupName comes from the preselected group;
            // with a blank pickerSelectedItem nothing is selected, and confirming only tints the
            // picker.
            picker.IsEnabled = false;
            if (!string.IsNullOrWhiteSpace(pickerSelectedItem)) { picker.SelectedItem = pickerSelectedItem; }
            picker.SelectedIndexChanged += (s, e) =>
            {
                picker.BackgroundColor = Color.Transparent;
                picker.TextColor = Color.Black;
                picker.TitleColor = Color.Gray;
            };

            // An empty placeholder and the current name as Text, so the user edits the existing
            // name in place.
            Entry entry = NewEntry("", ItemCurrentName);

            entry.Completed += (s, e) =>
            {
                if (picker.SelectedItem == null)
                {
                    picker.BackgroundColor = Color.PapayaWhip;
                    picker.TitleColor = Color.Red;
                    return;
                }
                else
                {
                    response.SelectedGroupName = picker.SelectedItem.ToString();
                    // Example: renaming Socks to Wool socks in group Clothes gives ItemNameToEdit
                    // Socks, EditedItemName Wool socks and SelectedGroupName Clothes.
                    response.EditedItemName = entry.Text;

                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        tcsEditItemResponse.TrySetResult(response);
                        pageContent.Children.Remove(contentView);
                    });
                }
            };

            Button okBtn = NewButton(okButtonText);

            okBtn.Clicked += (s, e) =>
            {
                if (picker.SelectedItem == null)
                {
                    picker.BackgroundColor = Color.PapayaWhip;
                    picker.TitleColor = Color.Red;
                    return;
                }
                else
                {
                    response.SelectedGroupName = picker.SelectedItem.ToString();
                    response.EditedItemName = entry.Text;

                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        tcsEditItemResponse.TrySetResult(response);
                        pageContent.Children.Remove(contentView);
                    });
                }
            };

            Button cancelBtn = NewButton(cancelButtonText);

            cancelBtn.Clicked += (s, e) =>
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    tcsEditItemResponse.TrySetResult(null);
                    pageContent.Children.Remove(contentView);
                });
            };

            messageLabel.FormattedText = fs;

            if (!string.IsNullOrWhiteSpace(headerText))
            {
                Label headerLabel = NewHeaderLabel(headerText);
                innerStackLayout.Children.Add(headerLabel);
            }

            innerStackLayout.Children.Add(messageLabel);
            innerStackLayout.Children.Add(picker);
            innerStackLayout.Children.Add(entry);

            innerStackLayout.Children.Add(NewButtonStackLayout(okBtn, cancelBtn, null, btnStackOrientation));

            outerStackLayout.Children.Add(innerStackLayout);

            frame.Content = outerStackLayout;
            frame.VerticalOptions = LayoutOptions.Start;
            frame.Margin = new Thickness(0, 40, 0, 0);
            contentView.Content = frame;

            pageContent.Children.Add(contentView);
            entry.Focus();

            return tcsEditItemResponse.Task;
        }

        /// <summary>
        /// Completes with the generatePdf flag that PdfOptionsView reports through ClosePdfOptions,
        /// then removes the view.
        /// </summary>
        public static Task<bool> PdfSettingsCancel(AbsoluteLayout pageContent)
        {
            tcsBool = new TaskCompletionSource<bool>();

            PdfOptionsView contentView = new PdfOptionsView()
            {
            };

            contentView.ClosePdfOptions += (bool generatePdf) =>
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    tcsBool.TrySetResult(generatePdf);
                    pageContent.Children.Remove(contentView);
                });
            };

            pageContent.Children.Add(contentView);

            return tcsBool.Task;
        }

        /// <summary>
        /// Shows NewFeatureView with the given message and completes with the bool that its
        /// ClosePopUp event passes.
        /// </summary>
        public static Task<bool> NewFeatureCancel(AbsoluteLayout pageContent, string message)
        {
            tcsBool = new TaskCompletionSource<bool>();

            NewFeatureView contentView = new NewFeatureView()
            {
                Message = message
            };

            contentView.ClosePopUp += (bool close) =>
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    tcsBool.TrySetResult(close);
                    pageContent.Children.Remove(contentView);
                });
            };

            pageContent.Children.Add(contentView);

            return tcsBool.Task;
        }

        #region change color modal
        /// <summary>
        /// Same fade-in and fade-out flow as the WS choosers, but with ChooseColorView;
        /// setMainAppColor is handed to the view, and the answer is the color string the view
        /// passes on close.
        /// </summary>
        public static Task<string> ChangeColorCancel(AbsoluteLayout pageContent, bool setMainAppColor = true)
        {
            tcsString = new TaskCompletionSource<string>();

            var contentView = new ChooseColorView() { SetMainAppColor = setMainAppColor };
            contentView.FadeTo(0, 0); //so I can fade it in afterwhile
            contentView.CloseChooseColorView += (chosenColor) =>
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    tcsString.TrySetResult(chosenColor);
                    Task task = new Task(() =>
                    {
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            await contentView.FadeTo(0, 200);
                            pageContent.Children.Remove(contentView);
                        });
                    });
                    task.Start();
                });
            };

            pageContent.Children.Add(contentView);

            Task t = new Task(() =>
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    await contentView.FadeTo(1, 200);
                });
            });
            t.Start();

            return tcsString.Task;
        }
        #endregion

        #region Congratulations Modals
        /// <summary>
        /// Progress popup for the slideshow unlock, driven by
        /// AppSettings.RewardedAdSlideshowCredits. Counts 1 to 4 offer Watch Another Video (true)
        /// or Come back later (false), stacked vertically; 5 or more shows a single Close (false).
        /// </summary>
        public static Task<bool> CongratulationsSlideshow(AbsoluteLayout pageContent)
        {
            tcsBool = new TaskCompletionSource<bool>();

            ContentView contentView = NewContentView();

            var frame = NewFrame();
            frame.FadeTo(0, 0); //so I can fade it in afterwhile

            var outerStackLayout = new StackLayout();

            StackLayout innerStackLayout = new StackLayout()
            { Margin = new Thickness(30, 10, 30, 30) };


            Label messageLabel = new Label()
            {
                HorizontalTextAlignment = TextAlignment.Center,
            };

            FormattedString fs = new FormattedString();

            string headerLabelText = "";

            // Only counts 1 to 5 produce text; any other count, including 0 and anything above 5,
            // leaves the message empty and adds no header. Example: 3 gives the header Just A Few
            // More! and the message You Watched (3 out of 5) Videos!.
            switch (AppSettings.RewardedAdSlideshowCredits)
            {
                case 1:
                    fs.Spans.Add(NewSpan(string.Format("You Watched ({0} out of 5) Videos!", AppSettings.RewardedAdSlideshowCredits)));
                    break;
                case 2:
                    headerLabelText = "2 down 3 to go!";
                    fs.Spans.Add(NewSpan(string.Format("You Watched ({0} out of 5) Videos!", AppSettings.RewardedAdSlideshowCredits)));
                    break;
                case 3:
                    headerLabelText = "Just A Few More!";
                    fs.Spans.Add(NewSpan(string.Format("You Watched ({0} out of 5) Videos!", AppSettings.RewardedAdSlideshowCredits)));
                    break;
                case 4:
                    headerLabelText = "Almost There!";
                    fs.Spans.Add(NewSpan(string.Format("You Watched ({0} out of 5) Videos!", AppSettings.RewardedAdSlideshowCredits)));
                    break;
                case 5:
                    headerLabelText = "Congratulations!!!";
                    fs.Spans.Add(NewSpan(string.Format("You Watched ({0} out of 5) Videos!\n", AppSettings.RewardedAdSlideshowCredits)));
                    fs.Spans.Add(NewSpan("You Unlocked The Slideshow!"));
                    break;
            }

            messageLabel.FormattedText = fs;

            if (!string.IsNullOrWhiteSpace(headerLabelText))
            {
                // The header goes into outerStackLayout before innerStackLayout is added, so it
                // appears above the message.
                Label headerLabel = NewHeaderLabel(headerLabelText, LayoutOptions.CenterAndExpand);

                outerStackLayout.Children.Add(headerLabel);
            }

            innerStackLayout.Children.Add(messageLabel);

            Button yesUnlockMoreBtn = NewButton("Watch Another Video");

            yesUnlockMoreBtn.Clicked += (s, e) =>
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    tcsBool.TrySetResult(true);
                    pageContent.Children.Remove(contentView);
                });
            };

            Button closeBtn = NewButton("Come back later");

            closeBtn.Clicked += (s, e) =>
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    tcsBool.TrySetResult(false);
                    pageContent.Children.Remove(contentView);
                });
            };

            outerStackLayout.Children.Add(innerStackLayout);

            // The threshold is >= 5, so a count above 5 also takes the Close-only path, with the
            // caption changed from Come back later.
            if (AppSettings.RewardedAdSlideshowCredits >= 5)
            {
                closeBtn.Text = "Close";
                outerStackLayout.Children.Add(closeBtn);
            }
            else
            {
                outerStackLayout.Children.Add(NewMessageLabel("Would you like to watch another short video right now or come back later to finish the rest?"));

                outerStackLayout.Children.Add(NewButtonStackLayout(yesUnlockMoreBtn, closeBtn, null, StackOrientation.Vertical));
            }

            frame.Content = outerStackLayout;
            contentView.Content = frame;

            pageContent.Children.Add(contentView);

            Task t = new Task(() =>
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    await frame.FadeTo(1, 200);
                });
            });
            t.Start();

            return tcsBool.Task;
        }

        /// <summary>
        /// Same layout and thresholds as CongratulationsSlideshow, but it reads
        /// AppSettings.RewardedAdPackingListPdfCredits and names the PDF feature at 5.
        /// </summary>
        public static Task<bool> CongratulationsPackingListPDF(AbsoluteLayout pageContent)
        {
            tcsBool = new TaskCompletionSource<bool>();

            ContentView contentView = NewContentView();

            var frame = NewFrame();
            frame.FadeTo(0, 0); //so I can fade it in afterwhile

            var outerStackLayout = new StackLayout();

            StackLayout innerStackLayout = new StackLayout()
            { Margin = new Thickness(30, 10, 30, 30) };

            Label messageLabel = new Label()
            {
                HorizontalTextAlignment = TextAlignment.Center,
            };

            FormattedString fs = new FormattedString();

            string headerLabelText = "";

            // As in the slideshow version, case 1 has no header and cases 2 to 5 set one.
            switch (AppSettings.RewardedAdPackingListPdfCredits)
            {
                case 1:                    
                    fs.Spans.Add(NewSpan(string.Format("You Watched ({0} out of 5) Videos!", AppSettings.RewardedAdPackingListPdfCredits)));
                    break;
                case 2:
                    headerLabelText = "2 down 3 to go!";
                    fs.Spans.Add(NewSpan(string.Format("You Watched ({0} out of 5) Videos!", AppSettings.RewardedAdPackingListPdfCredits)));
                    break;
                case 3:
                    headerLabelText = "Just A Few More!";
                    fs.Spans.Add(NewSpan(string.Format("You Watched ({0} out of 5) Videos!", AppSettings.RewardedAdPackingListPdfCredits)));
                    break;
                case 4:
                    headerLabelText = "Almost There!";
                    fs.Spans.Add(NewSpan(string.Format("You Watched ({0} out of 5) Videos!", AppSettings.RewardedAdPackingListPdfCredits)));
                    break;
                case 5:
                    headerLabelText = "Congratulations!!!";
                    fs.Spans.Add(NewSpan(string.Format("You Watched ({0} out of 5) Videos!\n", AppSettings.RewardedAdPackingListPdfCredits)));
                    fs.Spans.Add(NewSpan("You Unlocked Printable/Emailable Packing List PDFs!"));
                    break;
            }

            messageLabel.FormattedText = fs;

            if (!string.IsNullOrWhiteSpace(headerLabelText))
            {
                Label headerLabel = NewHeaderLabel(headerLabelText, LayoutOptions.CenterAndExpand);

                outerStackLayout.Children.Add(headerLabel);
            }

            innerStackLayout.Children.Add(messageLabel);

            Button yesUnlockMoreBtn = NewButton("Watch Another Video");

            yesUnlockMoreBtn.Clicked += (s, e) =>
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    tcsBool.TrySetResult(true);
                    pageContent.Children.Remove(contentView);
                });
            };

            Button closeBtn = NewButton("Come back later");

            closeBtn.Clicked += (s, e) =>
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    tcsBool.TrySetResult(false);
                    pageContent.Children.Remove(contentView);
                });
            };

            outerStackLayout.Children.Add(innerStackLayout);

            if (AppSettings.RewardedAdPackingListPdfCredits >= 5)
            {
                closeBtn.Text = "Close";
                outerStackLayout.Children.Add(closeBtn);
            }
            else
            {
                outerStackLayout.Children.Add(NewMessageLabel("Would you like to watch another short video right now or come back later to finish the rest?"));

                outerStackLayout.Children.Add(NewButtonStackLayout(yesUnlockMoreBtn, closeBtn, null, StackOrientation.Vertical));
            }

            frame.Content = outerStackLayout;
            contentView.Content = frame;

            pageContent.Children.Add(contentView);

            Task t = new Task(() =>
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    await frame.FadeTo(1, 200);
                });
            });
            t.Start();

            return tcsBool.Task;
        }
        #endregion

        /// <summary>
        /// Every argument-less NewContentView call in this class binds here, because this overload
        /// needs no defaulted parameter; it builds the same overlay as the other overload with
        /// makeBackgroundTransparent false.
        /// </summary>
        private static ContentView NewContentView()
        {
            var retView = new ContentView
            {
                ClassId = typeof(PopUpService).Name,

                IsVisible = true,
                Padding = new Thickness(20, 0, 20, 0),
                BackgroundColor = Color.FromHex("#99000000"),
            };

            AbsoluteLayout.SetLayoutBounds(retView, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(retView, AbsoluteLayoutFlags.All);

            return retView;
        }

        /// <summary>
        /// Sets both the placeholder and Text; two-argument calls bind here, while one-argument
        /// calls bind to NewEntry(string).
        /// </summary>
        private static Entry NewEntry(string placeHolderText = "", string textValue = "")
        {
            return new Entry
            {
                Placeholder = placeHolderText,
                Text = textValue,
                Keyboard = Keyboard.Text,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                ClearButtonVisibility = ClearButtonVisibility.WhileEditing,
            };
        }

        #endregion

        /// <summary>
        /// Hosts CorrectAnswerView for the current round and answers true when its NextAnswerAction
        /// fires; this popup has no false path.
        /// </summary>
        public static Task<bool> CorrectAnswer(AbsoluteLayout pageContent, string buttonText, CurrentRoundModel CurrentRound)
        {
            tcsBool = new TaskCompletionSource<bool>();

            var contentView = new CorrectAnswerView(buttonText, CurrentRound);

            contentView.NextAnswerAction += () =>
            {
               
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        tcsBool.TrySetResult(true);
                        pageContent.Children.Remove(contentView);
                    });
                
            };

            pageContent.Children.Add(contentView);

            return tcsBool.Task;
        }

        /// <summary>
        /// The view's bindings read the current question through BindingContext; NextAnswerAction
        /// answers true, the only possible outcome.
        /// </summary>
        public static Task<bool> WrongAnswer(AbsoluteLayout pageContent, QuestionModel currentQuestion, string buttonText)
        {
            tcsBool = new TaskCompletionSource<bool>();

            var contentView = new WrongAnswerView(buttonText);

            contentView.BindingContext = currentQuestion;

            contentView.NextAnswerAction += () =>
            {                
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        tcsBool.TrySetResult(true);
                        pageContent.Children.Remove(contentView);
                    });
                
            };

            pageContent.Children.Add(contentView);

            return tcsBool.Task;
        }

        /// <summary>
        /// Answers true for PlayAgain and false for ReturnToMenu; finalGrade, timePlayed and
        /// currentRound are only handed to FinalGradeView.
        /// </summary>
        public static Task<bool> FinalGrade(AbsoluteLayout pageContent, double finalGrade, double timePlayed, CurrentRoundModel currentRound)
        {
            tcsBool = new TaskCompletionSource<bool>();

            var contentView = new FinalGradeView(finalGrade, timePlayed, currentRound);

            contentView.PlayAgain += () =>
            { 
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        tcsBool.TrySetResult(true);
                        pageContent.Children.Remove(contentView);
                    });
                
            };

            contentView.ReturnToMenu += () =>
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    tcsBool.TrySetResult(false);
                    pageContent.Children.Remove(contentView);
                });
            };

            pageContent.Children.Add(contentView);

            return tcsBool.Task;
        }

        /// <summary>
        /// QuitRoundAction answers true and ContinuePlayingAction answers false, both on
        /// tcsConfirmEndRoundBool, the same field the unlock popups use, so opening one of those
        /// replaces this popup's pending source.
        /// </summary>
        public static Task<bool> ConfirmQuitRound(AbsoluteLayout pageContent)
        {
            tcsConfirmEndRoundBool = new TaskCompletionSource<bool>();

            var contentView = new ConfirmQuitGameView();

            contentView.QuitRoundAction += () =>
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    tcsConfirmEndRoundBool.SetResult(true);
                    pageContent.Children.Remove(contentView);
                });
            };

            contentView.ContinuePlayingAction += () =>
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    tcsConfirmEndRoundBool.SetResult(false);
                    pageContent.Children.Remove(contentView);
                });
            };

            pageContent.Children.Add(contentView);

            return tcsConfirmEndRoundBool.Task;
        }

        /// <summary>
        /// A five-argument call that includes textAlignment binds here rather than to the
        /// seven-parameter GeneralOk, because no defaults are needed. This overload always dims the
        /// page and centers the card, and like that overload it fades a ScrollView that wraps the
        /// frame.
        /// </summary>
        public static Task<bool> GeneralOk(AbsoluteLayout pageContent, string headerText, string message, string buttonText, TextAlignment textAlignment = TextAlignment.Center)
        {
            tcsBool = new TaskCompletionSource<bool>();

            ContentView contentView = NewContentView();

            ScrollView scrollView = new ScrollView();
            scrollView.FadeTo(0, 0); //so I can fade it in afterwhile

            var frame = NewFrame();

            var outerStackLayout = new StackLayout();

            StackLayout innerStackLayout = new StackLayout()
            { Margin = 30 };

            Label messageLabel = NewMessageLabel("");
            messageLabel.HorizontalTextAlignment = textAlignment;

            FormattedString fs = new FormattedString();
            fs.Spans.Add(NewSpan(message));

            Button okBtn = NewButton(buttonText);

            // The result is set before the overlay is removed, the reverse of the seven-parameter
            // overload.
            okBtn.Clicked += (s, e) =>
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    tcsBool.TrySetResult(true);
                    pageContent.Children.Remove(contentView);
                });
            };

            messageLabel.FormattedText = fs;

            if (!string.IsNullOrWhiteSpace(headerText))
            {
                Label headerLabel = NewHeaderLabel(headerText);
                innerStackLayout.Children.Add(headerLabel);
            }

            innerStackLayout.Children.Add(messageLabel);
            innerStackLayout.Children.Add(okBtn);

            outerStackLayout.Children.Add(innerStackLayout);

            frame.Content = outerStackLayout;
            scrollView.Content = frame;
            contentView.Content = scrollView;

            pageContent.Children.Add(contentView);

            Task t = new Task(() =>
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    await scrollView.FadeTo(1, 200);
                });
            });
            t.Start();

            return tcsBool.Task;
        }
    }
}
