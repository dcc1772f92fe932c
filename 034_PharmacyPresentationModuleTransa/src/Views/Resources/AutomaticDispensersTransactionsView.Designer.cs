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
    public class AutomaticDispensersTransactionsView {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        #region Constructeurs

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="La classe a été générée à l\'aide d\'un outil généré automatiquement.")]
        internal AutomaticDispensersTransactionsView() {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Pharmacy.Presentation.Module.Transaction.Views.Resources.AutomaticDispens" +
                            "ersTransactionsView", typeof(AutomaticDispensersTransactionsView).Assembly);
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
        ///   Recherche une chaîne localisée semblable à Identifiant du paquet:.
        /// </summary>
        public static string CompliancePackIdLabelTextBlock_Text {
            get {
                return ResourceManager.GetString("CompliancePackIdLabelTextBlock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Supprimé:.
        /// </summary>
        public static string DeletedLabelTextBlock_Text {
            get {
                return ResourceManager.GetString("DeletedLabelTextBlock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Machine:.
        /// </summary>
        public static string DispenserLabelTextBlock_Text {
            get {
                return ResourceManager.GetString("DispenserLabelTextBlock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ordre de travail:.
        /// </summary>
        public static string DispenserWorkOrderLabelTextBlock_Text {
            get {
                return ResourceManager.GetString("DispenserWorkOrderLabelTextBlock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Date de fin:.
        /// </summary>
        public static string EndDateLabelTextBlock_Text {
            get {
                return ResourceManager.GetString("EndDateLabelTextBlock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Grouper par:.
        /// </summary>
        public static string GroupByTextBlock_Text {
            get {
                return ResourceManager.GetString("GroupByTextBlock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Grouper ou dégrouper.
        /// </summary>
        public static string GroupPagingButton_Content {
            get {
                return ResourceManager.GetString("GroupPagingButton_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucune donnée.
        /// </summary>
        public static string NoDataLabel_Text {
            get {
                return ResourceManager.GetString("NoDataLabel_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Détail des paquets produits.
        /// </summary>
        public static string OutputCompliancePacksDetailsHeaderTextBlock_Text {
            get {
                return ResourceManager.GetString("OutputCompliancePacksDetailsHeaderTextBlock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aller en pagination.
        /// </summary>
        public static string PagingButton_Content {
            get {
                return ResourceManager.GetString("PagingButton_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Patient:.
        /// </summary>
        public static string PatientFilterTextBlock_Text {
            get {
                return ResourceManager.GetString("PatientFilterTextBlock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Produit.
        /// </summary>
        public static string ProductDescriptionColumnHeaderTextBlock_Text {
            get {
                return ResourceManager.GetString("ProductDescriptionColumnHeaderTextBlock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Identifiant du Produit:.
        /// </summary>
        public static string ProductIdentifierPrefix_Text {
            get {
                return ResourceManager.GetString("ProductIdentifierPrefix_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Quantité restante:.
        /// </summary>
        public static string RemainingQtyLabelTextBlock_Text {
            get {
                return ResourceManager.GetString("RemainingQtyLabelTextBlock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ordonnance:.
        /// </summary>
        public static string RxLabelTextBlock_Text {
            get {
                return ResourceManager.GetString("RxLabelTextBlock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Date de début:.
        /// </summary>
        public static string StartDateLabelTextBlock_Text {
            get {
                return ResourceManager.GetString("StartDateLabelTextBlock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Tout&lt;Run Text=&quot;{Binding Path=QueryResult.Items.Count, Mode=OneWay, StringFormat=Tout \({0}\), TargetNullValue=0}&quot;/&gt;.
        /// </summary>
        public static string TextBlockAll_Text {
            get {
                return ResourceManager.GetString("TextBlockAll_Text", resourceCulture);
            }
        }
        #endregion

    }
}
