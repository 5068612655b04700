/*
 * Holds one photo cell's image and display state, and each notifying setter raises PropertyChanged
 * even when the value is unchanged. Setting IsSelected recomputes the checked and unchecked icon
 * flags from the selection and SlideshowEnabled. For that reason SlideshowEnabled must already
 * hold its new value when IsSelected is assigned. ImageName and ImageSource are plain properties
 * that raise no notification.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace Shared.Models
{
    public class PhotoCellModel: INotifyPropertyChanged
    {
        public string? ImageName { get; set; }
        public ImageSource? ImageSource { get; set; }

        private ImageSource? _checkMarkSource;
        public ImageSource? CheckMarkSource 
        {
            get => _checkMarkSource;
            set
            {
                _checkMarkSource = value;
                OnPropertyChanged("CheckMarkSource");
            }
        }

        private ImageSource? _emtyCheckBoxSource;
        public ImageSource? EmptyCheckboxSource
        {
            get => _emtyCheckBoxSource;
            set
            {
                _emtyCheckBoxSource = value;
                OnPropertyChanged("EmptyCheckboxSource");
            }
        }

        private bool _slideShowEnabled;
        public bool SlideshowEnabled
        {
            get => _slideShowEnabled;
            set
            {
                _slideShowEnabled = value;
                OnPropertyChanged("SlideshowEnabled");
            }
        }

        /// <summary>
        /// This backing value is itself a public property; assigning it directly skips the
        /// BorderColor change notification.
        /// </summary>
        public Color _borderColor { get; set; }

        public Color BorderColor
        {
            get => _borderColor;
            set
            {
                _borderColor = value;
                OnPropertyChanged("BorderColor");
            }
        }

        private bool _showChecked;
        private bool _showUnchecked;
        private bool _isSelected;
        private bool _isUserDevicePhoto;
        private double _opacity;

        public bool ShowChecked
        {
            get => _showChecked;
            set
            {
                _showChecked = value;
                OnPropertyChanged("ShowChecked");
            }
        }

        public bool ShowUnchecked
        {
            get => _showUnchecked;
            set
            {
                _showUnchecked = value;
                OnPropertyChanged("ShowUnchecked");
            }
        }

        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                // The field is stored before SetCheckedIcons runs so the icons read the new
                // selection; their notifications fire before the one for IsSelected.
                _isSelected = value;
                SetCheckedIcons();
                OnPropertyChanged("IsSelected");
            }
        }

        /// <summary>
        /// ShowUnchecked follows SlideshowEnabled alone, while ShowChecked also needs selection.
        /// Selected with slideshow on gives both true, unselected with slideshow on gives only
        /// ShowUnchecked, and slideshow off gives both false.
        /// </summary>
        protected void SetCheckedIcons()
        {
            ShowChecked = IsSelected && SlideshowEnabled;
            ShowUnchecked = SlideshowEnabled;
        }

        public bool IsUserDevicePhoto
        {
            get => _isUserDevicePhoto;
            set
            {
                _isUserDevicePhoto = value;
                OnPropertyChanged("IsUserDevicePhoto");
            }
        }
        public double Opacity
        {
            get => _opacity;
            set
            {
                _opacity = value;
                OnPropertyChanged("Opacity");
            }
        }

        /// <summary>
        /// Callers pass explicit names; with no argument the attribute supplies the calling
        /// member's name.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        public event PropertyChangedEventHandler? PropertyChanged;
    }
}
