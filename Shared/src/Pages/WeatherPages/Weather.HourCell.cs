/*
 * Builds, in code, the view for one hourly forecast entry on the weather page. Each entry holds an
 * ad banner frame and a rounded card frame, and two bound flags on the item's binding context
 * decide which one is visible. The card shows the hour, an icon, the temperature with a unit
 * image, the conditions and four stats. A shared helper builds each stat, and its icons come from
 * a resource lookup that tries the page before the application. All other text and images are
 * bound by property path, so the same view works for every item the list hands it.
 */
namespace Shared.Pages.WeatherPages {
	using System;
	using Xamarin.Forms;
	using Xamarin.Forms.Xaml;
	using Microsoft.AppCenter.Analytics;
	using Microsoft.AppCenter.Crashes;
	using Shared;
	using Shared.Pages;
	using Shared.CustomControls;
	using Shared.Models;
	using Shared.Enums;
	using Shared.Pages.WeatherPages.ViewModels;

	public partial class Weather : ContentPage {
		private View CreateHourlyWeatherItem(){
			// The root stack holds the ad frame first and the card frame second, so when both are
			// visible the ad sits above the card.
			var root = new StackLayout();

			var adFrame = new Frame {
				BackgroundColor = Color.Transparent,
				Padding = new Thickness(0),
				Content = new AdBanner {
					AdBannerSize = AdBannerSizesEnum.MediumRectangle,
					AdBannerType = AdBannerTypesEnum.WeatherHours,
					BackgroundColor = Color.Transparent,
					WidthRequest = 300,
					HeightRequest = 250
				}
			};
			// Visibility follows the item's own flag, so an ad can be placed on any chosen record
			// without changing the list.
			adFrame.SetBinding(VisualElement.IsVisibleProperty, "ShowAdForThisRecord");
			root.Children.Add(adFrame);

			var cardFrame = new Frame {
				BackgroundColor = Color.LightGray,
				CornerRadius = 20,
				Padding = new Thickness(10)
			};
			// This flag is bound separately from the ad flag, so the card's visibility depends
			// only on its own value.
			cardFrame.SetBinding(VisualElement.IsVisibleProperty, "DontShowAdForThisRecord");

			var card = new StackLayout();

			var hourLabel = new Label {
				TextColor = Color.FromHex("#757575"),
				TextDecorations = TextDecorations.Underline,
				FontAttributes = FontAttributes.Bold,
				VerticalOptions = LayoutOptions.Center,
				Margin = new Thickness(5, 0, 20, 0)
			};
			hourLabel.SetBinding(Label.TextProperty, "DateHour");
			// A dynamic resource re-applies the style if the resource is replaced later. If no
			// resource has this key, the label keeps its default style.
			hourLabel.SetDynamicResource(VisualElement.StyleProperty, "AutoSizeFontLrgToMed");
			card.Children.Add(hourLabel);

			var temperatureRow = new StackLayout { Orientation = StackOrientation.Horizontal };

			var iconImage = new Image {
				WidthRequest = 38,
				HeightRequest = 38,
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center
			};
			Grid.SetColumn(iconImage, 1);
			iconImage.SetBinding(Image.SourceProperty, "IconSource");
			temperatureRow.Children.Add(iconImage);

			var temperatureLabel = new Label {
				TextColor = Color.Black,
				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.EndAndExpand
			};
			temperatureLabel.SetBinding(Label.TextProperty, "Temperature");
			temperatureLabel.SetDynamicResource(VisualElement.StyleProperty, "AutoSizeFontMedToSml");
			temperatureRow.Children.Add(temperatureLabel);

			var unitImage = new Image {
				HeightRequest = 13,
				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.StartAndExpand
			};
			unitImage.SetBinding(Image.SourceProperty, "FahrenheitOrCelsiusImageSource");
			temperatureRow.Children.Add(unitImage);

			card.Children.Add(temperatureRow);

			var conditionsLabel = new Label();
			conditionsLabel.SetBinding(Label.TextProperty, "Conditions");
			conditionsLabel.SetDynamicResource(VisualElement.StyleProperty, "AutoSizeFontSmlToMcro");
			card.Children.Add(conditionsLabel);

			var firstStatsRow = new StackLayout {
				Orientation = StackOrientation.Horizontal,
				VerticalOptions = LayoutOptions.CenterAndExpand
			};
			// Each stat gets an icon resource key, a binding path on the item and fixed caption
			// text. The four stats are split two per row.
			firstStatsRow.Children.Add(CreateWeatherStat(0, "WeatherThermometer", "FeelslikeFormatted", "Feel Like"));
			firstStatsRow.Children.Add(CreateWeatherStat(1, "WeatherHumidity", "HumidityFormatted", "Humidity"));
			card.Children.Add(firstStatsRow);

			var secondStatsRow = new StackLayout {
				Orientation = StackOrientation.Horizontal,
				VerticalOptions = LayoutOptions.CenterAndExpand
			};
			secondStatsRow.Children.Add(CreateWeatherStat(2, "WeatherWindy", "WindspeedFormatted", "Wind"));
			secondStatsRow.Children.Add(CreateWeatherStat(3, "WeatherSunny", "UvIndexFormatted", "UV Index"));
			card.Children.Add(secondStatsRow);

			cardFrame.Content = card;
			root.Children.Add(cardFrame);

			return root;
		}

		// The hour items that CreateHourlyForecastPanel (Weather.HourlyPanel.cs) asks for.
		private View CreateHourTemplate() => CreateHourlyWeatherItem();

		/// <summary>
		/// Builds one stat as a vertical stack: the icon on top, then the bound value in bold, then
		/// the caption.
		/// </summary>
		private StackLayout CreateWeatherStat(int column, string iconResourceKey, string valuePath, string caption){
			var stat = new StackLayout {
				Orientation = StackOrientation.Vertical,
				Spacing = 10,
				HorizontalOptions = LayoutOptions.CenterAndExpand
			};
			Grid.SetColumn(stat, column);

			// If the key is found nowhere, the lookup returns null and the icon stays empty. A
			// resource that is not an ImageSource makes this cast throw.
			var icon = new Image {
				Source = (ImageSource)FindStaticResource(iconResourceKey),
				HeightRequest = 20,
				HorizontalOptions = LayoutOptions.Center
			};
			stat.Children.Add(icon);

			var texts = new StackLayout {
				Spacing = 7,
				HorizontalOptions = LayoutOptions.CenterAndExpand
			};

			var valueLabel = new Label {
				TextColor = Color.Black,
				FontAttributes = FontAttributes.Bold,
				HorizontalOptions = LayoutOptions.Center
			};
			// The path is resolved against the binding context inherited from the hour item.
			valueLabel.SetBinding(Label.TextProperty, valuePath);
			valueLabel.SetDynamicResource(VisualElement.StyleProperty, "AutoSizeFontSmlToMcro");
			texts.Children.Add(valueLabel);

			var captionLabel = new Label {
				Text = caption,
				TextColor = Color.FromHex("#7D7D7D"),
				FontSize = 11,
				HorizontalOptions = LayoutOptions.Center
			};
			texts.Children.Add(captionLabel);

			stat.Children.Add(texts);
			return stat;
		}

		/// <summary>
		/// Looks the key up in the page's resources first and then in the application's, so the
		/// page wins when both define the key. Returns null when neither has it or there is no
		/// current application.
		/// </summary>
		private object FindStaticResource(string key){
			if (Resources != null && Resources.TryGetValue(key, out var value))
				return value;
			if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
				return value;
			return null;
		}
	}

}
