/*
 * Builds the hourly forecast panel, a horizontally scrolling list bound to the binding context's
 * Hours, its height taken from HourlyPanalHight, with each item's view made by CreateHourTemplate.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Pages.WeatherPages
{
    public partial class Weather : ContentPage
    {
        // The hourly panel that CreateDayCell's expander (Weather.DayCell.cs) asks for.
        private View CreateHourCell() => CreateHourlyForecastPanel();

        private View CreateHourlyForecastPanel()
        {
            var hoursView = new CollectionView();
            hoursView.SetBinding(ItemsView.ItemsSourceProperty, "Hours");
            // Each item is measured on its own rather than all items taking the first item's size.
            hoursView.ItemSizingStrategy = ItemSizingStrategy.MeasureAllItems;
            hoursView.HorizontalScrollBarVisibility = ScrollBarVisibility.Always;
            hoursView.SetBinding(VisualElement.HeightRequestProperty, "HourlyPanalHight");
            // A horizontal grid with the default span of one lays the hours out in a single row.
            hoursView.ItemsLayout = new GridItemsLayout(ItemsLayoutOrientation.Horizontal)
            {
                HorizontalItemSpacing = 10
            };
            // The template calls CreateHourTemplate to build the view for each item.
            hoursView.ItemTemplate = new DataTemplate(CreateHourTemplate);

            var panel = new StackLayout();
            panel.Children.Add(hoursView);
            return panel;
        }
    }
}
