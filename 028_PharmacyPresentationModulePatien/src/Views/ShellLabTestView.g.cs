#pragma warning disable 1591

namespace Pharmacy.Presentation.Module.Patient.Views {
    
    
    /// <summary>
    /// ShellLabTestView
    /// </summary>
    public partial class ShellLabTestView : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector {
        
        /// <summary>LabTestTab Name Field</summary>
        internal Infrastructure.WPF.ImageRadioButton.ImageRadioButton LabTestTab;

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
            System.Uri resourceLocater = new System.Uri("/Pharmacy.Presentation.Module.Patient;component/views/shelllabtestview.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\..\Module\Patient\Views\ShellLabTestView.xaml"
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
            this.LabTestTab = ((Infrastructure.WPF.ImageRadioButton.ImageRadioButton)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
