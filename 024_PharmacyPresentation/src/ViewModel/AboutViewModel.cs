/*
 * Backs the About popup, showing the entry application's version, the current workstation and
 * tenant, and whether the user holds the multi-organization connection role. Version data is read
 * once at construction, while workstation and tenant are fetched only when a
 * ShowShellRibbonMenuSmartPopupEvent asks to show the About popup. Closing the popup, whether by
 * command or when the application goes inactive, publishes a hide event and clears workstation and
 * tenant. The next open therefore reloads them. Every derived display property is raised from the
 * setter of the value it depends on, so bindings refresh together.
 */
using System;
using System.Diagnostics;
using System.Linq.Expressions;
using System.Reflection;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Extension;
using Pharmacy.Presentation.PrismEvent;

namespace Pharmacy.Presentation.ViewModel
{
    public class AboutViewModel : ContainerViewModel
    {
        #region Fields

        /// <summary>
        /// Read once from the entry assembly's file. ApplicationVersion and ShortApplicationVersion
        /// format it again on every read.
        /// </summary>
        private readonly FileVersionInfo _versionInfo;
        private readonly AssemblyConfigurationAttribute _confAtt;
        private bool _isLoading;
        private WorkStationDataContract _workstation;
        private TenantDataContract _tenant;
        #endregion

        #region Constructor

        public AboutViewModel()
            : base(nameof(AboutViewModel))
        {
            ClosePopupCommand = new DelegateCommand(ClosePopupCommandExecute);

            _versionInfo = FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location);


            _confAtt = FileVersionInfoExtensions.GetAssemblyConfigurationAttribute();
            // Starts with no workstation or tenant, so the derived name and id properties return
            // null until the popup is first shown.
            InitializeData();

            // Any inactivation of the application hides the popup and drops the loaded data.
            EventManager.Subscribe<ApplicationInactiveEvent>(e => { ClosePopup(); });
            EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(e =>
            {
                // Only a show request for the About popup loads data. Hide requests, including the
                // one ClosePopup publishes, are ignored here.
                if (e.Show && e.SmartPopupType == ShellRibbonMenuSmartPopupType.About)
                {
                    LoadData();
                }
            });
        }

        #endregion

        #region Properties

        public bool IsLoading
        {
            get { return _isLoading; }
            set
            {
                // IsProgressBarVisible is derived from this value, so both notifications must be
                // raised or the progress bar binding goes stale.
                _isLoading = value;
                RaisePropertyChanged(() => IsLoading);
                RaisePropertyChanged(() => IsProgressBarVisible);
            }
        }

        public bool IsProgressBarVisible => IsLoading;

        #endregion

        #region Command

        public DelegateCommand ClosePopupCommand { get; }

        #endregion

        #region Methods

        private void ClosePopupCommandExecute()
        {
            ClosePopup();
        }

        private void LoadData()
        {
            // The flag is raised and cleared within one synchronous call around the two context
            // reads.
            IsLoading = true;
            Workstation = ViewModelFactory.ApplicationContext.GetCurrentWorkstation();
            Tenant = ViewModelFactory.ApplicationContext.GetCurrentWorkstationTenant();
            // The role check is computed on every read rather than stored, so raising it makes
            // bindings re-query the current user's access each time the popup opens.
            RaisePropertyChanged(() => IsMultiOrganizationsConnectionOrDebugSession);
            IsLoading = false;
        }

        private void InitializeData()
        {
            Workstation = null;
            Tenant = null;
        }

        private void ClosePopup()
        {
            var e = new ShowShellRibbonMenuSmartPopupEvent { Show = false, SmartPopupType = ShellRibbonMenuSmartPopupType.About };
            EventManager.Publish(e);
            // Clearing happens after the hide event is published, so the next show reloads current
            // values instead of showing stale ones.
            InitializeData();
        }

        /// <summary>
        /// True only when the current user has the multi-organization connection admin-tool role access (as the shell).
        /// </summary>
        public bool IsMultiOrganizationsConnectionOrDebugSession => ViewModelFactory.UserContextManager.HasCurrentUserRoleAccess(RoleAccessAdminTools.MultiOrganizationsConnection);

        public string ApplicationVersion => _versionInfo.ApplicationVersion(_confAtt);

        public string ShortApplicationVersion => _versionInfo.ShortApplicationVersion();

        public WorkStationDataContract Workstation
        {
            get
            {
                return _workstation;
            }
            set
            {
                // WorkstationName and WorkstationUid read the field directly, so they are raised
                // here along with the property itself.
                _workstation = value;
                RaisePropertyChanged(() => Workstation);
                RaisePropertyChanged(() => WorkstationName);
                RaisePropertyChanged(() => WorkstationUid);
            }
        }

        public string WorkstationName
        {
            get
            {
                return _workstation?.Name;
            }
        }

        public string WorkstationUid
        {
            get
            {
                // Format "D" gives 32 hex digits in hyphenated groups. The null-conditional makes
                // the whole result null when no workstation is loaded.
                return _workstation?.UniqueId.ToString("D");
            }
        }

        public TenantDataContract Tenant
        {
            get { return _tenant; }
            set
            {
                _tenant = value;

                RaisePropertyChanged(() => Tenant);
                RaisePropertyChanged(() => TenantId);
                RaisePropertyChanged(() => TenantUid);
                RaisePropertyChanged(() => TenantName);
            }
        }

        public string TenantId
        {
            get
            {
                // Uses the default ToString of Id, and yields null when no tenant is loaded.
                return _tenant?.Id.ToString();
            }
        }

        public string TenantUid
        {
            get
            {
                return _tenant?.UniqueId.ToString("D");
            }
        }

        public string TenantName
        {
            get
            {
                return _tenant?.Name;
            }
        }


        #endregion
    }
}
