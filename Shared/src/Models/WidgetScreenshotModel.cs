/*
 * Backs the widget design screen. Most settings read and write AppSettingsService under string
 * keys on every access, so all instances share one stored state and nothing is cached except the
 * mini widget image. Properties marked JsonIgnore are derived on read from those settings, from
 * AppSettings or from the screen width, such as the day-count font size, margins and the
 * background circle's size. Setters raise PropertyChanged for their own name and for the derived
 * properties that depend on them. The Enable getters switch on the widget type and also store a
 * matching opacity, so reading them writes settings and raises events.
 */
using Shared.ExtentionMethods;

using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Shared.Enums;

namespace Shared.Models
{
    [Serializable]
    public class WidgetScreenshotModel: INotifyPropertyChanged
    {
        [JsonIgnore]
        private ImageSource? _WSMiniWidgitImageSource;
        /// <summary>
        /// Stored under a key of the same name; this setter raises no change notification.
        /// </summary>
        public string? WSFavoriteId
        {
            get
            {
                return Services.AppSettingsService.GetString("WSFavoriteId");
            }
            set
            {
                Services.AppSettingsService.SetString("WSFavoriteId", value);
            }
        }
        /// <summary>
        /// The storage key differs from the property name; the key, not the name, links reads to
        /// earlier writes.
        /// </summary>
        public string WSFavoritePhotoFullFilePath
        {
            get
            {
                return Services.AppSettingsService.GetString("WSFavoritePhotoFilePath");
            }
            set
            {
                Services.AppSettingsService.SetString("WSFavoritePhotoFilePath", value);
            }
        }

        public bool WSAlreadyVisitedPage
        {
            get
            {
                return Services.AppSettingsService.GetBool("WSAlreadyVisitedPage");
            }
            set
            {
                Services.AppSettingsService.SetBool("WSAlreadyVisitedPage", value);
                OnPropertyChanged();
            }
        }

        public double WSWidgetFontSize
        {
            get
            {
                return Services.AppSettingsService.GetDouble("WSWidgetFontSize");
            }
            set
            {
                Services.AppSettingsService.SetDouble("WSWidgetFontSize", value);
                // Each derived size scales with the font. Font size 60 gives a day-count font of
                // 30, a top margin of -18, vertical padding of -3, and a background of 60 times
                // the multiplier. A new font-dependent property needs its own notification here.
                OnPropertyChanged();
                OnPropertyChanged(nameof(WSTextPadding));
                OnPropertyChanged(nameof(WSWidgetDaysLeftFontSize));
                OnPropertyChanged(nameof(WSFontBackgroundHeightWidth));
                OnPropertyChanged(nameof(WSFontBackgroundCornerRadius));
                OnPropertyChanged(nameof(WSWidgetDaysLeftFontMargin));
            }
        }

        [JsonIgnore]
        public double WSWidgetDaysLeftFontSize => WSWidgetFontSize * .50;

        [JsonIgnore]
        public Thickness WSWidgetDaysLeftFontMargin
        {
            get
            {
                // A negative top margin of 30% of the font size, e.g. 60 gives -18.
                var topNegativeValue = WSWidgetFontSize * -.30;
                return new Thickness(0, topNegativeValue, 0, 0);
            }
        }
        public bool WSShowDaysLeftText
        {
            get
            {
                return Services.AppSettingsService.GetBool("WSShowDaysLeftText");
            }
            set
            {
                Services.AppSettingsService.SetBool("WSShowDaysLeftText", value);
                OnPropertyChanged();
                
            }
        }

        [JsonIgnore]
        public double WSFontBackgroundCornerRadius => WSFontBackgroundHeightWidth / 2;

        /// <summary>
        /// E.g. font size 60 and multiplier 1.5 give 90, and WSFontBackgroundCornerRadius is half
        /// that, 45, which rounds the equal height and width into a circle.
        /// </summary>
        [JsonIgnore]
        public double WSFontBackgroundHeightWidth => WSWidgetFontSize * WSFontBackgroundMultiplierSize;
        public double WSFontBackgroundMultiplierSize
        {
            get
            {
                return Services.AppSettingsService.GetDouble("WSFontBackgroundMultiplierSize");
            }
            set
            {
                Services.AppSettingsService.SetDouble("WSFontBackgroundMultiplierSize", value);
                // Only the two derived values are notified here, not the multiplier's own name.
                OnPropertyChanged(nameof(WSFontBackgroundHeightWidth));
                OnPropertyChanged(nameof(WSFontBackgroundCornerRadius));

            }
        }

        public WSWidgetTypeEnum WSWidgetType
        {
            get
            {
                // The enum is kept as its int value; the cast accepts any stored int, including
                // one matching no member.
                var widgetType = Services.AppSettingsService.GetInt("WSWidgetType");
                return (WSWidgetTypeEnum)widgetType;

            }
            set
            {        
                Services.AppSettingsService.SetInt("WSWidgetType", (int)value);
                //enforce max size of font when its circle image
                if(value == WSWidgetTypeEnum.CircleImage && WSWidgetFontSize > 75 && WSAddBackgroundToNumber)
                {
                    // E.g. switching to CircleImage with font size 90 and a number background
                    // lowers it to 75. This assignment goes through the font-size setter, which
                    // stores the value and notifies the sizes derived from it.
                    WSWidgetFontSize = 75;
                }
                OnPropertyChanged();
                // A null name signals a change to every property, covering the Show and Enable
                // getters that depend on the type.
                OnPropertyChanged(null);
                
            }
        }

        [JsonIgnore]
        public bool ShowMiniWidgetFrameView => WSWidgetType == WSWidgetTypeEnum.Frame;

        [JsonIgnore]
        public bool ShowMiniWidgetCircleImageView => WSWidgetType == WSWidgetTypeEnum.CircleImage;

        [JsonIgnore]
        public bool ShowMiniWidgetCircleSolidView => WSWidgetType == WSWidgetTypeEnum.CircleSolid;

        [JsonIgnore]
        public bool EnableWSAddBackgroundToNumber
        {
            get
            {
                // Only CircleImage enables this option. The getter also stores 0.4 or 1 into
                // DisabledAddBackgroundOpacity, raising its change event on each read. An unlisted
                // type returns true and leaves the opacity as it was.
                switch(WSWidgetType)
                {
                    case WSWidgetTypeEnum.Frame:
                    case WSWidgetTypeEnum.CircleSolid:
                        DisabledAddBackgroundOpacity = 0.4;
                        return false;
                    case WSWidgetTypeEnum.CircleImage:
                        DisabledAddBackgroundOpacity = 1;
                        return true;
                }
                return true;
            }
        }

        /// <summary>
        /// Written by EnableWSAddBackgroundToNumber's getter; the value stays in settings until
        /// that getter is read again.
        /// </summary>
        public double DisabledAddBackgroundOpacity
        {
            get
            {
                return Services.AppSettingsService.GetDouble("DisabledAddBackgroundOpacity");
            }
            set
            {
                Services.AppSettingsService.SetDouble("DisabledAddBackgroundOpacity", value);
                OnPropertyChanged();
            }
        }

        [JsonIgnore]
        public bool EnableWSAddDaysLeftText
        {
            get
            {
                // Disabled only for Frame; both circle types enable it and set
                // DisabledAddDaysLeftTextOpacity to 1.
                switch (WSWidgetType)
                {
                    case WSWidgetTypeEnum.Frame:
                        DisabledAddDaysLeftTextOpacity = 0.4;
                        return false;
                    case WSWidgetTypeEnum.CircleImage:
                    case WSWidgetTypeEnum.CircleSolid:
                        DisabledAddDaysLeftTextOpacity = 1;
                        return true;
                }
                return true;
            }
        }

        public double DisabledAddDaysLeftTextOpacity
        {
            get
            {
                return Services.AppSettingsService.GetDouble("DisabledAddDaysLeftTextOpacity");
            }
            set
            {
                Services.AppSettingsService.SetDouble("DisabledAddDaysLeftTextOpacity", value);
                OnPropertyChanged();
            }
        }

        [JsonIgnore]
        public bool EnableWSFontSize
        {
            get
            {
                // Same choice as EnableWSAddDaysLeftText, applied to DisabledFontSizeOpacity.
                switch (WSWidgetType)
                {
                    case WSWidgetTypeEnum.Frame:
                        DisabledFontSizeOpacity = 0.4;
                        return false;
                    case WSWidgetTypeEnum.CircleImage:
                    case WSWidgetTypeEnum.CircleSolid:
                        DisabledFontSizeOpacity = 1;
                        return true;
                }
                return true;
            }
        }

        public double DisabledFontSizeOpacity
        {
            get
            {
                return Services.AppSettingsService.GetDouble("DisabledFontSizeOpacity");
            }
            set
            {
                Services.AppSettingsService.SetDouble("DisabledFontSizeOpacity", value);
                OnPropertyChanged();
            }
        }

        [JsonIgnore]
        public bool EnableWSTextLocation
        {
            get
            {
                // Same choice as EnableWSAddBackgroundToNumber: only CircleImage enables it.
                switch (WSWidgetType)
                {
                    case WSWidgetTypeEnum.Frame:
                    case WSWidgetTypeEnum.CircleSolid:
                        DisabledTextLocationOpacity = 0.4;
                        return false;
                    case WSWidgetTypeEnum.CircleImage:
                        DisabledTextLocationOpacity = 1;
                        return true;
                }
                return true;
            }
        }

        public double DisabledTextLocationOpacity
        {
            get
            {
                return Services.AppSettingsService.GetDouble("DisabledTextLocationOpacity");
            }
            set
            {
                Services.AppSettingsService.SetDouble("DisabledTextLocationOpacity", value);
                OnPropertyChanged();
            }
        }

        [JsonIgnore]
        public bool EnableWSFontFamily 
        {
            get
            {
                // All three listed types enable it with opacity 1, and the fallback is also true,
                // so the result is true for every type.
                switch (WSWidgetType)
                {
                    case WSWidgetTypeEnum.Frame:
                    case WSWidgetTypeEnum.CircleImage:
                    case WSWidgetTypeEnum.CircleSolid:
                        DisabledFontFamilyOpacity = 1;
                        return true;
                }
                return true;
            }
        }

        public double DisabledFontFamilyOpacity
        {
            get
            {
                return Services.AppSettingsService.GetDouble("DisabledFontFamilyOpacity");
            }
            set
            {
                Services.AppSettingsService.SetDouble("DisabledFontFamilyOpacity", value);
                OnPropertyChanged();
            }
        }
        public bool WSAddBackgroundToNumber
        {
            get
            {
                return Services.AppSettingsService.GetBool("WSAddBackgroundToNumber");
            }
            set
            {
                Services.AppSettingsService.SetBool("WSAddBackgroundToNumber", value);
                OnPropertyChanged();
                // WSFontBackgroundColor depends on this flag, so it is notified too.
                OnPropertyChanged(nameof(WSFontBackgroundColor));
            }
        }

        [JsonIgnore]
        public Color WSFontBackgroundColor
        {
            get
            {
                // With no number background the color is fully transparent white, written as ARGB
                // hex with alpha 00.
                if (!WSAddBackgroundToNumber)
                {
                    return Color.FromHex("#00ffffff");
                }
                // The opacity setting is cut to an int (45.7 becomes 45), and
                // GetFontBackgroundOpacity's result is placed before ffffff to complete the hex
                // string.
                return Color.FromHex("#" + Services.WidgetScreenshotService.GetFontBackgroundOpacity((int)WSFontBackgroundColorOpacity) + "ffffff");
            }
        }

        public double WSFontBackgroundColorOpacity
        {
            get
            {
                return Services.AppSettingsService.GetDouble("WSFontBackgroundColorOpacity");
            }
            set
            {

                Services.AppSettingsService.SetDouble("WSFontBackgroundColorOpacity", value);
                OnPropertyChanged();
                // The background color string is rebuilt from this value, so it is notified too.
                OnPropertyChanged(nameof(WSFontBackgroundColor));

            }
        }
        [JsonIgnore]
        public Thickness WSTextPadding
        {
            get
            {
                // Horizontal padding stays 10 while top and bottom shrink by 5% of the font size,
                // e.g. 60 gives -3.
                var negativeSpaces = WSWidgetFontSize * -.05;
                return new Thickness(10, negativeSpaces, 10, negativeSpaces);
            }
        }

        public string WSSelectedFontFamily
        {
            get
            {
                return Services.AppSettingsService.GetString("WSSelectedFontFamily");
            }
            set
            {
                Services.AppSettingsService.SetString("WSSelectedFontFamily", value);
                OnPropertyChanged();
            
            }
        }
        public string WSSelectedFontFamilyLabel
        {
            get
            {
                return Services.AppSettingsService.GetString("WSSelectedFontFamilyLabel");
            }
            set
            {
                Services.AppSettingsService.SetString("WSSelectedFontFamilyLabel", value);
                OnPropertyChanged();

            }
        }

        public string WSSelectedColor
        {
            get
            {
                // Stored under a key named for the app theme color rather than the property name.
                return Services.AppSettingsService.GetString("WSSelectedAppThemeColor");
            }
            set
            {
                Services.AppSettingsService.SetString("WSSelectedAppThemeColor", value);
                OnPropertyChanged();

            }
        }
        /// <summary>
        /// Read from AppSettings on every access. This class raises no notification when that count
        /// changes, apart from the all-properties event from the widget type setter.
        /// </summary>
        [JsonIgnore]
        public int WSDaysLeft => AppSettings.DaysLeft;

        [JsonIgnore]
        public string WSDaysLeftNumberWithSpaces => " " + AppSettings.DaysLeft.ToString() + " ";

        [JsonIgnore]
        public string WSDaysLeftNumberWithNoSpaces => AppSettings.DaysLeft.ToString();

        [JsonIgnore]
        public string WSDaysLeftTextWithSpaces
        {
            get
            {
                // Any count of 1 or less, including 0, takes the singular text; both forms keep a
                // space on each side.
                if (WSDaysLeft > 1)
                {
                    return " Days Left ";
                }
                return " Day Left ";
            }
        }

        [JsonIgnore]
        public string WSDaysLeftTextWithNumberString
        {
            get
            {
                // Pads the calculated string with two spaces on each side.
                return "  " + AppSettings.DaysLeftCalculatedString + "  ";
            }
        }

        public string WSSelectedImage
        {
            get
            {
                var img = Services.AppSettingsService.GetString("WSSelectedImage");
                // Only an exactly empty stored string falls back to AppSettings.SelectedImage. The
                // fallback is not written back, so it follows later changes to that setting.
                if (img == "")
                {
                    img = AppSettings.SelectedImage;
                }
                return img;
            }
            set
            {
                Services.AppSettingsService.SetString("WSSelectedImage", value);
                OnPropertyChanged();
                OnPropertyChanged(nameof(WSSelectedImageWithExtIfNeeded));
            }
        }

        [JsonIgnore]
        public ImageSource? WSMiniWidgitImageSource
        {
            get
            {
                // Built from the byte array on first read and cached in the field. Assigning
                // WSMiniWidgitImageByteArray later does not clear the cache, so the array must be
                // set before the first read. A null result is retried on the next read.
                if (_WSMiniWidgitImageSource == null)
                {
                    _WSMiniWidgitImageSource = Services.WidgetScreenshotService.ByteArrayToImageSource(WSMiniWidgitImageByteArray);
                }
                return _WSMiniWidgitImageSource;
            }
        }

        /// <summary>
        /// Unlike the settings-backed properties, this is held on the instance. Without JsonIgnore,
        /// it is written out when the model is serialized with Newtonsoft.Json.
        /// </summary>
        public byte[]? WSMiniWidgitImageByteArray
        {
            get;
            set;
        }

        [JsonIgnore]
        public string WSSelectedImageWithExtIfNeeded
        {
            // E.g. image "castle" becomes "castle.jpg" on iOS and stays "castle" elsewhere.
            get
            {
                //if its ios we need to add an ext
                return AppSettings.IsIOS ? WSSelectedImage + ".jpg" : WSSelectedImage;
            }
        }

        [JsonIgnore]
        public double WSScreenWidthMinusTen => AppSettings.ScreenWidth - 10;

        /// <summary>
        /// E.g. screen width 400 gives 390 and then 195.
        /// </summary>
        [JsonIgnore]
        public double WSHalfOfScreenWidthMinusTen => WSScreenWidthMinusTen / 2;

        /// <summary>
        /// A new list is built on each read, so changes to it are not kept; the order is fixed with
        /// Center first.
        /// </summary>
        [JsonIgnore]
        public List<string> TextLocationOrder => new() { "Center", "Top", "Right", "Bottom", "Left" };

        [JsonIgnore]
        public LayoutOptions WSTextHorizontalOptions
        {
            get
            {
                // Top, Bottom and Center center the text horizontally, and Left and Right push it
                // to the start or end. Any other value, including an empty stored string, centers
                // it.
                switch(WSTextLocation)
                {
                    case "Top":
                    case "Bottom":
                    case "Center":
                        return LayoutOptions.Center;
                    case "Left":
                        return LayoutOptions.Start;
                    case "Right":
                        return LayoutOptions.End;
                }
                return LayoutOptions.Center;
            }
        }
        [JsonIgnore]
        public LayoutOptions WSTextVerticalOptions
        {
            get
            {
                // The vertical mirror of the horizontal mapping: Top goes to start, Bottom to end,
                // and everything else is centered.
                switch (WSTextLocation)
                {
                    case "Left":
                    case "Center":
                    case "Right":
                        return LayoutOptions.Center;
                    case "Top":
                        return LayoutOptions.Start;
                    case "Bottom":
                        return LayoutOptions.End;
                }
                return LayoutOptions.Center;
            }
        }
        public string WSTextLocation
        {
            get
            {
                return Services.AppSettingsService.GetString("WSTextLocation");
            }
            set
            {
                // Both layout options derive from this string, so they are notified after it is
                // stored.
                Services.AppSettingsService.SetString("WSTextLocation", value);
                OnPropertyChanged();
                OnPropertyChanged(nameof(WSTextHorizontalOptions));
                OnPropertyChanged(nameof(WSTextVerticalOptions));
            }
        }


        public event PropertyChangedEventHandler? PropertyChanged;
        /// <summary>
        /// The attribute fills in the calling setter's name; the explicit null from the widget type
        /// setter reaches listeners as an all-properties change.
        /// </summary>
        public void OnPropertyChanged([CallerMemberName] string? propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
