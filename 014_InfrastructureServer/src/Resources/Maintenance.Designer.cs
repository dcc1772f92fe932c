namespace Infrastructure.Server.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Maintenance {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Maintenance() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Infrastructure.Server.Resources.Maintenance", typeof(Maintenance).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Indéterminée.
        /// </summary>
        public static string UnknowEndFr {
            get {
                return ResourceManager.GetString("UnknowEndFr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unknown.
        /// </summary>
        public static string UnknowEndEn {
            get {
                return ResourceManager.GetString("UnknowEndEn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to warning.png.
        /// </summary>
        public static string WarningImage {
            get {
                return ResourceManager.GetString("WarningImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Le service est en maintenance..
        /// </summary>
        public static string MaintenanceWarningFr {
            get {
                return ResourceManager.GetString("MaintenanceWarningFr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The service is under maintenance..
        /// </summary>
        public static string MaintenanceWarningEn {
            get {
                return ResourceManager.GetString("MaintenanceWarningEn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maintenance planifiée.
        /// </summary>
        public static string MaintenanceTitleFr {
            get {
                return ResourceManager.GetString("MaintenanceTitleFr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scheduled maintenance.
        /// </summary>
        public static string MaintenanceTitleEn {
            get {
                return ResourceManager.GetString("MaintenanceTitleEn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date.
        /// </summary>
        public static string DateLabel {
            get {
                return ResourceManager.GetString("DateLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Heure.
        /// </summary>
        public static string HourLabelFr {
            get {
                return ResourceManager.GetString("HourLabelFr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hour.
        /// </summary>
        public static string HourLabelEn {
            get {
                return ResourceManager.GetString("HourLabelEn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Début.
        /// </summary>
        public static string StartLabelFr {
            get {
                return ResourceManager.GetString("StartLabelFr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start.
        /// </summary>
        public static string StartLabelEn {
            get {
                return ResourceManager.GetString("StartLabelEn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fin.
        /// </summary>
        public static string EndLabelFr {
            get {
                return ResourceManager.GetString("EndLabelFr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to End.
        /// </summary>
        public static string EndLabelEn {
            get {
                return ResourceManager.GetString("EndLabelEn", resourceCulture);
            }
        }
    }
}
