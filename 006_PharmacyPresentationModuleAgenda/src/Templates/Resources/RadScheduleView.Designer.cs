namespace Pharmacy.Presentation.Module.Agenda.Templates.Resources {
    /// <summary>
    ///   Une classe de ressource fortement typée pour la recherche de chaînes localisées, etc.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class RadScheduleView {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal RadScheduleView() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Pharmacy.Presentation.Module.Agenda.Templates.Resources.RadScheduleView", typeof(RadScheduleView).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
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
        ///   Recherche une chaîne localisée semblable à Supprimer cette occurrence.
        /// </summary>
        public static string DeleteOccurrence_Content {
            get {
                return ResourceManager.GetString("DeleteOccurrence_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Supprimer toute la série.
        /// </summary>
        public static string DeleteSeries_Content {
            get {
                return ResourceManager.GetString("DeleteSeries_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Seulement cette occurrence.
        /// </summary>
        public static string DragDropOccurrenceRadioButton_Content {
            get {
                return ResourceManager.GetString("DragDropOccurrenceRadioButton_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Deplacer toute la série.
        /// </summary>
        public static string DragDropSeriesRadioButton_Content {
            get {
                return ResourceManager.GetString("DragDropSeriesRadioButton_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Déplacez un élément récurrent?.
        /// </summary>
        public static string DragRecurringItemQuestion_Text {
            get {
                return ResourceManager.GetString("DragRecurringItemQuestion_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mois: .
        /// </summary>
        public static string LabelMonth {
            get {
                return ResourceManager.GetString("LabelMonth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à (Sans objet).
        /// </summary>
        public static string NoSubject_Text {
            get {
                return ResourceManager.GetString("NoSubject_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ouvrir occurrence.
        /// </summary>
        public static string OccurrenceMode_Content {
            get {
                return ResourceManager.GetString("OccurrenceMode_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Redimensionner une récurrence.
        /// </summary>
        public static string RecurrenceChoiceResize_HeaderContent {
            get {
                return ResourceManager.GetString("RecurrenceChoiceResize_HeaderContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Seulement cette occurrence.
        /// </summary>
        public static string RecurrenceModeChoice_RadioButton_1_Content {
            get {
                return ResourceManager.GetString("RecurrenceModeChoice_RadioButton_1_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Toute la série.
        /// </summary>
        public static string RecurrenceModeChoice_RadioButton_2_Content {
            get {
                return ResourceManager.GetString("RecurrenceModeChoice_RadioButton_2_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Modifier récurrence.
        /// </summary>
        public static string RecurrencePatternViewPortContentPanel_HeaderContent {
            get {
                return ResourceManager.GetString("RecurrencePatternViewPortContentPanel_HeaderContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à répéter toutes les.
        /// </summary>
        public static string RepeatDaily_Header {
            get {
                return ResourceManager.GetString("RepeatDaily_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à répéter le.
        /// </summary>
        public static string RepeatMonthly_Header {
            get {
                return ResourceManager.GetString("RepeatMonthly_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à répéter tous le.
        /// </summary>
        public static string RepeatWeekly_Header {
            get {
                return ResourceManager.GetString("RepeatWeekly_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à répéter tous les.
        /// </summary>
        public static string RepeatYearly_Header {
            get {
                return ResourceManager.GetString("RepeatYearly_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Toute la série.
        /// </summary>
        public static string SeriesMode_Content {
            get {
                return ResourceManager.GetString("SeriesMode_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Supprimer un élément récurrent.
        /// </summary>
        public static string TextBlock_4_Text {
            get {
                return ResourceManager.GetString("TextBlock_4_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Contenu.
        /// </summary>
        public static string TimeMarkerFreeTextBlock_Text {
            get {
                return ResourceManager.GetString("TimeMarkerFreeTextBlock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Avertissement.
        /// </summary>
        public static string Warning_Content {
            get {
                return ResourceManager.GetString("Warning_Content", resourceCulture);
            }
        }
    }
}
