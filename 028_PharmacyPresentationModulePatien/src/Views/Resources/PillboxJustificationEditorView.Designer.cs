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
    public class PillboxJustificationEditorView {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal PillboxJustificationEditorView() {
        }
        
        /// <summary>
        ///   Retourne l'instance de ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Pharmacy.Presentation.Module.Patient.Views.Resources.PillboxJustificationEditorView", typeof(PillboxJustificationEditorView).Assembly);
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
        ///   Recherche une chaîne localisée semblable à Je soussigné(e) atteste avoir expliqué au patient le sens de cette justification ainsi que les dispositions législatives qui s&apos;y rapportent.
        /// </summary>
        public static string AttestationTextBlock_Text {
            get {
                return ResourceManager.GetString("AttestationTextBlock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La nature du traitement est fréquemment dangereuse (ex. : chimiothérapie anticancéreuse, traitement immunosuppresseur).
        /// </summary>
        public static string ClinicalSituationDangerCheckBox_Content {
            get {
                return ResourceManager.GetString("ClinicalSituationDangerCheckBox_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le patient a des problèmes sérieux de mémoire ou un diagnostic de démence.
        /// </summary>
        public static string CognitiveProblemsCheckBox_Content {
            get {
                return ResourceManager.GetString("CognitiveProblemsCheckBox_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Commentaire.
        /// </summary>
        public static string CommentTextBlock_Text {
            get {
                return ResourceManager.GetString("CommentTextBlock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le posologie est variable, changeante.
        /// </summary>
        public static string DosageRegimenComplexityCheckBox_Content {
            get {
                return ResourceManager.GetString("DosageRegimenComplexityCheckBox_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Date de fin.
        /// </summary>
        public static string EndDateTextBlock_Text {
            get {
                return ResourceManager.GetString("EndDateTextBlock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Informations générales.
        /// </summary>
        public static string GeneralInformationsTitle_Content {
            get {
                return ResourceManager.GetString("GeneralInformationsTitle_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Date de la justification.
        /// </summary>
        public static string JustificationDateTextBlock_Text {
            get {
                return ResourceManager.GetString("JustificationDateTextBlock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Justification.
        /// </summary>
        public static string JustificationTitle_Content {
            get {
                return ResourceManager.GetString("JustificationTitle_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Je ne suis pas le patient, l&apos;un de mes représentants légaux, ni le titulaire de l&apos;autorité parentale.
        /// </summary>
        public static string LawRadioButton_Content {
            get {
                return ResourceManager.GetString("LawRadioButton_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ville :.
        /// </summary>
        public static string OnBehalfCityTextBlock_Text {
            get {
                return ResourceManager.GetString("OnBehalfCityTextBlock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pays :.
        /// </summary>
        public static string OnBehalfCountryTextBlock_Text {
            get {
                return ResourceManager.GetString("OnBehalfCountryTextBlock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Je participe à la rédaction de cette justification au nom du patient.
        /// </summary>
        public static string OnBehalfEnableCheckBox_Content {
            get {
                return ResourceManager.GetString("OnBehalfEnableCheckBox_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Prénom :.
        /// </summary>
        public static string OnBehalfFirstNameTextBlock_Text {
            get {
                return ResourceManager.GetString("OnBehalfFirstNameTextBlock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom :.
        /// </summary>
        public static string OnBehalfLastNameTextBlock_Text {
            get {
                return ResourceManager.GetString("OnBehalfLastNameTextBlock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Lien avec le patient :.
        /// </summary>
        public static string OnBehalfLinkTextBlock_Text {
            get {
                return ResourceManager.GetString("OnBehalfLinkTextBlock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Code postal :.
        /// </summary>
        public static string OnBehalfPostalCodeTextBlock_Text {
            get {
                return ResourceManager.GetString("OnBehalfPostalCodeTextBlock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Province :.
        /// </summary>
        public static string OnBehalfProvinceTextBlock_Text {
            get {
                return ResourceManager.GetString("OnBehalfProvinceTextBlock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Appt. :.
        /// </summary>
        public static string OnBehalfStreetAppTextBlock_Text {
            get {
                return ResourceManager.GetString("OnBehalfStreetAppTextBlock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Rue :.
        /// </summary>
        public static string OnBehalfStreetNameTextBlock_Text {
            get {
                return ResourceManager.GetString("OnBehalfStreetNameTextBlock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à N° (Civique) :.
        /// </summary>
        public static string OnBehalfStreetNumberTextBlock_Text {
            get {
                return ResourceManager.GetString("OnBehalfStreetNumberTextBlock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Au nom du patient.
        /// </summary>
        public static string OnBehalfTitle_Content {
            get {
                return ResourceManager.GetString("OnBehalfTitle_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Autre : .
        /// </summary>
        public static string OtherReasonCheckBox_Content {
            get {
                return ResourceManager.GetString("OtherReasonCheckBox_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le patient a lui-même demandé un plan posologique (par ex. : plan semainier, distributeur automatique).
        /// </summary>
        public static string PatientCanUsePillboxHimselfCheckBox_Content {
            get {
                return ResourceManager.GetString("PatientCanUsePillboxHimselfCheckBox_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Je suis le patient, l&apos;un de mes représentants légaux ou le titulaire de l&apos;autorité parentale, et le patient :.
        /// </summary>
        public static string PatientIncapacityRadioButton_Content {
            get {
                return ResourceManager.GetString("PatientIncapacityRadioButton_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Raison(s)1:.
        /// </summary>
        public static string PatientIncapacityReasonsTextBlock_Text {
            get {
                return ResourceManager.GetString("PatientIncapacityReasonsTextBlock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pharmacien&lt;span class=&quot;asterisk&quot;&gt;*&lt;/span&gt;.
        /// </summary>
        public static string PharmacistTextBlock_Text {
            get {
                return ResourceManager.GetString("PharmacistTextBlock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le patient a une incapacité physique ou sensorielle à gérer lui même plusieurs produits.
        /// </summary>
        public static string PhysicalOrSensoryDisabilitiesCheckBox_Content {
            get {
                return ResourceManager.GetString("PhysicalOrSensoryDisabilitiesCheckBox_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Date de réévaluation.
        /// </summary>
        public static string ReEvaluationDateTextBlock_Text {
            get {
                return ResourceManager.GetString("ReEvaluationDateTextBlock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à (écrire ici la posologie nécessitant des services additionnels par période de 7 jours such as&lt;br&gt;Acétone : 1 application dans chaque oreille une fois/j&lt;br&gt;Biafine : Appliquer 1 application le matin..
        /// </summary>
        public static string ServiceForMultiplesOf7DaysExplicationTextBlock_Text {
            get {
                return ResourceManager.GetString("ServiceForMultiplesOf7DaysExplicationTextBlock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Description de la situation nécessitant des services additionnels par période de 7 jours :.
        /// </summary>
        public static string ServiceForMultiplesOf7DaysSituationTextBlock_Text {
            get {
                return ResourceManager.GetString("ServiceForMultiplesOf7DaysSituationTextBlock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Période de 7 jours.
        /// </summary>
        public static string ServiceForMultiplesOf7DaysTitle_Content {
            get {
                return ResourceManager.GetString("ServiceForMultiplesOf7DaysTitle_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Signature.
        /// </summary>
        public static string SignatureTitle_Content {
            get {
                return ResourceManager.GetString("SignatureTitle_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Statut.
        /// </summary>
        public static string StatusTextBlock_Text {
            get {
                return ResourceManager.GetString("StatusTextBlock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Choix des produits au dossier justifiant un plan posologique.
        /// </summary>
        public static string ViewPortContentPanel_HeaderContent {
            get {
                return ResourceManager.GetString("ViewPortContentPanel_HeaderContent", resourceCulture);
            }
        }
    }
}
