namespace Pharmacy.Presentation.Module.Patient.ViewModels.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class PatientConsentViewModel {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal PatientConsentViewModel() {
        }
        
        /// <summary>
        ///   キャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Pharmacy.Presentation.Module.Patient.ViewModels.Resources.PatientConsentV" +
                                "iewModel", typeof(PatientConsentViewModel).Assembly);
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
        
        /// <summary>
        ///   処方箋患者の追加 に類似した変換されたメッセージが返されます。
        /// </summary>
        public static string DisAddPatientToolTip {
            get {
                return ResourceManager.GetString("DisAddPatientToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   施設対象外 に類似した変換されたメッセージが返されます。
        /// </summary>
        public static string DisExcluded {
            get {
                return ResourceManager.GetString("DisExcluded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   施設対象 に類似した変換されたメッセージが返されます。
        /// </summary>
        public static string DisIncluded {
            get {
                return ResourceManager.GetString("DisIncluded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   施設対象（確定） に類似した変換されたメッセージが返されます。
        /// </summary>
        public static string DisIncludedConfirmed {
            get {
                return ResourceManager.GetString("DisIncludedConfirmed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   施設対象（未確定） に類似した変換されたメッセージが返されます。
        /// </summary>
        public static string DisIncludedUnconfirmed {
            get {
                return ResourceManager.GetString("DisIncludedUnconfirmed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   施設変更時同期対象外 に類似した変換されたメッセージが返されます。
        /// </summary>
        public static string DisNotIncluded {
            get {
                return ResourceManager.GetString("DisNotIncluded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   施設対象外（未確定） に類似した変換されたメッセージが返されます。
        /// </summary>
        public static string DisNotIncludedUnconfirmed {
            get {
                return ResourceManager.GetString("DisNotIncludedUnconfirmed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   未同期 に類似した変換されたメッセージが返されます。
        /// </summary>
        public static string DisNotSync {
            get {
                return ResourceManager.GetString("DisNotSync", resourceCulture);
            }
        }
        
        /// <summary>
        ///   施設対象（同期済み） に類似した変換されたメッセージが返されます。
        /// </summary>
        public static string DisSync {
            get {
                return ResourceManager.GetString("DisSync", resourceCulture);
            }
        }
        
        /// <summary>
        ///   連携対象患者と照合 に類似した変換されたメッセージが返されます。
        /// </summary>
        public static string DisTitle {
            get {
                return ResourceManager.GetString("DisTitle", resourceCulture);
            }
        }
        
        public static string DisValidateSync {
            get {
                return ResourceManager.GetString("DisValidateSync", resourceCulture);
            }
        }
        
        /// <summary>
        ///   [連携対象患者と照合]ボタンを押下してください に類似した変換されたメッセージが返されます。
        /// </summary>
        public static string DisWaiting {
            get {
                return ResourceManager.GetString("DisWaiting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   入院患者の追加 に類似した変換されたメッセージが返されます。
        /// </summary>
        public static string NmsAddPatientToolTip {
            get {
                return ResourceManager.GetString("NmsAddPatientToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   入院患者と照合 に類似した変換されたメッセージが返されます。
        /// </summary>
        public static string NmsTitle {
            get {
                return ResourceManager.GetString("NmsTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   [入院患者と照合]ボタンを押下してください に類似した変換されたメッセージが返されます。
        /// </summary>
        public static string NmsWaiting {
            get {
                return ResourceManager.GetString("NmsWaiting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   この薬局に選択された患者は全てスマート薬歴の対象患者ではありませんが同期しますか？ に類似した変換されたメッセージが返されます。
        /// </summary>
        public static string PharmacyLinkPatientTypeValidationContent {
            get {
                return ResourceManager.GetString("PharmacyLinkPatientTypeValidationContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   対象検査 に類似した変換されたメッセージが返されます。
        /// </summary>
        public static string PharmacyLinkPatientTypeValidationTitle {
            get {
                return ResourceManager.GetString("PharmacyLinkPatientTypeValidationTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   スマート薬歴患者の追加 に類似した変換されたメッセージが返されます。
        /// </summary>
        public static string TorsaTroAddPatient {
            get {
                return ResourceManager.GetString("TorsaTroAddPatient", resourceCulture);
            }
        }
        
        /// <summary>
        ///   該当患者はありません に類似した変換されたメッセージが返されます。
        /// </summary>
        public static string TorsaTroDeleteWaiting {
            get {
                return ResourceManager.GetString("TorsaTroDeleteWaiting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   有効化 に類似した変換されたメッセージが返されます。
        /// </summary>
        public static string TorsaTroReactivateAccount {
            get {
                return ResourceManager.GetString("TorsaTroReactivateAccount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   パスワードの再発行 に類似した変換されたメッセージが返されます。
        /// </summary>
        public static string TorsaTroResetPassword {
            get {
                return ResourceManager.GetString("TorsaTroResetPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   スマート薬歴と照合 に類似した変換されたメッセージが返されます。
        /// </summary>
        public static string TorsaTroSyncPatient {
            get {
                return ResourceManager.GetString("TorsaTroSyncPatient", resourceCulture);
            }
        }
        
        /// <summary>
        ///   [スマート薬歴と照合]ボタンを押下してください に類似した変換されたメッセージが返されます。
        /// </summary>
        public static string TorsaTroWaiting {
            get {
                return ResourceManager.GetString("TorsaTroWaiting", resourceCulture);
            }
        }
        
        public static string SyncErrorCommunication {
            get {
                return ResourceManager.GetString("SyncErrorCommunication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   更新対象がありません に類似した変換されたメッセージが返されます。
        /// </summary>
        public static string SyncNoData {
            get {
                return ResourceManager.GetString("SyncNoData", resourceCulture);
            }
        }
    }
}
