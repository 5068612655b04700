#pragma warning disable 1591

namespace CruiseCountdown.Android {
    
    
    /// <summary>
    ///  Helper class that defines alias for resource identifiers.
    ///  This helper can be used to define aliases for arrays, and has analogous semantics
    ///  to Android's ResourceManager as to how these values will operate.
    ///  Typical usage:
    ///  XmlResourceParser parser = context.Resources.GetXml(main_activity);
    ///  [CruiseCountdown.Android.Main]
    /// </summary>
    public partial class Resource {
        
        public partial class Styleable {
            
            private Styleable() {
            }
        }
        
        /// <summary>aliases for Xml resources.</summary>
        public partial class Xml {
            
            /// <summary>aliases for @xml/file_paths</summary>
            public const int file_paths = 2131755008;
            
            /// <summary>aliases for @xml/image_share_filepaths</summary>
            public const int image_share_filepaths = 2131755009;
            
            /// <summary>aliases for @xml/provider_paths</summary>
            public const int provider_paths = 2131755010;
            
            /// <summary>aliases for @xml/standalone_badge</summary>
            public const int standalone_badge = 2131755011;
            
            /// <summary>aliases for @xml/standalone_badge_gravity_bottom_end</summary>
            public const int standalone_badge_gravity_bottom_end = 2131755012;
            
            /// <summary>aliases for @xml/standalone_badge_gravity_bottom_start</summary>
            public const int standalone_badge_gravity_bottom_start = 2131755013;
            
            /// <summary>aliases for @xml/standalone_badge_gravity_top_start</summary>
            public const int standalone_badge_gravity_top_start = 2131755014;
            
            /// <summary>aliases for @xml/standalone_badge_offset</summary>
            public const int standalone_badge_offset = 2131755015;
            
            /// <summary>aliases for @xml/WidgetProviderHorizontal</summary>
            public const int WidgetProviderHorizontal = 2131755016;
            
            /// <summary>aliases for @xml/WidgetProviderVertical</summary>
            public const int WidgetProviderVertical = 2131755017;
            
            /// <summary>aliases for @xml/xamarin_essentials_fileprovider_file_paths</summary>
            public const int xamarin_essentials_fileprovider_file_paths = 2131755018;
            
            static Xml() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Xml() {
            }
        }
    }
}
#pragma warning restore 1591
