#pragma warning disable 1591

namespace Pharmacy.Presentation.Module.Patient.Views {
    
    
    /// <summary>
    /// SimilarPatientView
    /// </summary>
    public partial class SimilarPatientView : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector {
        
        /// <summary>SimilarPatientViewPortContentPanel Name Field</summary>
        internal Infrastructure.WPF.ViewPortContentPanelControl.ViewPortContentPanel SimilarPatientViewPortContentPanel;

        /// <summary>SimilarPatientLayout Name Field</summary>
        internal System.Windows.Controls.Border SimilarPatientLayout;

        /// <summary>SimilarPatientGrid Name Field</summary>
        internal System.Windows.Controls.DataGrid SimilarPatientGrid;

        /// <summary>SimilarPatientGrid_LastName Name Field</summary>
        internal System.Windows.Controls.DataGridTemplateColumn SimilarPatientGrid_LastName;

        /// <summary>SimilarPatientGrid_FirstName Name Field</summary>
        internal System.Windows.Controls.DataGridTemplateColumn SimilarPatientGrid_FirstName;

        /// <summary>SimilarPatientGrid_Gender Name Field</summary>
        internal System.Windows.Controls.DataGridTemplateColumn SimilarPatientGrid_Gender;

        /// <summary>SimilarPatientGrid_BirthDate Name Field</summary>
        internal System.Windows.Controls.DataGridTemplateColumn SimilarPatientGrid_BirthDate;

        /// <summary>SimilarPatientGrid_PHN Name Field</summary>
        internal System.Windows.Controls.DataGridTemplateColumn SimilarPatientGrid_PHN;

        /// <summary>SimilarPatientGrid_Phone Name Field</summary>
        internal System.Windows.Controls.DataGridTemplateColumn SimilarPatientGrid_Phone;

        /// <summary>ButtonStackPanel Name Field</summary>
        internal System.Windows.Controls.StackPanel ButtonStackPanel;

        /// <summary>SelectButton Name Field</summary>
        internal System.Windows.Controls.Button SelectButton;

        /// <summary>CloseButton Name Field</summary>
        internal System.Windows.Controls.Button CloseButton;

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
            System.Uri resourceLocater = new System.Uri("/Pharmacy.Presentation.Module.Patient;component/views/similarpatientview.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\..\Module\Patient\Views\SimilarPatientView.xaml"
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
            this.SimilarPatientViewPortContentPanel = ((Infrastructure.WPF.ViewPortContentPanelControl.ViewPortContentPanel)(target));
            return;
            case 2:
            this.SimilarPatientLayout = ((System.Windows.Controls.Border)(target));
            return;
            case 3:
            this.SimilarPatientGrid = ((System.Windows.Controls.DataGrid)(target));
            return;
            case 4:
            this.SimilarPatientGrid_LastName = ((System.Windows.Controls.DataGridTemplateColumn)(target));
            return;
            case 5:
            this.SimilarPatientGrid_FirstName = ((System.Windows.Controls.DataGridTemplateColumn)(target));
            return;
            case 6:
            this.SimilarPatientGrid_Gender = ((System.Windows.Controls.DataGridTemplateColumn)(target));
            return;
            case 7:
            this.SimilarPatientGrid_BirthDate = ((System.Windows.Controls.DataGridTemplateColumn)(target));
            return;
            case 8:
            this.SimilarPatientGrid_PHN = ((System.Windows.Controls.DataGridTemplateColumn)(target));
            return;
            case 9:
            this.SimilarPatientGrid_Phone = ((System.Windows.Controls.DataGridTemplateColumn)(target));
            return;
            case 10:
            this.ButtonStackPanel = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 11:
            this.SelectButton = ((System.Windows.Controls.Button)(target));
            return;
            case 12:
            this.CloseButton = ((System.Windows.Controls.Button)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
