#pragma warning disable 1591

namespace Pharmacy.Presentation.Shell.Views {
    
    
    /// <summary>
    /// ShellView
    /// </summary>
    public class ShellView : System.Windows.Window, Infrastructure.WPF.SmartAdornerPanelControl.IContentRendered, System.Windows.Markup.IComponentConnector {
        
        
        #line 37 "..\..\..\Views\ShellView.xaml"
        internal Pharmacy.Presentation.Shell.Views.ShellView Shell;
        
        #line default
        #line hidden
        
        
        #line 53 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.Grid ShellViewMasterLayout;
        
        #line default
        #line hidden
        
        
        #line 57 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.RowDefinition ChromeCaptionLayout;
        
        #line default
        #line hidden
        
        
        #line 60 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.RowDefinition ChromeClientAreaLayout;
        
        #line default
        #line hidden
        
        
        #line 65 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.Grid ShellViewChromeLayout;
        
        #line default
        #line hidden
        
        
        #line 72 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.Menu FileMenu;
        
        #line default
        #line hidden
        
        
        #line 74 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.MenuItem ToolssItem;
        
        #line default
        #line hidden
        
        
        #line 76 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.MenuItem PriceQuoteItem;
        
        #line default
        #line hidden
        
        
        #line 80 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.MenuItem PrescriptionLog;
        
        #line default
        #line hidden
        
        
        #line 81 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.MenuItem Ordering;
        
        #line default
        #line hidden
        
        
        #line 82 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.MenuItem TemplateManager;
        
        #line default
        #line hidden
        
        
        #line 84 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.MenuItem CompliancePackEditor;
        
        #line default
        #line hidden
        
        
        #line 85 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.MenuItem MarChartEditor;
        
        #line default
        #line hidden
        
        
        #line 86 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.MenuItem CarePlanTemplateEditor;
        
        #line default
        #line hidden
        
        
        #line 87 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.MenuItem PaperClaimCardTemplateEditor;
        
        #line default
        #line hidden
        
        
        #line 88 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.MenuItem CommunicationTemplateManager;
        
        #line default
        #line hidden
        
        
        #line 92 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.MenuItem Commerce;
        
        #line default
        #line hidden
        
        
        #line 93 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.MenuItem SrFaxOnlineFaxService;
        
        #line default
        #line hidden
        
        
        #line 98 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.MenuItem ProfilSimulator;
        
        #line default
        #line hidden
        
        
        #line 99 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.MenuItem SearchReceiptMenuItem;
        
        #line default
        #line hidden
        
        
        #line 100 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.MenuItem ServicesStatusMenuItem;
        
        #line default
        #line hidden
        
        
        #line 101 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.MenuItem ManagementOpeningHoursMenuItem;
        
        #line default
        #line hidden
        
        
        #line 102 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.MenuItem ClientPerformanceMenuItem;
        
        #line default
        #line hidden
        
        
        #line 104 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.MenuItem UserAccountManagement;
        
        #line default
        #line hidden
        
        
        #line 105 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.MenuItem CreateUserMenuItem;
        
        #line default
        #line hidden
        
        
        #line 106 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.MenuItem ResetPasswordMenuItem;
        
        #line default
        #line hidden
        
        
        #line 107 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.MenuItem ManageUsersOverrideAccessMenuItem;
        
        #line default
        #line hidden
        
        
        #line 110 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.MenuItem UserAccount;
        
        #line default
        #line hidden
        
        
        #line 112 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.MenuItem ProductsItem;
        
        #line default
        #line hidden
        
        
        #line 113 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.MenuItem ManageProductsMenuItem;
        
        #line default
        #line hidden
        
        
        #line 114 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.MenuItem QuickProductCreationMenuItem;
        
        #line default
        #line hidden
        
        
        #line 115 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.MenuItem AddPackMenuItem;
        
        #line default
        #line hidden
        
        
        #line 118 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.MenuItem LangugagesItem;
        
        #line default
        #line hidden
        
        
        #line 119 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.MenuItem FrenchItem;
        
        #line default
        #line hidden
        
        
        #line 120 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.MenuItem EnglishItem;
        
        #line default
        #line hidden
        
        
        #line 123 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.MenuItem OptionsItem;
        
        #line default
        #line hidden
        
        
        #line 124 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.MenuItem DisUserPreference;
        
        #line default
        #line hidden
        
        
        #line 126 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.MenuItem DisLogout;
        
        #line default
        #line hidden
        
        
        #line 127 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.MenuItem DisChangePasswordNl;
        
        #line default
        #line hidden
        
        
        #line 130 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.MenuItem DevToolMenuItem;
        
        #line default
        #line hidden
        
        
        #line 132 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.MenuItem DevToolsMenuItem;
        
        #line default
        #line hidden
        
        
        #line 139 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.MenuItem HelpMenuContainer;
        
        #line default
        #line hidden
        
        
        #line 140 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.MenuItem ShellMenuHelpItem;
        
        #line default
        #line hidden
        
        
        #line 141 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.MenuItem ShellMenuLiveChatItem;
        
        #line default
        #line hidden
        
        
        #line 143 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.MenuItem ShellMenuContactUsItem;
        
        #line default
        #line hidden
        
        
        #line 144 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.MenuItem ShellMenuAccessKeysListItem;
        
        #line default
        #line hidden
        
        
        #line 145 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.MenuItem ShellMenuAboutItem;
        
        #line default
        #line hidden
        
        
        #line 151 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.StackPanel WorkDateLayout;
        
        #line default
        #line hidden
        
        
        #line 153 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.TextBlock WorkDateTextBlock;
        
        #line default
        #line hidden
        
        
        #line 154 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.DatePicker WorkDate;
        
        #line default
        #line hidden
        
        
        #line 157 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.StackPanel CaptionChromeLayout;
        
        #line default
        #line hidden
        
        
        #line 158 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.ContentControl NotificationDashboardRegion;
        
        #line default
        #line hidden
        
        
        #line 161 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.TextBlock CurrentPharmacyText;
        
        #line default
        #line hidden
        
        
        #line 163 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.TextBlock ResponsiblePharmacistText;
        
        #line default
        #line hidden
        
        
        #line 169 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.Menu CurrentUserTitleMenu;
        
        #line default
        #line hidden
        
        
        #line 170 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.MenuItem CurrentUserTitleMenuItem;
        
        #line default
        #line hidden
        
        
        #line 180 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.Grid ArrowGlyph;
        
        #line default
        #line hidden
        
        
        #line 223 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.MenuItem ChangePasswordMenuItem;
        
        #line default
        #line hidden
        
        
        #line 229 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.MenuItem ManageMyProfileMenuItem;
        
        #line default
        #line hidden
        
        
        #line 234 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.MenuItem LockMenuItem;
        
        #line default
        #line hidden
        
        
        #line 242 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.MenuItem LogOutMenuItem;
        
        #line default
        #line hidden
        
        
        #line 280 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.Border border10000;
        
        #line default
        #line hidden
        
        
        #line 281 "..\..\..\Views\ShellView.xaml"
        internal Infrastructure.WPF.ImageButton.ImageButton EHROnlineStatus;
        
        #line default
        #line hidden
        
        
        #line 301 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.Menu EhrMenu;
        
        #line default
        #line hidden
        
        
        #line 303 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.MenuItem EhrSessionMenuItem;
        
        #line default
        #line hidden
        
        
        #line 308 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.Image EHRSessionActivateButton;
        
        #line default
        #line hidden
        
        
        #line 314 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.Grid ArrowGlyphEhr;
        
        #line default
        #line hidden
        
        
        #line 322 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.MenuItem EhrSessionLogin;
        
        #line default
        #line hidden
        
        
        #line 323 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.MenuItem ResetEHRCertificate;
        
        #line default
        #line hidden
        
        
        #line 329 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.MenuItem EhrSearchItem;
        
        #line default
        #line hidden
        
        
        #line 330 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.MenuItem HealthProfessionnalItem;
        
        #line default
        #line hidden
        
        
        #line 332 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.MenuItem LocationItem;
        
        #line default
        #line hidden
        
        
        #line 334 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.MenuItem DsqViewerItem;
        
        #line default
        #line hidden
        
        
        #line 341 "..\..\..\Views\ShellView.xaml"
        internal Infrastructure.WPF.IconButtonControl.IconButton ProviderStatusButton;
        
        #line default
        #line hidden
        
        
        #line 348 "..\..\..\Views\ShellView.xaml"
        internal Infrastructure.WPF.IconButtonControl.IconButton ProviderStatusButtonRed;
        
        #line default
        #line hidden
        
        
        #line 354 "..\..\..\Views\ShellView.xaml"
        internal Infrastructure.WPF.ImageButton.ImageButton LockButton;
        
        #line default
        #line hidden
        
        
        #line 417 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.ScrollViewer ShellViewClientScroller;
        
        #line default
        #line hidden
        
        
        #line 418 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.Grid ShellViewClientLayout;
        
        #line default
        #line hidden
        
        
        #line 421 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.Grid ShellViewHeadersTabArea;
        
        #line default
        #line hidden
        
        
        #line 424 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.ContentControl ShellPatientHeaderDetailRegion;
        
        #line default
        #line hidden
        
        
        #line 426 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.ContentControl ShellNotesRegion;
        
        #line default
        #line hidden
        
        
        #line 428 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.ContentControl ShellWorkflowDetailRegion;
        
        #line default
        #line hidden
        
        
        #line 430 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.ContentControl ShellWorkflowDetailRegionPatientDashBoard;
        
        #line default
        #line hidden
        
        
        #line 434 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.StackPanel ShellViewLeftMenuArea;
        
        #line default
        #line hidden
        
        
        #line 436 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.ContentControl ShellPatientHistoryRegion;
        
        #line default
        #line hidden
        
        
        #line 437 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.ContentControl ShellNavMenuRegion;
        
        #line default
        #line hidden
        
        
        #line 442 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.Border ShellViewCenterViewPort;
        
        #line default
        #line hidden
        
        
        #line 443 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.Grid ViewPortLayout;
        
        #line default
        #line hidden
        
        
        #line 445 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.Grid ViewPortHeaderLayout;
        
        #line default
        #line hidden
        
        
        #line 449 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.ContentControl ShellPatientDetailRegion;
        
        #line default
        #line hidden
        
        
        #line 454 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.ContentControl ShellPrescriptionRegion;
        
        #line default
        #line hidden
        
        
        #line 456 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.ContentControl ShellProfessionalServiceRegion;
        
        #line default
        #line hidden
        
        
        #line 459 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.ContentControl ShellLabTestRegion;
        
        #line default
        #line hidden
        
        
        #line 461 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.ContentControl ShellCarePlanNoteRegion;
        
        #line default
        #line hidden
        
        
        #line 463 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.ContentControl ShellCompliancePackRegion;
        
        #line default
        #line hidden
        
        
        #line 465 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.ContentControl ShellWorkOrderRegion;
        
        #line default
        #line hidden
        
        
        #line 467 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.ContentControl ShellMessageRegion;
        
        #line default
        #line hidden
        
        
        #line 470 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.ContentControl ShellViewportItemsControl;
        
        #line default
        #line hidden
        
        
        #line 475 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.Grid ShellViewFooterLayout;
        
        #line default
        #line hidden
        
        
        #line 476 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.ContentControl RibbonMenu;
        
        #line default
        #line hidden
        
        
        #line 477 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.ToolBarTray ToolBarTrayLeftSideHost;
        
        #line default
        #line hidden
        
        
        #line 479 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.ItemsControl ToolBarTrayRightSideHost;
        
        #line default
        #line hidden
        
        
        #line 481 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.ContentControl ShellWorkflowManagerRegion;
        
        #line default
        #line hidden
        
        
        #line 490 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.Border ShellViewModalWindowMask;
        
        #line default
        #line hidden
        
        
        #line 499 "..\..\..\Views\ShellView.xaml"
        internal Infrastructure.WPF.SmartPopupControl.SmartPopup ShellSmartPopup;
        
        #line default
        #line hidden
        
        
        #line 501 "..\..\..\Views\ShellView.xaml"
        internal System.Windows.Controls.ItemsControl ShellSmartPopupRegion;
        
        #line default
        #line hidden
        
        
        #line 513 "..\..\..\Views\ShellView.xaml"
        internal Infrastructure.WPF.SmartAdornerPanelControl.SmartAdornerPanel PrescriptionPraModalPopup;
        
        #line default
        #line hidden
        
        private bool _contentLoaded;

        /// <summary>
        /// ShellView
        /// </summary>
        public ShellView() {
            this.IsContentRendered = false;
            this.InitializeComponent();
            this.DataContext = Pharmacy.Presentation.Helpers.ViewModelCreator.TryCreate<Pharmacy.Presentation.Shell.CompositeViewModels.ShellViewModel>();
        }


        public bool IsContentRendered { get; private set; }

        protected override void OnContentRendered(System.EventArgs e) {
            this.IsContentRendered = true;
            base.OnContentRendered(e);
        }
        
        private void Shell_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            global::CommonServiceLocator.ServiceLocator.Current.GetInstance<Infrastructure.WPF.PrismEvent.IEventManager>().Publish(new Pharmacy.Presentation.PrismEvent.ShellClosingEvent());
        }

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
            System.Uri resourceLocater = new System.Uri("/Pharmacy.Presentation.Shell;component/views/shellview.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\Views\ShellView.xaml"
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
            this.Shell = ((Pharmacy.Presentation.Shell.Views.ShellView)(target));
            
            #line 38 "..\..\..\Views\ShellView.xaml"
            this.Shell.Closing += new System.ComponentModel.CancelEventHandler(this.Shell_Closing);
            
            #line default
            #line hidden
            return;
            case 2:
            this.ShellViewMasterLayout = ((System.Windows.Controls.Grid)(target));
            return;
            case 3:
            this.ChromeCaptionLayout = ((System.Windows.Controls.RowDefinition)(target));
            return;
            case 4:
            this.ChromeClientAreaLayout = ((System.Windows.Controls.RowDefinition)(target));
            return;
            case 5:
            this.ShellViewChromeLayout = ((System.Windows.Controls.Grid)(target));
            return;
            case 6:
            this.FileMenu = ((System.Windows.Controls.Menu)(target));
            return;
            case 7:
            this.ToolssItem = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 8:
            this.PriceQuoteItem = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 9:
            this.PrescriptionLog = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 10:
            this.Ordering = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 11:
            this.TemplateManager = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 12:
            this.CompliancePackEditor = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 13:
            this.MarChartEditor = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 14:
            this.CarePlanTemplateEditor = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 15:
            this.PaperClaimCardTemplateEditor = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 16:
            this.CommunicationTemplateManager = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 17:
            this.Commerce = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 18:
            this.SrFaxOnlineFaxService = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 19:
            this.ProfilSimulator = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 20:
            this.SearchReceiptMenuItem = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 21:
            this.ServicesStatusMenuItem = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 22:
            this.ManagementOpeningHoursMenuItem = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 23:
            this.ClientPerformanceMenuItem = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 24:
            this.UserAccountManagement = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 25:
            this.CreateUserMenuItem = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 26:
            this.ResetPasswordMenuItem = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 27:
            this.ManageUsersOverrideAccessMenuItem = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 28:
            this.UserAccount = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 29:
            this.ProductsItem = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 30:
            this.ManageProductsMenuItem = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 31:
            this.QuickProductCreationMenuItem = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 32:
            this.AddPackMenuItem = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 33:
            this.LangugagesItem = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 34:
            this.FrenchItem = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 35:
            this.EnglishItem = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 36:
            this.OptionsItem = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 37:
            this.DisUserPreference = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 38:
            this.DisLogout = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 39:
            this.DisChangePasswordNl = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 40:
            this.DevToolMenuItem = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 41:
            this.DevToolsMenuItem = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 42:
            this.HelpMenuContainer = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 43:
            this.ShellMenuHelpItem = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 44:
            this.ShellMenuLiveChatItem = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 45:
            this.ShellMenuContactUsItem = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 46:
            this.ShellMenuAccessKeysListItem = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 47:
            this.ShellMenuAboutItem = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 48:
            this.WorkDateLayout = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 49:
            this.WorkDateTextBlock = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 50:
            this.WorkDate = ((System.Windows.Controls.DatePicker)(target));
            return;
            case 51:
            this.CaptionChromeLayout = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 52:
            this.NotificationDashboardRegion = ((System.Windows.Controls.ContentControl)(target));
            return;
            case 53:
            this.CurrentPharmacyText = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 54:
            this.ResponsiblePharmacistText = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 55:
            this.CurrentUserTitleMenu = ((System.Windows.Controls.Menu)(target));
            return;
            case 56:
            this.CurrentUserTitleMenuItem = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 57:
            this.ArrowGlyph = ((System.Windows.Controls.Grid)(target));
            return;
            case 58:
            this.ChangePasswordMenuItem = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 59:
            this.ManageMyProfileMenuItem = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 60:
            this.LockMenuItem = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 61:
            this.LogOutMenuItem = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 62:
            this.border10000 = ((System.Windows.Controls.Border)(target));
            return;
            case 63:
            this.EHROnlineStatus = ((Infrastructure.WPF.ImageButton.ImageButton)(target));
            return;
            case 64:
            this.EhrMenu = ((System.Windows.Controls.Menu)(target));
            return;
            case 65:
            this.EhrSessionMenuItem = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 66:
            this.EHRSessionActivateButton = ((System.Windows.Controls.Image)(target));
            return;
            case 67:
            this.ArrowGlyphEhr = ((System.Windows.Controls.Grid)(target));
            return;
            case 68:
            this.EhrSessionLogin = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 69:
            this.ResetEHRCertificate = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 70:
            this.EhrSearchItem = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 71:
            this.HealthProfessionnalItem = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 72:
            this.LocationItem = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 73:
            this.DsqViewerItem = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 74:
            this.ProviderStatusButton = ((Infrastructure.WPF.IconButtonControl.IconButton)(target));
            return;
            case 75:
            this.ProviderStatusButtonRed = ((Infrastructure.WPF.IconButtonControl.IconButton)(target));
            return;
            case 76:
            this.LockButton = ((Infrastructure.WPF.ImageButton.ImageButton)(target));
            return;
            case 77:
            this.ShellViewClientScroller = ((System.Windows.Controls.ScrollViewer)(target));
            return;
            case 78:
            this.ShellViewClientLayout = ((System.Windows.Controls.Grid)(target));
            return;
            case 79:
            this.ShellViewHeadersTabArea = ((System.Windows.Controls.Grid)(target));
            return;
            case 80:
            this.ShellPatientHeaderDetailRegion = ((System.Windows.Controls.ContentControl)(target));
            return;
            case 81:
            this.ShellNotesRegion = ((System.Windows.Controls.ContentControl)(target));
            return;
            case 82:
            this.ShellWorkflowDetailRegion = ((System.Windows.Controls.ContentControl)(target));
            return;
            case 83:
            this.ShellWorkflowDetailRegionPatientDashBoard = ((System.Windows.Controls.ContentControl)(target));
            return;
            case 84:
            this.ShellViewLeftMenuArea = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 85:
            this.ShellPatientHistoryRegion = ((System.Windows.Controls.ContentControl)(target));
            return;
            case 86:
            this.ShellNavMenuRegion = ((System.Windows.Controls.ContentControl)(target));
            return;
            case 87:
            this.ShellViewCenterViewPort = ((System.Windows.Controls.Border)(target));
            return;
            case 88:
            this.ViewPortLayout = ((System.Windows.Controls.Grid)(target));
            return;
            case 89:
            this.ViewPortHeaderLayout = ((System.Windows.Controls.Grid)(target));
            return;
            case 90:
            this.ShellPatientDetailRegion = ((System.Windows.Controls.ContentControl)(target));
            return;
            case 91:
            this.ShellPrescriptionRegion = ((System.Windows.Controls.ContentControl)(target));
            return;
            case 92:
            this.ShellProfessionalServiceRegion = ((System.Windows.Controls.ContentControl)(target));
            return;
            case 93:
            this.ShellLabTestRegion = ((System.Windows.Controls.ContentControl)(target));
            return;
            case 94:
            this.ShellCarePlanNoteRegion = ((System.Windows.Controls.ContentControl)(target));
            return;
            case 95:
            this.ShellCompliancePackRegion = ((System.Windows.Controls.ContentControl)(target));
            return;
            case 96:
            this.ShellWorkOrderRegion = ((System.Windows.Controls.ContentControl)(target));
            return;
            case 97:
            this.ShellMessageRegion = ((System.Windows.Controls.ContentControl)(target));
            return;
            case 98:
            this.ShellViewportItemsControl = ((System.Windows.Controls.ContentControl)(target));
            return;
            case 99:
            this.ShellViewFooterLayout = ((System.Windows.Controls.Grid)(target));
            return;
            case 100:
            this.RibbonMenu = ((System.Windows.Controls.ContentControl)(target));
            return;
            case 101:
            this.ToolBarTrayLeftSideHost = ((System.Windows.Controls.ToolBarTray)(target));
            return;
            case 102:
            this.ToolBarTrayRightSideHost = ((System.Windows.Controls.ItemsControl)(target));
            return;
            case 103:
            this.ShellWorkflowManagerRegion = ((System.Windows.Controls.ContentControl)(target));
            return;
            case 104:
            this.ShellViewModalWindowMask = ((System.Windows.Controls.Border)(target));
            return;
            case 105:
            this.ShellSmartPopup = ((Infrastructure.WPF.SmartPopupControl.SmartPopup)(target));
            return;
            case 106:
            this.ShellSmartPopupRegion = ((System.Windows.Controls.ItemsControl)(target));
            return;
            case 107:
            this.PrescriptionPraModalPopup = ((Infrastructure.WPF.SmartAdornerPanelControl.SmartAdornerPanel)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
