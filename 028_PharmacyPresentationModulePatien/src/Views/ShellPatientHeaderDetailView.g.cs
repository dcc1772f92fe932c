#pragma warning disable 1591

namespace Pharmacy.Presentation.Module.Patient.Views {
    
    
    /// <summary>
    /// ShellPatientHeaderDetailView
    /// </summary>
    public partial class ShellPatientHeaderDetailView : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector {
        
        /// <summary>PatientHeaderBorder Name Field</summary>
        internal System.Windows.Controls.Border PatientHeaderBorder;

        /// <summary>MasterLayout Name Field</summary>
        internal System.Windows.Controls.Grid MasterLayout;

        /// <summary>PatientTabImage Name Field</summary>
        internal System.Windows.Controls.Image PatientTabImage;

        /// <summary>PatientDemographicDetailGrid Name Field</summary>
        internal System.Windows.Controls.Grid PatientDemographicDetailGrid;

        /// <summary>PatientNameTextBlock Name Field</summary>
        internal System.Windows.Controls.TextBlock PatientNameTextBlock;

        /// <summary>PatientBirthDateTextBlock Name Field</summary>
        internal System.Windows.Controls.TextBlock PatientBirthDateTextBlock;

        /// <summary>PatientAgeTextBlock Name Field</summary>
        internal System.Windows.Controls.TextBlock PatientAgeTextBlock;

        /// <summary>PatientGenderTextBlock Name Field</summary>
        internal System.Windows.Controls.TextBlock PatientGenderTextBlock;

        /// <summary>PatientPhoneNumberTextBlock Name Field</summary>
        internal System.Windows.Controls.TextBlock PatientPhoneNumberTextBlock;

        /// <summary>PatientProvincialPhnTextBlock Name Field</summary>
        internal System.Windows.Controls.TextBlock PatientProvincialPhnTextBlock;

        /// <summary>PatientWeightGrid Name Field</summary>
        internal System.Windows.Controls.Grid PatientWeightGrid;

        /// <summary>PatientWeightLbsTextBlock Name Field</summary>
        internal System.Windows.Controls.TextBlock PatientWeightLbsTextBlock;

        /// <summary>LbsLabel Name Field</summary>
        internal System.Windows.Controls.TextBlock LbsLabel;

        /// <summary>PatientWeightTextBlock Name Field</summary>
        internal System.Windows.Controls.TextBlock PatientWeightTextBlock;

        /// <summary>KgLabel Name Field</summary>
        internal System.Windows.Controls.TextBlock KgLabel;

        /// <summary>BodyMassIndexStackPanel Name Field</summary>
        internal System.Windows.Controls.StackPanel BodyMassIndexStackPanel;

        /// <summary>BodyMassIndexLabel Name Field</summary>
        internal System.Windows.Controls.TextBlock BodyMassIndexLabel;

        /// <summary>PatientBodyMassIndexTextBlock Name Field</summary>
        internal System.Windows.Controls.TextBlock PatientBodyMassIndexTextBlock;

        /// <summary>InsuranceSummaryTextBlock Name Field</summary>
        internal System.Windows.Controls.TextBlock InsuranceSummaryTextBlock;

        /// <summary>Separator1 Name Field</summary>
        internal System.Windows.Controls.Border Separator1;

        /// <summary>UnspecifiedPatientAllergiesWarning Name Field</summary>
        internal System.Windows.Controls.ContentControl UnspecifiedPatientAllergiesWarning;

        /// <summary>PatientHasAllergiesIndicator Name Field</summary>
        internal System.Windows.Controls.ContentControl PatientHasAllergiesIndicator;

        /// <summary>AllergiesSummaryLabel Name Field</summary>
        internal System.Windows.Controls.TextBlock AllergiesSummaryLabel;

        /// <summary>AllergiesSummary Name Field</summary>
        internal System.Windows.Controls.TextBlock AllergiesSummary;

        /// <summary>IntolerancesSummaryLabel Name Field</summary>
        internal System.Windows.Controls.TextBlock IntolerancesSummaryLabel;

        /// <summary>IntolerancesSummary Name Field</summary>
        internal System.Windows.Controls.TextBlock IntolerancesSummary;

        /// <summary>MedicalConditionsSummaryLabel Name Field</summary>
        internal System.Windows.Controls.TextBlock MedicalConditionsSummaryLabel;

        /// <summary>MedicalConditionsSummary Name Field</summary>
        internal System.Windows.Controls.TextBlock MedicalConditionsSummary;

        /// <summary>DispensingOptionsSummaryLabel Name Field</summary>
        internal System.Windows.Controls.TextBlock DispensingOptionsSummaryLabel;

        /// <summary>DispensingOptionsSummary Name Field</summary>
        internal System.Windows.Controls.TextBlock DispensingOptionsSummary;

        /// <summary>Separator2 Name Field</summary>
        internal System.Windows.Controls.Border Separator2;

        /// <summary>FamilyAndGroupMenus Name Field</summary>
        internal System.Windows.Controls.Grid FamilyAndGroupMenus;

        /// <summary>PatientWarningMessage Name Field</summary>
        internal Infrastructure.WPF.TextDecoratorControl.TextDecorator PatientWarningMessage;

        /// <summary>NotificationConsentTypeIcon Name Field</summary>
        internal System.Windows.Controls.ContentControl NotificationConsentTypeIcon;

        /// <summary>PatientNotificationConsentTextBlock Name Field</summary>
        internal System.Windows.Controls.TextBlock PatientNotificationConsentTextBlock;

        /// <summary>MobileSMSIcon Name Field</summary>
        internal System.Windows.Controls.ContentControl MobileSMSIcon;

        /// <summary>MobileSMSNotificationTextBlock Name Field</summary>
        internal System.Windows.Controls.TextBlock MobileSMSNotificationTextBlock;

        /// <summary>EmailIcon Name Field</summary>
        internal System.Windows.Controls.ContentControl EmailIcon;

        /// <summary>EmailNotificationTextBlock Name Field</summary>
        internal System.Windows.Controls.TextBlock EmailNotificationTextBlock;

        /// <summary>PatientPreAuthorizedRefillsButton Name Field</summary>
        internal Infrastructure.WPF.ImageButton.ImageButton PatientPreAuthorizedRefillsButton;

        /// <summary>FamilyMenu Name Field</summary>
        internal System.Windows.Controls.Menu FamilyMenu;

        /// <summary>FamilyMenuItem Name Field</summary>
        internal System.Windows.Controls.MenuItem FamilyMenuItem;

        /// <summary>FamilyButton Name Field</summary>
        internal Infrastructure.WPF.ImageButton.ImageButton FamilyButton;

        /// <summary>GroupPatientListButton Name Field</summary>
        internal Infrastructure.WPF.ImageButton.ImageButton GroupPatientListButton;

        /// <summary>GroupPatientList Name Field</summary>
        internal Infrastructure.WPF.SmartPopupControl.SmartPopup GroupPatientList;

        /// <summary>GroupPatientListRegion Name Field</summary>
        internal System.Windows.Controls.ItemsControl GroupPatientListRegion;

        /// <summary>PreAuthorizedRefillList Name Field</summary>
        internal Infrastructure.WPF.SmartPopupControl.SmartPopup PreAuthorizedRefillList;

        /// <summary>PreAuthorizedRefillListRegion Name Field</summary>
        internal System.Windows.Controls.ItemsControl PreAuthorizedRefillListRegion;

        private bool _contentLoaded;

        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/Pharmacy.Presentation.Module.Patient;component/views/shellpatientheaderdetailview.xaml" +
                    "", System.UriKind.Relative);
            
            #line 1 "..\..\..\..\Module\Patient\Views\ShellPatientHeaderDetailView.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.PatientHeaderBorder = ((System.Windows.Controls.Border)(target));
            return;
            case 2:
            this.MasterLayout = ((System.Windows.Controls.Grid)(target));
            return;
            case 3:
            this.PatientTabImage = ((System.Windows.Controls.Image)(target));
            return;
            case 4:
            this.PatientDemographicDetailGrid = ((System.Windows.Controls.Grid)(target));
            return;
            case 5:
            this.PatientNameTextBlock = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 6:
            this.PatientBirthDateTextBlock = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 7:
            this.PatientAgeTextBlock = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 8:
            this.PatientGenderTextBlock = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 9:
            this.PatientPhoneNumberTextBlock = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 10:
            this.PatientProvincialPhnTextBlock = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 11:
            this.PatientWeightGrid = ((System.Windows.Controls.Grid)(target));
            return;
            case 12:
            this.PatientWeightLbsTextBlock = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 13:
            this.LbsLabel = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 14:
            this.PatientWeightTextBlock = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 15:
            this.KgLabel = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 16:
            this.BodyMassIndexStackPanel = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 17:
            this.BodyMassIndexLabel = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 18:
            this.PatientBodyMassIndexTextBlock = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 19:
            this.InsuranceSummaryTextBlock = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 20:
            this.Separator1 = ((System.Windows.Controls.Border)(target));
            return;
            case 21:
            this.UnspecifiedPatientAllergiesWarning = ((System.Windows.Controls.ContentControl)(target));
            return;
            case 22:
            this.PatientHasAllergiesIndicator = ((System.Windows.Controls.ContentControl)(target));
            return;
            case 23:
            this.AllergiesSummaryLabel = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 24:
            this.AllergiesSummary = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 25:
            this.IntolerancesSummaryLabel = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 26:
            this.IntolerancesSummary = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 27:
            this.MedicalConditionsSummaryLabel = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 28:
            this.MedicalConditionsSummary = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 29:
            this.DispensingOptionsSummaryLabel = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 30:
            this.DispensingOptionsSummary = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 31:
            this.Separator2 = ((System.Windows.Controls.Border)(target));
            return;
            case 32:
            this.FamilyAndGroupMenus = ((System.Windows.Controls.Grid)(target));
            return;
            case 33:
            this.PatientWarningMessage = ((Infrastructure.WPF.TextDecoratorControl.TextDecorator)(target));
            return;
            case 34:
            this.NotificationConsentTypeIcon = ((System.Windows.Controls.ContentControl)(target));
            return;
            case 35:
            this.PatientNotificationConsentTextBlock = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 36:
            this.MobileSMSIcon = ((System.Windows.Controls.ContentControl)(target));
            return;
            case 37:
            this.MobileSMSNotificationTextBlock = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 38:
            this.EmailIcon = ((System.Windows.Controls.ContentControl)(target));
            return;
            case 39:
            this.EmailNotificationTextBlock = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 40:
            this.PatientPreAuthorizedRefillsButton = ((Infrastructure.WPF.ImageButton.ImageButton)(target));
            return;
            case 41:
            this.FamilyMenu = ((System.Windows.Controls.Menu)(target));
            return;
            case 42:
            this.FamilyMenuItem = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 43:
            this.FamilyButton = ((Infrastructure.WPF.ImageButton.ImageButton)(target));
            return;
            case 44:
            this.GroupPatientListButton = ((Infrastructure.WPF.ImageButton.ImageButton)(target));
            return;
            case 45:
            this.GroupPatientList = ((Infrastructure.WPF.SmartPopupControl.SmartPopup)(target));
            return;
            case 46:
            this.GroupPatientListRegion = ((System.Windows.Controls.ItemsControl)(target));
            return;
            case 47:
            this.PreAuthorizedRefillList = ((Infrastructure.WPF.SmartPopupControl.SmartPopup)(target));
            return;
            case 48:
            this.PreAuthorizedRefillListRegion = ((System.Windows.Controls.ItemsControl)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
