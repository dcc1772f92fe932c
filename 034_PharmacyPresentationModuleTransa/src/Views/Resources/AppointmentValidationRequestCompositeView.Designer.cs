namespace Pharmacy.Presentation.Module.Transaction.Views.Resources {
    using System;
    
    
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyT" +
        "ypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class AppointmentValidationRequestCompositeView {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        #region Constructeurs

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="La classe a été générée à l\'aide d\'un outil généré automatiquement.")]
        internal AppointmentValidationRequestCompositeView() {
        }

        #endregion


        #region Propriétés statiques

        /// <summary>
        ///   Retourne une instance de ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Pharmacy.Presentation.Module.Transaction.Views.Resources.AppointmentValid" +
                            "ationRequestCompositeView", typeof(AppointmentValidationRequestCompositeView).Assembly);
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
        ///   Recherche une chaîne localisée semblable à Agenda.
        /// </summary>
        public static string AgendaButton_ToolTip {
            get {
                return ResourceManager.GetString("AgendaButton_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le rendez-vous débute le.
        /// </summary>
        public static string AppointmentDateLabel_Text {
            get {
                return ResourceManager.GetString("AppointmentDateLabel_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Durée du rendez-vous.
        /// </summary>
        public static string AppointmentDurationLabel_Text {
            get {
                return ResourceManager.GetString("AppointmentDurationLabel_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Rendez-vous.
        /// </summary>
        public static string AppointmentLabel_Text {
            get {
                return ResourceManager.GetString("AppointmentLabel_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Responsable.
        /// </summary>
        public static string AppointmentResponsibleLabel_Text {
            get {
                return ResourceManager.GetString("AppointmentResponsibleLabel_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Type du rendez-vous.
        /// </summary>
        public static string AppointmentTypeLabel_Text {
            get {
                return ResourceManager.GetString("AppointmentTypeLabel_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Demande de validation de rendez-vous.
        /// </summary>
        public static string AppointmentValidationRequestViewPortContentPanel_HeaderContent {
            get {
                return ResourceManager.GetString("AppointmentValidationRequestViewPortContentPanel_HeaderContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Annuler.
        /// </summary>
        public static string CancelButton_Content {
            get {
                return ResourceManager.GetString("CancelButton_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ce rendez-vous est passé..
        /// </summary>
        public static string PastAppointmentTextDecorator_Content {
            get {
                return ResourceManager.GetString("PastAppointmentTextDecorator_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Référence.
        /// </summary>
        public static string ReferenceNumberLabel_Text {
            get {
                return ResourceManager.GetString("ReferenceNumberLabel_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ne plus afficher.
        /// </summary>
        public static string RemoveTaskButton_Content {
            get {
                return ResourceManager.GetString("RemoveTaskButton_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Date de réservation.
        /// </summary>
        public static string ReservationDateLabel_Text {
            get {
                return ResourceManager.GetString("ReservationDateLabel_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Note de réservation.
        /// </summary>
        public static string ReservationNoteLabel_Text {
            get {
                return ResourceManager.GetString("ReservationNoteLabel_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Valider.
        /// </summary>
        public static string ValidateButton_Content {
            get {
                return ResourceManager.GetString("ValidateButton_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Avertissement : ce ne seront pas tous les rappels de rendez-vous qui seront disponibles pour validation et il est possible que ce type de rendez-vous ne soit pas associé à un utilisateur dans le dossier patient..
        /// </summary>
        public static string WarningMessageTextDecorator_Content {
            get {
                return ResourceManager.GetString("WarningMessageTextDecorator_Content", resourceCulture);
            }
        }
        #endregion

    }
}
