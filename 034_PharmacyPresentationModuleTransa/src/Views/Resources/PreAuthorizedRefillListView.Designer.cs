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
    public class PreAuthorizedRefillListView {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        #region Constructeurs

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="La classe a été générée à l\'aide d\'un outil généré automatiquement.")]
        internal PreAuthorizedRefillListView() {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Pharmacy.Presentation.Module.Transaction.Views.Resources.PreAuthorizedRefil" +
                            "lListView", typeof(PreAuthorizedRefillListView).Assembly);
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
        ///   Recherche une chaîne localisée semblable à Cliquez pour modifier l&apos;échéance suivante de l&apos;ordonnance avec le jumelage produit par la pharmacie via Pharmlink..
        /// </summary>
        public static string EditNextPreAuthorizedRefillButton_ToolTip {
            get {
                return ResourceManager.GetString("EditNextPreAuthorizedRefillButton_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cliquez pour exécuter l&apos;action semi-automatique suivante avec le jumelage produit par la pharmacie via Pharmlink..
        /// </summary>
        public static string ExecuteNextPreAuthorizedRefillButton_ToolTip {
            get {
                return ResourceManager.GetString("ExecuteNextPreAuthorizedRefillButton_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La prochaine préautorisation est en retard..
        /// </summary>
        public static string IsNextOperationLateDecorator_ToolTip {
            get {
                return ResourceManager.GetString("IsNextOperationLateDecorator_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Accèdez au dossier du patient.
        /// </summary>
        public static string PatientViewButton_ToolTip {
            get {
                return ResourceManager.GetString("PatientViewButton_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Consentement expiré.
        /// </summary>
        public static string PreAuthorizedRefillListConsentExpired_ToolTip {
            get {
                return ResourceManager.GetString("PreAuthorizedRefillListConsentExpired_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le consentement expire sous ....
        /// </summary>
        public static string PreAuthorizedRefillListConsentExpiringSoon_ToolTip {
            get {
                return ResourceManager.GetString("PreAuthorizedRefillListConsentExpiringSoon_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Contacté.
        /// </summary>
        public static string PreAuthorizedRefillListContactedColumnHeader_Text {
            get {
                return ResourceManager.GetString("PreAuthorizedRefillListContactedColumnHeader_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Posologie.
        /// </summary>
        public static string PreAuthorizedRefillListDeliveryRouteTypeColumnHeader_Text {
            get {
                return ResourceManager.GetString("PreAuthorizedRefillListDeliveryRouteTypeColumnHeader_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Liste des préautorisations.
        /// </summary>
        public static string PreAuthorizedRefillListHeader_Text {
            get {
                return ResourceManager.GetString("PreAuthorizedRefillListHeader_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Prochaine échéance.
        /// </summary>
        public static string PreAuthorizedRefillListNextOperationColumnHeader_Text {
            get {
                return ResourceManager.GetString("PreAuthorizedRefillListNextOperationColumnHeader_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Patient.
        /// </summary>
        public static string PreAuthorizedRefillListPatientNameColumnHeader_Text {
            get {
                return ResourceManager.GetString("PreAuthorizedRefillListPatientNameColumnHeader_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à {0} an(s).
        /// </summary>
        public static string PreAuthorizedRefillListPatientNameInformationAge_Text {
            get {
                return ResourceManager.GetString("PreAuthorizedRefillListPatientNameInformationAge_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Né(e)Le {0}.
        /// </summary>
        public static string PreAuthorizedRefillListPatientNameInformationBirthDate_Text {
            get {
                return ResourceManager.GetString("PreAuthorizedRefillListPatientNameInformationBirthDate_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à {0} /.
        /// </summary>
        public static string PreAuthorizedRefillListPatientNameInformationGender_Text {
            get {
                return ResourceManager.GetString("PreAuthorizedRefillListPatientNameInformationGender_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Téléphone.
        /// </summary>
        public static string PreAuthorizedRefillListPatientPhoneColumnHeader_Text {
            get {
                return ResourceManager.GetString("PreAuthorizedRefillListPatientPhoneColumnHeader_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Programme.
        /// </summary>
        public static string PreAuthorizedRefillListProgramColumnHeader_Text {
            get {
                return ResourceManager.GetString("PreAuthorizedRefillListProgramColumnHeader_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à N° Rx.
        /// </summary>
        public static string PreAuthorizedRefillListRxCountColumnHeader_Text {
            get {
                return ResourceManager.GetString("PreAuthorizedRefillListRxCountColumnHeader_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Source.
        /// </summary>
        public static string PreAuthorizedRefillListSourceColumnHeader_Text {
            get {
                return ResourceManager.GetString("PreAuthorizedRefillListSourceColumnHeader_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Prochaine échéance.
        /// </summary>
        public static string PreAuthorizedRefillNextOperationFilterTextBlock_Text {
            get {
                return ResourceManager.GetString("PreAuthorizedRefillNextOperationFilterTextBlock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Plage de dates.
        /// </summary>
        public static string PreAuthorizedRefillPeriodFilterTextBlock_Text {
            get {
                return ResourceManager.GetString("PreAuthorizedRefillPeriodFilterTextBlock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Réinitialiser les filtres..
        /// </summary>
        public static string ResetFilterButton_ToolTip {
            get {
                return ResourceManager.GetString("ResetFilterButton_ToolTip", resourceCulture);
            }
        }
        #endregion

    }
}
