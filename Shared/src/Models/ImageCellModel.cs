/*
 * Binding model for one image cell. It has change notifications for the check mark images,
 * slideshow flag, border color, selection, device-photo flag and opacity. Setting IsSelected
 * recomputes which check icons show by combining the selection with SlideshowEnabled.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace Shared.Models
{
    public class ImageCellModel : INotifyPropertyChanged
    {
        /// <summary>
        /// These three properties raise no notifications, so changes made after binding are not
        /// shown.
        /// </summary>
        public string ImageName { get; set; }
        public string ImageNameWithExtIfIOS { get; set; }
        public ImageSource ImageSource { get; set; }

        private ImageSource _checkMarkSource;
        public ImageSource CheckMarkSource
        {
            get { return _checkMarkSource; }
            set
            {
                _checkMarkSource = value;
                OnPropertyChanged();
            }
        }

        private ImageSource _emtyCheckBoxSource;
        public ImageSource EmptyCheckboxSource
        {
            get { return _emtyCheckBoxSource; }
            set
            {
                _emtyCheckBoxSource = value;
                OnPropertyChanged();
            }
        }


        private bool _slideShowEnabled;
        public bool SlideshowEnabled
        {
            get { return _slideShowEnabled; }
            set
            {
                _slideShowEnabled = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Public value behind BorderColor. Setting it directly skips the notification that
        /// BorderColor raises.
        /// </summary>
        public Color _borderColor { get; set; }

        public Color BorderColor
        {
            get { return _borderColor; }
            set
            {
                _borderColor = value;
                OnPropertyChanged();
            }
        }



        private bool _showChecked;
        public bool ShowChecked
        {
            get { return _showChecked; }
            set
            {
                _showChecked = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// ShowChecked needs both selection and slideshow, while ShowUnchecked follows
        /// SlideshowEnabled alone. With slideshow on and the item selected, both are true; with
        /// slideshow off, both are false whatever the selection.
        /// </summary>
        protected void SetCheckedIcons()
        {
            // Within this class only the IsSelected setter calls this method. Changing
            // SlideshowEnabled alone therefore leaves both flags stale until IsSelected is set
            // again.
            ShowChecked = IsSelected && SlideshowEnabled;
            ShowUnchecked = SlideshowEnabled;
        }



        private bool _showUnchecked;
        public bool ShowUnchecked
        {
            get { return _showUnchecked; }
            set
            {
                _showUnchecked = value;
                OnPropertyChanged();
            }
        }


        private bool _isSelected;
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                // The field is stored before SetCheckedIcons runs so the recompute reads the new
                // selection. As a result, listeners are notified of ShowChecked and ShowUnchecked
                // before IsSelected.
                _isSelected = value;

                SetCheckedIcons();


                OnPropertyChanged();
            }
        }


        private bool _isUserDevicePhoto;
        public bool IsUserDevicePhoto
        {
            get { return _isUserDevicePhoto; }
            set
            {
                _isUserDevicePhoto = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Defaults to 0 until assigned.
        /// </summary>
        private double _opacity;
        public double Opacity
        {
            get { return _opacity; }
            set
            {
                _opacity = value;
                OnPropertyChanged();
            }
        }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
