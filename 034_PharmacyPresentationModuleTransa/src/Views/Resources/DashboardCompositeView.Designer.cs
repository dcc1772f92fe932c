namespace Pharmacy.Presentation.Module.Transaction.Views.Resources {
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
    public class DashboardCompositeView {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        #region Constructeurs

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="La classe a été générée à l\'aide d\'un outil généré automatiquement.")]
        internal DashboardCompositeView() {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Pharmacy.Presentation.Module.Transaction.Views.Resources.DashboardCompositeV" +
                            "iew", typeof(DashboardCompositeView).Assembly);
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
        ///   Recherche une chaîne localisée semblable à Valider le rendez-vous.
        /// </summary>
        public static string AppointmentValidationButton_ToolTip {
            get {
                return ResourceManager.GetString("AppointmentValidationButton_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cliquez pour mettre à jour le dossier du patient.
        /// </summary>
        public static string CustomButton1ToolTip_Text {
            get {
                return ResourceManager.GetString("CustomButton1ToolTip_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucun élément n&apos;a été trouvé pour cette section du tableau de bord..
        /// </summary>
        public static string DashboardViewPortContentPanel_EmptySectionMessage {
            get {
                return ResourceManager.GetString("DashboardViewPortContentPanel_EmptySectionMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Dashboard.
        /// </summary>
        public static string DashboardViewPortContentPanel_HeaderTitle {
            get {
                return ResourceManager.GetString("DashboardViewPortContentPanel_HeaderTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le compte de la pharmacie est supprimé..
        /// </summary>
        public static string IconPharmacyLinkUserAccountDeletedTextBlock_ToolTip {
            get {
                return ResourceManager.GetString("IconPharmacyLinkUserAccountDeletedTextBlock_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Il y a des médicaments inscrits au formulaire du patient localisé... dans l&apos;ordonnance #....
        /// </summary>
        public static string IVRICon_ToolTip {
            get {
                return ResourceManager.GetString("IVRICon_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Lier le dossier du patient.
        /// </summary>
        public static string LinkToPatientFileButton_ToolTip {
            get {
                return ResourceManager.GetString("LinkToPatientFileButton_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nouvelle prescription.
        /// </summary>
        public static string NewRxIconTooltip {
            get {
                return ResourceManager.GetString("NewRxIconTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucun(e) &lt;Run Text=&apos;{Binding ProductDescription}&apos; /&gt;.
        /// </summary>
        public static string OrderWithoutItemsTextBlock_Text {
            get {
                return ResourceManager.GetString("OrderWithoutItemsTextBlock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous devez enregistrer l&apos;ordonnance avant de pouvoir effectuer un paiement..
        /// </summary>
        public static string PackagingDeliveryButton_ToolTip {
            get {
                return ResourceManager.GetString("PackagingDeliveryButton_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous devez enregistrer l&apos;ordonnance avant de pouvoir effectuer un paiement..
        /// </summary>
        public static string PaymentButton_ToolTip {
            get {
                return ResourceManager.GetString("PaymentButton_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cette prescription est en demande de transfert..
        /// </summary>
        public static string PendingTransferRequestTooltip {
            get {
                return ResourceManager.GetString("PendingTransferRequestTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pharmacie hors ligne.
        /// </summary>
        public static string PharmacyLinkOfflineMessageTextDecorator_Content {
            get {
                return ResourceManager.GetString("PharmacyLinkOfflineMessageTextDecorator_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cette ordonnance est une préautorisation..
        /// </summary>
        public static string PreAuthorizedRefillIcon_ToolTip {
            get {
                return ResourceManager.GetString("PreAuthorizedRefillIcon_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cliquez pour voir les reprises préautorisées..
        /// </summary>
        internal static string PreAuthorizedRefillButton_ToolTip {
            get {
                return ResourceManager.GetString("PreAuthorizedRefillButton_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cette prescription est en demande de transfert..
        /// </summary>
        public static string ReadyTransferRequestTooltip {
            get {
                return ResourceManager.GetString("ReadyTransferRequestTooltip", resourceCulture);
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
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Traiter les nouvelles ordonnances.
        /// </summary>
        public static string RxDataEntryButton_ToolTip {
            get {
                return ResourceManager.GetString("RxDataEntryButton_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cette prescription est en demande de transfert..
        /// </summary>
        public static string TransferRequestTooltip {
            get {
                return ResourceManager.GetString("TransferRequestTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mettre à jour le dossier du patient.
        /// </summary>
        public static string UpdatePatientFileButton_ToolTip {
            get {
                return ResourceManager.GetString("UpdatePatientFileButton_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous devez confirmer la demande de paiement de l&apos;ordonnance.
        /// </summary>
        public static string WaitingForWorkOrderPaymentIcon_ToolTip {
            get {
                return ResourceManager.GetString("WaitingForWorkOrderPaymentIcon_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Valider les prescriptions.
        /// </summary>
        public static string WorkOrderValidationButton_ToolTip {
            get {
                return ResourceManager.GetString("WorkOrderValidationButton_ToolTip", resourceCulture);
            }
        }
        #endregion

    }
}
