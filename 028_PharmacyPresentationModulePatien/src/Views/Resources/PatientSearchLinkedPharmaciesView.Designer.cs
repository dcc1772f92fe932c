namespace Pharmacy.Presentation.Module.Patient.Views.Resources {
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la recherche de chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class PatientSearchLinkedPharmaciesView {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal PatientSearchLinkedPharmaciesView() {
        }
        
        /// <summary>
        ///   Retourne l'instance de ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Pharmacy.Presentation.Module.Patient.Views.Resources.PatientSearchLinkedPhar" +
                            "maciesView", typeof(PatientSearchLinkedPharmaciesView).Assembly);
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
        ///   Recherche une chaîne localisée semblable à Annuler.
        /// </summary>
        public static string CancelButton_Content {
            get {
                return ResourceManager.GetString("CancelButton_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Annuler.
        /// </summary>
        public static string ConsentCancelButton_Content {
            get {
                return ResourceManager.GetString("ConsentCancelButton_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Accepter le partage.
        /// </summary>
        public static string ConsentOkButton_Content {
            get {
                return ResourceManager.GetString("ConsentOkButton_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous consentez au partage de l&apos;accès à vos ordonnances de la combinaison *nom de la pharmacie* - point de service *numéro du point de service*.
        /// Êtes-vous certain de vouloir partager l&apos;accès à vos ordonnances avec cette pharmacie?.
        /// </summary>
        public static string ConsentTextBlock_Text {
            get {
                return ResourceManager.GetString("ConsentTextBlock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Différées.
        /// </summary>
        public static string Deferred_Header {
            get {
                return ResourceManager.GetString("Deferred_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Filtrer par ville:.
        /// </summary>
        public static string FilterByCityTextBlock_Text {
            get {
                return ResourceManager.GetString("FilterByCityTextBlock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Filtrer par pharmacie:.
        /// </summary>
        public static string FilterByPharmacyTextBlock_Text {
            get {
                return ResourceManager.GetString("FilterByPharmacyTextBlock_Text", resourceCulture);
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
        ///   Recherche une chaîne localisée semblable à Transfert complet de l’ordonnance ( le rens. est validé par le pharm.).
        /// </summary>
        public static string FullTransferRadioButton_Content {
            get {
                return ResourceManager.GetString("FullTransferRadioButton_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous ne pouvez pas importer d&apos;ordonnances pour lesquelles un document a été envoyé..
        /// </summary>
        public static string HasPrescriptionFilesAssociation_ToolTip {
            get {
                return ResourceManager.GetString("HasPrescriptionFilesAssociation_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Importer comme étant Différée.
        /// </summary>
        public static string ImportAsDeferredCheckBox_Content {
            get {
                return ResourceManager.GetString("ImportAsDeferredCheckBox_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Importer.
        /// </summary>
        public static string ImportButton_Content {
            get {
                return ResourceManager.GetString("ImportButton_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucune pharmacie associée disponible.
        /// </summary>
        public static string NoLinkedPharmaciesErrorMessage_Content {
            get {
                return ResourceManager.GetString("NoLinkedPharmaciesErrorMessage_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucun résultat retourné ou trop de résultats à afficher.
        /// </summary>
        public static string NoneOrTooManyResultsLabel_Text {
            get {
                return ResourceManager.GetString("NoneOrTooManyResultsLabel_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucune ordonnance sélectionnée..
        /// </summary>
        public static string NoPrescriptionFiltered {
            get {
                return ResourceManager.GetString("NoPrescriptionFiltered", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucune ordonnance retournée..
        /// </summary>
        public static string NoPrescriptionInFile {
            get {
                return ResourceManager.GetString("NoPrescriptionInFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucune ordonnance disponible pour ce critère de recherche.
        /// </summary>
        public static string NoSearchResultsLabel_Text {
            get {
                return ResourceManager.GetString("NoSearchResultsLabel_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à ORDONNANCES EN ATTENTE.
        /// </summary>
        public static string OTC_Header {
            get {
                return ResourceManager.GetString("OTC_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L’établissement désactivé dans l’espace pharmacie.
        /// </summary>
        public static string PatientEstablismentDesactivatedTextBlock_Text {
            get {
                return ResourceManager.GetString("PatientEstablismentDesactivatedTextBlock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Patient.
        /// </summary>
        public static string PatientTabItem_Header {
            get {
                return ResourceManager.GetString("PatientTabItem_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous avez fait la demande d’adhésion à l’espace pharmacie.
        ///Désormais pour confirmer votre adhésion veuillez activer votre compte via le courriel qui vous a été envoyé.
        ///.
        /// </summary>
        public static string PharmacyDesactivateTextblock_Text {
            get {
                return ResourceManager.GetString("PharmacyDesactivateTextblock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pharmacie.
        /// </summary>
        public static string PharmacyNameDataGridTextColumn_Header {
            get {
                return ResourceManager.GetString("PharmacyNameDataGridTextColumn_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucune pharmacie n’a répondu à la requête.
        /// </summary>
        public static string PharmacyNoResponseTextBlock_Text {
            get {
                return ResourceManager.GetString("PharmacyNoResponseTextBlock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à ORDONNANCES TRANSFÉRÉES.
        /// </summary>
        public static string Prescriptions_Header {
            get {
                return ResourceManager.GetString("Prescriptions_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Choisir une période.
        /// </summary>
        public static string QuickShortcutComboBox_ToolTip {
            get {
                return ResourceManager.GetString("QuickShortcutComboBox_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à ORDONNANCES EN TRANSFERT.
        /// </summary>
        public static string Reference_Header {
            get {
                return ResourceManager.GetString("Reference_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Recalculer les filtres.
        /// </summary>
        public static string RefreshFiltersButton_ToolTip {
            get {
                return ResourceManager.GetString("RefreshFiltersButton_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Rafraîchir les résultats.
        /// </summary>
        public static string ReloadIconButton_ToolTip {
            get {
                return ResourceManager.GetString("ReloadIconButton_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Durée restante du traitement.
        /// </summary>
        public static string RemainingDays_Text {
            get {
                return ResourceManager.GetString("RemainingDays_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Qty -.
        /// </summary>
        public static string RemainingQty_Text {
            get {
                return ResourceManager.GetString("RemainingQty_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Repet -.
        /// </summary>
        public static string RemainingRefillPrefix_Text {
            get {
                return ResourceManager.GetString("RemainingRefillPrefix_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Renouvellement effectué mais peut être prolongé.
        /// </summary>
        public static string RenewDoneButExtendableTextBlock_Text {
            get {
                return ResourceManager.GetString("RenewDoneButExtendableTextBlock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Remettre les valeurs par défaut..
        /// </summary>
        public static string ResetIconButton_ToolTip {
            get {
                return ResourceManager.GetString("ResetIconButton_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à pharmacies ont répondu.
        /// </summary>
        public static string ResultsPharmaciesTextBlock_Text {
            get {
                return ResourceManager.GetString("ResultsPharmaciesTextBlock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Résultats:.
        /// </summary>
        public static string ResultsTextBlock_Text {
            get {
                return ResourceManager.GetString("ResultsTextBlock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Plusieurs pharmacies ont répondu, ou aucun résultat ne correspond. Sélectionner une pharmacie dans &quot;Filtrer par pharmacie&quot; ou elargir les critères de recherche avec la pharmacie.
        /// </summary>
        public static string RetryWithMoreCriteriaLabel_Text {
            get {
                return ResourceManager.GetString("RetryWithMoreCriteriaLabel_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Échéance de l&apos;Rx -.
        /// </summary>
        public static string RxExpiryDatePrefix_Text {
            get {
                return ResourceManager.GetString("RxExpiryDatePrefix_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Rx -.
        /// </summary>
        public static string RxPrefix_Text {
            get {
                return ResourceManager.GetString("RxPrefix_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à ORDONNANCES TERMINÉES.
        /// </summary>
        public static string RxTabItem_Header {
            get {
                return ResourceManager.GetString("RxTabItem_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Critères de recherche.
        /// </summary>
        public static string SearchCriteriaViewPortContentPanel_HeaderContent {
            get {
                return ResourceManager.GetString("SearchCriteriaViewPortContentPanel_HeaderContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Date de naissance*:.
        /// </summary>
        public static string SearchDobTextBlock_Text {
            get {
                return ResourceManager.GetString("SearchDobTextBlock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Prénom*:.
        /// </summary>
        public static string SearchFirstNameTextBlock_Text {
            get {
                return ResourceManager.GetString("SearchFirstNameTextBlock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sexe*:.
        /// </summary>
        public static string SearchGenderTextBlock_Text {
            get {
                return ResourceManager.GetString("SearchGenderTextBlock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Recherche dans les pharmacies associées.
        /// </summary>
        public static string SearchIconButton_ToolTip {
            get {
                return ResourceManager.GetString("SearchIconButton_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom*:.
        /// </summary>
        public static string SearchLastNameTextBlock_Text {
            get {
                return ResourceManager.GetString("SearchLastNameTextBlock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Données du patient.
        /// </summary>
        public static string SearchPatientLinkedPharmaciesViewPortContentPanel_HeaderContent {
            get {
                return ResourceManager.GetString("SearchPatientLinkedPharmaciesViewPortContentPanel_HeaderContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à PHN-Matricule*:.
        /// </summary>
        public static string SearchPhnTextBlock_Text {
            get {
                return ResourceManager.GetString("SearchPhnTextBlock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Trier les résultats par pharmacie ou par date par ordre croissant ou décroissant.
        /// </summary>
        public static string SortOrderComboBox_ToolTip {
            get {
                return ResourceManager.GetString("SortOrderComboBox_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Durée restante.
        /// </summary>
        public static string SortOrderHeaderDescription_Text {
            get {
                return ResourceManager.GetString("SortOrderHeaderDescription_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à   État -.
        /// </summary>
        public static string StopDatePrefix_Text {
            get {
                return ResourceManager.GetString("StopDatePrefix_Text", resourceCulture);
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
        ///   Recherche une chaîne localisée semblable à Jusqu’à:.
        /// </summary>
        public static string ToLabel_Text {
            get {
                return ResourceManager.GetString("ToLabel_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Date du transfert :.
        /// </summary>
        public static string TransfDateLabel_Text {
            get {
                return ResourceManager.GetString("TransfDateLabel_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Transfert de renouvellements et transfert de l’ordonnance si le transfèrement du renouvellement est complété ( le rens. n’est pas validés par le pharmacien).
        /// </summary>
        public static string TransferredRefillsRadioButton_Content {
            get {
                return ResourceManager.GetString("TransferredRefillsRadioButton_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Qte de L&apos;Rx transférée :.
        /// </summary>
        public static string TransfQtyLabel_Text {
            get {
                return ResourceManager.GetString("TransfQtyLabel_Text", resourceCulture);
            }
        }
    }
}
