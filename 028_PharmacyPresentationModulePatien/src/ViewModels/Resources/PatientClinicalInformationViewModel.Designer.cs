namespace Pharmacy.Presentation.Module.Patient.ViewModels.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class PatientClinicalInformationViewModel {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal PatientClinicalInformationViewModel() {
        }
        
        /// <summary>
        ///   キャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Pharmacy.Presentation.Module.Patient.ViewModels.Resources.PatientClinicalInformationViewModel", typeof(PatientClinicalInformationViewModel).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   このリソースを使用して、すべての Resource Key に対して
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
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
        
        public static string CockcroftGaultCalculationRequirement {
            get {
                return ResourceManager.GetString("CockcroftGaultCalculationRequirement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No Known Allergies に類似した変換されたメッセージが返されます。
        /// </summary>
        public static string NoKnownAllergies {
            get {
                return ResourceManager.GetString("NoKnownAllergies", resourceCulture);
            }
        }
        
        /// <summary>
        ///   完全製剤 に類似した変換されたメッセージが返されます。
        /// </summary>
        public static string NursingComplete {
            get {
                return ResourceManager.GetString("NursingComplete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   配合変化 に類似した変換されたメッセージが返されます。
        /// </summary>
        public static string NursingMix {
            get {
                return ResourceManager.GetString("NursingMix", resourceCulture);
            }
        }
        
        /// <summary>
        ///   なし に類似した変換されたメッセージが返されます。
        /// </summary>
        public static string NursingNone {
            get {
                return ResourceManager.GetString("NursingNone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   入力なし に類似した変換されたメッセージが返されます。
        /// </summary>
        public static string NursingUndefined {
            get {
                return ResourceManager.GetString("NursingUndefined", resourceCulture);
            }
        }
        
        public static string SchwartzCalculationRequirement {
            get {
                return ResourceManager.GetString("SchwartzCalculationRequirement", resourceCulture);
            }
        }
        
        public static string TooOldForSchwartzCalculation {
            get {
                return ResourceManager.GetString("TooOldForSchwartzCalculation", resourceCulture);
            }
        }
    }
}
