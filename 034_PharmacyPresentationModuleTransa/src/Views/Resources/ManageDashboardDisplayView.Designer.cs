namespace Pharmacy.Presentation.Module.Transaction.Views.Resources {
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyT" +
        "ypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class ManageDashboardDisplayView {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        #region Constructeurs

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="La classe a été générée à l\'aide d\'un outil généré automatiquement.")]
        internal ManageDashboardDisplayView() {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Pharmacy.Presentation.Module.Transaction.Views.Resources.ManageDashboardDispla" +
                            "yView", typeof(ManageDashboardDisplayView).Assembly);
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
        ///   Recherche une chaîne localisée semblable à Demande de validation de rendez-vous.
        /// </summary>
        public static string AppointmentRequestValidation {
            get {
                return ResourceManager.GetString("AppointmentRequestValidation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Demande de validation de rendez-vous (note: {0}).
        /// </summary>
        public static string AppointmentRequestValidationWithNote {
            get {
                return ResourceManager.GetString("AppointmentRequestValidationWithNote", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Saisie.
        /// </summary>
        public static string DataEntry {
            get {
                return ResourceManager.GetString("DataEntry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Tableau-de-bord.
        /// </summary>
        public static string HeaderContent {
            get {
                return ResourceManager.GetString("HeaderContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Informations.
        /// </summary>
        public static string Information {
            get {
                return ResourceManager.GetString("Information", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Gérer l&apos;affichage du tableau de bord.
        /// </summary>
        public static string Manage_Header {
            get {
                return ResourceManager.GetString("Manage_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nouvelle Omnibus.
        /// </summary>
        public static string NewPatientAssociation {
            get {
                return ResourceManager.GetString("NewPatientAssociation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Emballage.
        /// </summary>
        public static string PackagingDelivery {
            get {
                return ResourceManager.GetString("PackagingDelivery", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Un dossier patient pour lier un RDV.
        /// </summary>
        public static string PatientFileAssociationAppointment {
            get {
                return ResourceManager.GetString("PatientFileAssociationAppointment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Un dossier patient à mettre à jour.
        /// </summary>
        public static string PatientFileUpdate {
            get {
                return ResourceManager.GetString("PatientFileUpdate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Validation du patient.
        /// </summary>
        public static string PatientValidation {
            get {
                return ResourceManager.GetString("PatientValidation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Paiement.
        /// </summary>
        public static string Payment {
            get {
                return ResourceManager.GetString("Payment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Modèle de rangées.
        /// </summary>
        public static string Swimlane_Header {
            get {
                return ResourceManager.GetString("Swimlane_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Modèle de vignettes.
        /// </summary>
        public static string Tile_Header {
            get {
                return ResourceManager.GetString("Tile_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Validation d&apos;'ordonnances.
        /// </summary>
        public static string WorkOrderValidation {
            get {
                return ResourceManager.GetString("WorkOrderValidation", resourceCulture);
            }
        }
        #endregion

    }
}
