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
    public class WorkOrderPackagingDeliveryCompositeView {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        #region Constructeurs

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="La classe a été générée à l\'aide d\'un outil généré automatiquement.")]
        internal WorkOrderPackagingDeliveryCompositeView() {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Pharmacy.Presentation.Module.Transaction.Views.Resources.WorkOrderPackagin" +
                            "gDeliveryCompositeView", typeof(WorkOrderPackagingDeliveryCompositeView).Assembly);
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
        ///   Recherche une chaîne localisée semblable à Fichier AR.
        /// </summary>
        public static string ARDetailsDataGridHeader_Text {
            get {
                return ResourceManager.GetString("ARDetailsDataGridHeader_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à &amp;Sortir du contexte.
        /// </summary>
        public static string ButtonCloseWorkOrder_Content {
            get {
                return ResourceManager.GetString("ButtonCloseWorkOrder_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Date.
        /// </summary>
        public static string DateColumnHeaderTextBlock_Text {
            get {
                return ResourceManager.GetString("DateColumnHeaderTextBlock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Livraison.
        /// </summary>
        public static string DeliveryHeaderTextBlock_Text {
            get {
                return ResourceManager.GetString("DeliveryHeaderTextBlock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Produit.
        /// </summary>
        public static string DescriptionColumnHeaderTextBlock_Text {
            get {
                return ResourceManager.GetString("DescriptionColumnHeaderTextBlock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucun élément trouvé.
        /// </summary>
        public static string EmptyMessage_Text {
            get {
                return ResourceManager.GetString("EmptyMessage_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à. Contenu de l&apos;enveloppe.
        /// </summary>
        public static string ItemCountLabel_Text {
            get {
                return ResourceManager.GetString("ItemCountLabel_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cette enveloppe n&apos;a pas de numéro de traçage.
        /// </summary>
        public static string NullTrackingNumberWarningVisible_Content {
            get {
                return ResourceManager.GetString("NullTrackingNumberWarningVisible_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Patient.
        /// </summary>
        public static string PatientNameColumnHeaderTextBlock_Text {
            get {
                return ResourceManager.GetString("PatientNameColumnHeaderTextBlock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le compte de la pharmacie est supprimé..
        /// </summary>
        public static string PharmacyLinkUserAccountDeletedTextBlock_Content {
            get {
                return ResourceManager.GetString("PharmacyLinkUserAccountDeletedTextBlock_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Num. Rx.
        /// </summary>
        public static string RxNumberColumnHeaderTextBlock_Text {
            get {
                return ResourceManager.GetString("RxNumberColumnHeaderTextBlock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Expédier read only.
        /// </summary>
        public static string ShipButton_Content {
            get {
                return ResourceManager.GetString("ShipButton_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ordonnances à livrer.
        /// </summary>
        public static string WorkOrderPackagingDeliveryCompositeViewPortContentPanel_HeaderContent {
            get {
                return ResourceManager.GetString("WorkOrderPackagingDeliveryCompositeViewPortContentPanel_HeaderContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Avertissement : ce ne sont pas toutes les prescriptions qui seront disponibles pour validation..
        /// </summary>
        public static string WorkOrderPackagingDeliveryWarningMessageTextBlock_Content {
            get {
                return ResourceManager.GetString("WorkOrderPackagingDeliveryWarningMessageTextBlock_Content", resourceCulture);
            }
        }
        #endregion

    }
}
