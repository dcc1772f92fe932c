namespace Pharmacy.Presentation.Module.Patient.Views.Resources {
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la recherche de chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class PatientAppointmentsView {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal PatientAppointmentsView() {
        }
        
        /// <summary>
        ///   Retourne l'instance de ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Pharmacy.Presentation.Module.Patient.Views.Resources.PatientAppointmentsView" +
                            "", typeof(PatientAppointmentsView).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Écrase la propriété CurrentUICulture du thread actuel pour toutes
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
        ///   Recherche une chaîne localisée semblable à Ajouter rendez-vous.
        /// </summary>
        public static string AddAppointmentButton_ToolTip {
            get {
                return ResourceManager.GetString("AddAppointmentButton_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Assigné à.
        /// </summary>
        public static string AssignedApplicationUserFullNameColumnHeaderTextBlock_Text {
            get {
                return ResourceManager.GetString("AssignedApplicationUserFullNameColumnHeaderTextBlock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Supprimer rendez-vous.
        /// </summary>
        public static string DeleteAppointmentButton_ToolTip {
            get {
                return ResourceManager.GetString("DeleteAppointmentButton_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Durée.
        /// </summary>
        public static string DurationColumnHeaderTextBlock_Text {
            get {
                return ResourceManager.GetString("DurationColumnHeaderTextBlock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Date de début de recherche.
        /// </summary>
        public static string FromDatePicker_ToolTip {
            get {
                return ResourceManager.GetString("FromDatePicker_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à De:.
        /// </summary>
        public static string FromLabel_Text {
            get {
                return ResourceManager.GetString("FromLabel_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucun rendez-vous à afficher.
        /// </summary>
        public static string NoAppointmentToDisplayTextBlock_Text {
            get {
                return ResourceManager.GetString("NoAppointmentToDisplayTextBlock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Date de début.
        /// </summary>
        public static string StartDateColumnHeaderTextBlock_Text {
            get {
                return ResourceManager.GetString("StartDateColumnHeaderTextBlock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sujet.
        /// </summary>
        public static string SubjectColumnHeaderTextBlock_Text {
            get {
                return ResourceManager.GetString("SubjectColumnHeaderTextBlock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Date de fin de recherche.
        /// </summary>
        public static string ToDatePicker_ToolTip {
            get {
                return ResourceManager.GetString("ToDatePicker_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Jusqu&apos;à:.
        /// </summary>
        public static string ToLabel_Text {
            get {
                return ResourceManager.GetString("ToLabel_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Rendez-vous.
        /// </summary>
        public static string ViewPortContentPanel_PatientAppointmentsTitle_Text {
            get {
                return ResourceManager.GetString("ViewPortContentPanel_PatientAppointmentsTitle_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sélectionner un patient.
        /// </summary>
        public static string VirtualVisitPatientInvitationGrid_ToolTip {
            get {
                return ResourceManager.GetString("VirtualVisitPatientInvitationGrid_ToolTip", resourceCulture);
            }
        }
    }
}
