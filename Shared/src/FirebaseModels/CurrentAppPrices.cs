/*
 * Holds one price tier for each app, each starting at productId299, and exposes PropertyChanged
 * for data binding. The tier properties are auto-implemented, so assigning one raises no event;
 * PropertyChanged fires only when OnPropertyChanged is called explicitly.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Shared.FirebaseModels
{
    public class CurrentAppPrices : INotifyPropertyChanged
    {
        #region events
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName fills propertyName with the calling member's name, so a call from
        /// inside a property needs no argument; passing a name reports that name instead.
        /// </summary>
        public void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        /// <summary>
        /// Every tier holds productId299 until assigned, so a new instance, such as the one
        /// AppFeatureToggles creates for its field, prices all apps alike.
        /// </summary>
        public AppPriceEnum CountdownToTheMouse { get; set; } = AppPriceEnum.productId299;
        public AppPriceEnum CountdownToTheBeach { get; set; } = AppPriceEnum.productId299;
        public AppPriceEnum UniversalStudiosCountdown { get; set; } = AppPriceEnum.productId299;
        public AppPriceEnum CountdownToTheMouseDisneyland { get; set; } = AppPriceEnum.productId299;
        public AppPriceEnum CountdownToTheCruise { get; set; } = AppPriceEnum.productId299;
        public AppPriceEnum CountItDown { get; set; } = AppPriceEnum.productId299;
        public AppPriceEnum CountdownToTheWedding { get; set; } = AppPriceEnum.productId299;
        public AppPriceEnum DisneyTrivia { get; set; } = AppPriceEnum.productId299;
        public AppPriceEnum BirthdayCountdown { get; set; } = AppPriceEnum.productId299;
        public AppPriceEnum CountdownWidgetAndMore { get; set; } = AppPriceEnum.productId299;
        public AppPriceEnum DisCruiseCountdown { get; set; } = AppPriceEnum.productId299;
        public AppPriceEnum HolidayCountdown { get; set; } = AppPriceEnum.productId299;
        public AppPriceEnum NewYearCountdown { get; set; } = AppPriceEnum.productId299;
        public AppPriceEnum RetirementCountdown { get; set; } = AppPriceEnum.productId299;
        public AppPriceEnum VacationCountdown { get; set; } = AppPriceEnum.productId299;
        public AppPriceEnum ChristmasCountdown { get; set; } = AppPriceEnum.productId299;
    }
}
