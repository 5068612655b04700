/*
 * Keeps a visited flag per main menu item in app settings and turns it into the "New" badge text.
 */
using Shared.Enums;
using Xamarin.Essentials;

namespace Shared.Services
{
	public class MainPageMenuService
	{
		public static bool GetAlreadyVisited(MainPageMenuEnum mainPageMenuEnum)
		{
			// The key is the enum name plus AlreadyVisited, so Trivia reads TriviaAlreadyVisited;
			// an unset key reads as false.
			return AppSettingsService.GetBool(mainPageMenuEnum + "AlreadyVisited", false);
		}

		public static void SetAlreadyVisited(MainPageMenuEnum mainPageMenuEnum, bool value)
		{
			AppSettingsService.SetBool(mainPageMenuEnum + "AlreadyVisited", value);
		}

		public static string GetMenuBadgeText(MainPageMenuEnum mainPageMenuEnum)
		{
			var isVisited = true;

			switch (mainPageMenuEnum)
			{
				case MainPageMenuEnum.PlanningResources:
				case MainPageMenuEnum.PackingList:
				case MainPageMenuEnum.SelectPhotos:
				case MainPageMenuEnum.FullScreenSlideshow:
				case MainPageMenuEnum.Trivia:
				case MainPageMenuEnum.ShareMiniWidget:
				case MainPageMenuEnum.VoteForNextFeature:
				case MainPageMenuEnum.Weather:
				case MainPageMenuEnum.Rides:
				case MainPageMenuEnum.ChooseAppColor:
				case MainPageMenuEnum.Videos:
					isVisited = GetAlreadyVisited(mainPageMenuEnum);
					break;


				// DisneyNews keeps the initial true, so like unlisted items it never shows a
				// badge.
				case MainPageMenuEnum.DisneyNews:
					break;
				default:
					isVisited = true;
					break;
			}

			// On the very first launch no badge shows, even for unvisited items.
			if (isVisited || VersionTracking.IsFirstLaunchEver)
			{
				return "";
			}
			else
			{
				return "New";
			}

		}
	}
}
