#pragma warning disable 1591

namespace Pharmacy.Presentation.Module.Patient.Views {
    
    
    /// <summary>
    /// ShellPatientDetailView
    /// </summary>
    public partial class ShellPatientDetailView : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector {
        
        /// <summary>PatientDetailTab Name Field</summary>
        internal System.Windows.Controls.RadioButton PatientDetailTab;

        /// <summary>SearchInLinkedPharmaciesPopup Name Field</summary>
        internal Infrastructure.WPF.SmartPopupControl.SmartPopup SearchInLinkedPharmaciesPopup;

        /// <summary>PatientSearchInLinkedPharmaciesRegion Name Field</summary>
        internal System.Windows.Controls.ContentControl PatientSearchInLinkedPharmaciesRegion;

        /// <summary>SimilarPatientPopup Name Field</summary>
        internal Infrastructure.WPF.SmartPopupControl.SmartPopup SimilarPatientPopup;

        /// <summary>SimilarPatientRegionRegion Name Field</summary>
        internal System.Windows.Controls.ContentControl SimilarPatientRegionRegion;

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
            System.Uri resourceLocater = new System.Uri("/Pharmacy.Presentation.Module.Patient;component/views/shellpatientdetailview.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\..\Module\Patient\Views\ShellPatientDetailView.xaml"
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
            this.PatientDetailTab = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 2:
            this.SearchInLinkedPharmaciesPopup = ((Infrastructure.WPF.SmartPopupControl.SmartPopup)(target));
            return;
            case 3:
            this.PatientSearchInLinkedPharmaciesRegion = ((System.Windows.Controls.ContentControl)(target));
            return;
            case 4:
            this.SimilarPatientPopup = ((Infrastructure.WPF.SmartPopupControl.SmartPopup)(target));
            return;
            case 5:
            this.SimilarPatientRegionRegion = ((System.Windows.Controls.ContentControl)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
