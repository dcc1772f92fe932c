#pragma warning disable 1591

namespace Pharmacy.Presentation.Module.Patient.Views {
    
    
    /// <summary>
    /// SearchReceiptView
    /// </summary>
    public partial class SearchReceiptView : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector {
        
        /// <summary>SearchReceiptLayout Name Field</summary>
        internal System.Windows.Controls.Grid SearchReceiptLayout;

        /// <summary>ViewPortContentPanel_Popup Name Field</summary>
        internal Infrastructure.WPF.ViewPortContentPanelControl.ViewPortContentPanel ViewPortContentPanel_Popup;

        /// <summary>SearchTitle Name Field</summary>
        internal System.Windows.Controls.ContentControl SearchTitle;

        /// <summary>SearchGrid Name Field</summary>
        internal System.Windows.Controls.Grid SearchGrid;

        /// <summary>SearchTextTextBlock Name Field</summary>
        internal System.Windows.Controls.TextBlock SearchTextTextBlock;

        /// <summary>SearchTextTextBox Name Field</summary>
        internal System.Windows.Controls.TextBox SearchTextTextBox;

        /// <summary>ReceiptNotFoundWarning Name Field</summary>
        internal Infrastructure.WPF.TextDecoratorControl.TextDecorator ReceiptNotFoundWarning;

        /// <summary>ReceiptInformationTitle Name Field</summary>
        internal System.Windows.Controls.ContentControl ReceiptInformationTitle;

        /// <summary>ReceiptInformationGrid Name Field</summary>
        internal System.Windows.Controls.Grid ReceiptInformationGrid;

        /// <summary>ReceiptNumberTextBlock Name Field</summary>
        internal System.Windows.Controls.TextBlock ReceiptNumberTextBlock;

        /// <summary>DepartmentNumberTextBlock Name Field</summary>
        internal System.Windows.Controls.TextBlock DepartmentNumberTextBlock;

        /// <summary>ReceiptCreationDateTextBlock Name Field</summary>
        internal System.Windows.Controls.TextBlock ReceiptCreationDateTextBlock;

        /// <summary>AccountReceivableTextBlock Name Field</summary>
        internal System.Windows.Controls.TextBlock AccountReceivableTextBlock;

        /// <summary>PatientTextBlock Name Field</summary>
        internal System.Windows.Controls.TextBlock PatientTextBlock;

        /// <summary>NavigateToPatientButton Name Field</summary>
        internal System.Windows.Controls.Button NavigateToPatientButton;

        /// <summary>FederalTaxAmountTextBlock Name Field</summary>
        internal System.Windows.Controls.TextBlock FederalTaxAmountTextBlock;

        /// <summary>ProvincialTaxAmountTextBlock Name Field</summary>
        internal System.Windows.Controls.TextBlock ProvincialTaxAmountTextBlock;

        /// <summary>TotalAmountTextBlock Name Field</summary>
        internal System.Windows.Controls.TextBlock TotalAmountTextBlock;

        /// <summary>TemplateDataGrid Name Field</summary>
        internal System.Windows.Controls.DataGrid TemplateDataGrid;

        /// <summary>NumberColumn Name Field</summary>
        internal System.Windows.Controls.DataGridTemplateColumn NumberColumn;

        /// <summary>NumberColumnHeaderTextBlock Name Field</summary>
        internal System.Windows.Controls.TextBlock NumberColumnHeaderTextBlock;

        /// <summary>ServiceDateColumn Name Field</summary>
        internal System.Windows.Controls.DataGridTemplateColumn ServiceDateColumn;

        /// <summary>ServiceDateColumnHeaderTextBlock Name Field</summary>
        internal System.Windows.Controls.TextBlock ServiceDateColumnHeaderTextBlock;

        /// <summary>ItemTypeColumn Name Field</summary>
        internal System.Windows.Controls.DataGridTemplateColumn ItemTypeColumn;

        /// <summary>ItemTypeColumnHeaderTextBlock Name Field</summary>
        internal System.Windows.Controls.TextBlock ItemTypeColumnHeaderTextBlock;

        /// <summary>ItemStatusColumn Name Field</summary>
        internal System.Windows.Controls.DataGridTemplateColumn ItemStatusColumn;

        /// <summary>ItemStatusColumnHeaderTextBlock Name Field</summary>
        internal System.Windows.Controls.TextBlock ItemStatusColumnHeaderTextBlock;

        /// <summary>TotalCostColumn Name Field</summary>
        internal System.Windows.Controls.DataGridTemplateColumn TotalCostColumn;

        /// <summary>TotalCostColumnHeaderTextBlock Name Field</summary>
        internal System.Windows.Controls.TextBlock TotalCostColumnHeaderTextBlock;

        /// <summary>ActionColumn Name Field</summary>
        internal System.Windows.Controls.DataGridTemplateColumn ActionColumn;

        /// <summary>NoDataToDisplayTextBlock Name Field</summary>
        internal System.Windows.Controls.TextBlock NoDataToDisplayTextBlock;

        /// <summary>ProgressBar Name Field</summary>
        internal System.Windows.Controls.ProgressBar ProgressBar;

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
            System.Uri resourceLocater = new System.Uri("/Pharmacy.Presentation.Module.Patient;component/views/searchreceiptview.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\..\Module\Patient\Views\SearchReceiptView.xaml"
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
            this.SearchReceiptLayout = ((System.Windows.Controls.Grid)(target));
            return;
            case 2:
            this.ViewPortContentPanel_Popup = ((Infrastructure.WPF.ViewPortContentPanelControl.ViewPortContentPanel)(target));
            return;
            case 3:
            this.SearchTitle = ((System.Windows.Controls.ContentControl)(target));
            return;
            case 4:
            this.SearchGrid = ((System.Windows.Controls.Grid)(target));
            return;
            case 5:
            this.SearchTextTextBlock = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 6:
            this.SearchTextTextBox = ((System.Windows.Controls.TextBox)(target));
            return;
            case 7:
            this.ReceiptNotFoundWarning = ((Infrastructure.WPF.TextDecoratorControl.TextDecorator)(target));
            return;
            case 8:
            this.ReceiptInformationTitle = ((System.Windows.Controls.ContentControl)(target));
            return;
            case 9:
            this.ReceiptInformationGrid = ((System.Windows.Controls.Grid)(target));
            return;
            case 10:
            this.ReceiptNumberTextBlock = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 11:
            this.DepartmentNumberTextBlock = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 12:
            this.ReceiptCreationDateTextBlock = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 13:
            this.AccountReceivableTextBlock = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 14:
            this.PatientTextBlock = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 15:
            this.NavigateToPatientButton = ((System.Windows.Controls.Button)(target));
            return;
            case 16:
            this.FederalTaxAmountTextBlock = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 17:
            this.ProvincialTaxAmountTextBlock = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 18:
            this.TotalAmountTextBlock = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 19:
            this.TemplateDataGrid = ((System.Windows.Controls.DataGrid)(target));
            return;
            case 20:
            this.NumberColumn = ((System.Windows.Controls.DataGridTemplateColumn)(target));
            return;
            case 21:
            this.NumberColumnHeaderTextBlock = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 22:
            this.ServiceDateColumn = ((System.Windows.Controls.DataGridTemplateColumn)(target));
            return;
            case 23:
            this.ServiceDateColumnHeaderTextBlock = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 24:
            this.ItemTypeColumn = ((System.Windows.Controls.DataGridTemplateColumn)(target));
            return;
            case 25:
            this.ItemTypeColumnHeaderTextBlock = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 26:
            this.ItemStatusColumn = ((System.Windows.Controls.DataGridTemplateColumn)(target));
            return;
            case 27:
            this.ItemStatusColumnHeaderTextBlock = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 28:
            this.TotalCostColumn = ((System.Windows.Controls.DataGridTemplateColumn)(target));
            return;
            case 29:
            this.TotalCostColumnHeaderTextBlock = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 30:
            this.ActionColumn = ((System.Windows.Controls.DataGridTemplateColumn)(target));
            return;
            case 31:
            this.NoDataToDisplayTextBlock = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 32:
            this.ProgressBar = ((System.Windows.Controls.ProgressBar)(target));
            return;
            case 33:
            this.CloseButton = ((System.Windows.Controls.Button)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
