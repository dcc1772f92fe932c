/*
 * Holds the active patient's accounts as a replaceable collection of account view models and opens
 * the patient's commerce page in the system browser. SetCurrentAccounts clears dirty state and
 * schedules RefreshAccount on the UI scheduler. RefreshAccount unhooks the old items, builds a new
 * collection, subscribes each item so that any edit marks Accounts dirty, and publishes a
 * patient-changed event. AssignDataContext writes the active accounts back out as data contracts.
 * Navigating to this view model directly throws.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Infrastructure.Common;
using Infrastructure.Common.Exception;
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.Interface;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.ViewModelService.Converter;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    [TypeConverter(typeof (ViewModelConverter<PatientAccountsViewModel, IPatientAccountsViewModel>))]
    public class PatientAccountsViewModel : ContainerViewModel, IPatientAccountsViewModel
    {
        /// <summary>
        /// The Lazy wrapper means the injected factory runs only when PatientController is first
        /// read, and its result is reused after that.
        /// </summary>
        private readonly Lazy<IPatientController> _patientControllerFactory;

        public DelegateCommand CommerceLaunchCommand { get; private set; }

        protected IPatientController PatientController
        {
            get { return _patientControllerFactory.Value; }
        }

        public PatientAccountsViewModel(Func<IPatientController> patientControllerFactory)
            : base(typeof(PatientAccountsViewModel).Name)
        {
            _patientControllerFactory = new Lazy<IPatientController>(patientControllerFactory);
            CommerceLaunchCommand = new DelegateCommand(CommerceExternalBrowserLaunch);
        }

        protected void CommerceExternalBrowserLaunch()
        {
            // This needs an active patient. IsCommerceActivated reports true only when one is set.
            Guid patientUniqueId = ViewModelFactory.ApplicationContext.ActivePatient.UniqueId;
            //get commerce personal account id for the patient
            Guid individualOid = PatientController.GetCommerceIndividualOid(patientUniqueId);

            string commerceUrl = ViewModelFactory.ApplicationContext.GetConfiguration<string>(ConfigurationProperty.CommerceUrl);
            //create url for individual
            if (individualOid != Guid.Empty)
            {
                string commerceIndividualUrl = ViewModelFactory.ApplicationContext.GetConfiguration<string>(ConfigurationProperty.CommerceIndividualAccountUrl);
                // The individual-account setting is used as a format string that takes the Guid as
                // its first argument. The formatted text is appended to the base URL.
                commerceUrl = string.Concat(commerceUrl, string.Format(commerceIndividualUrl, individualOid));
            }

            // Given a URL string, Process.Start opens it with the shell's default handler,
            // normally the browser.
            Process.Start(commerceUrl);
        }

        /// <summary>
        /// The caller's array is replaced, not filled. A null Accounts gives an empty array, and
        /// inactive accounts are left out. For example, three accounts with one inactive give an
        /// array of two.
        /// </summary>
        public void AssignDataContext(ref AccountDataContract[] dataContract)
        {
            var activeAccounts = Accounts == null ? new PatientAccountViewModel[0] : Accounts.Where(a => a.AccountActive);
            dataContract = activeAccounts.Select(account => new AccountDataContract
            {
                UniqueId = account.UniqueId,
                Type = account.AccountType
            }).ToArray();
        }

        public ObservableConcurrentCollection<PatientAccountViewModel> Accounts { get; set; }

        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            return true;
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        public void SetCurrentAccounts(AccountDataContract[] accounts, AccountDataContract personalAccount)
        {
            Active = false;
            Loading = true;

            // Dirty flags are cleared before the collection is rebuilt, so the new set starts
            // clean.
            ClearDirtyFlags();

            Action refreshAccount = () => RefreshAccount(accounts, personalAccount);
            // Accounts is bound to the view and raises PropertyChanged, so the rebuild is queued
            // on the UI scheduler.
            TaskManager.StartNewWithNoContext(refreshAccount, null, TaskCreationOptions.None, ViewModelFactory.ApplicationContext.UiScheduler);

            Active = true;
            Loading = false;
            // Service activation and the active patient may have changed, so the computed
            // visibility flags are re-announced.
            this.RaisePropertyChanged(() => IsCommerceActivated);
            this.RaisePropertyChanged(() => IsAssystPdvActivated);
            this.RaisePropertyChanged(() => IsBalanceVisible);
        }

        private bool RefreshAccount(AccountDataContract[] accounts, AccountDataContract personalAccount)
        {
            // Handlers are detached from the outgoing items so that later edits to them no longer
            // mark this view model dirty.
            if (Accounts != null && Accounts.Count > 0)
                foreach (var account in Accounts)
                {
                    account.PropertyChanged -= AccountPropertyChanged;
                }

            Accounts = new ObservableConcurrentCollection<PatientAccountViewModel>();
            // A missing or empty list yields one placeholder personal account with Guid.Empty, so
            // the view always shows at least one row.
            if (accounts == null || accounts.Length == 0)
                AddNewAccount(new AccountDataContract { UniqueId = Guid.Empty, Type = AccountType.Personal });
            else
                foreach (var accountPatient in accounts)
                    AddNewAccount(accountPatient);

            // The event carries the caller's array, not the placeholder. The personal account
            // falls back to the first entry of type Personal, or to null when there is none or
            // accounts is null.
            EventManager.Publish(new PatientChangedProfessionalServiceEvent
            {
                AccountCollection = accounts,
                PersonalAccount = personalAccount ?? (accounts != null ? accounts.FirstOrDefault(a => a.Type == AccountType.Personal) : null)
            });

            this.RaisePropertyChanged(() => Accounts);
            return true;
        }

        private void AddNewAccount(AccountDataContract accountDataContract)
        {
            var account = new PatientAccountViewModel(accountDataContract);

            account.PropertyChanged += AccountPropertyChanged;

            Accounts.Add(account);
        }

        private void AccountPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Every change to any property of any account marks the whole Accounts property dirty.
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => Accounts));
        }

        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);
            // Setting the list to null and then back to the same instance makes the bindings
            // rebuild, so culture-dependent text is rendered again.
            var tmpAccounts = Accounts;
            Accounts = null;
            this.RaisePropertyChanged(() => Accounts);

            Accounts = tmpAccounts;
            this.RaisePropertyChanged(() => Accounts);
        }

        #region Commerce

        public bool IsCommerceActivated
        {
            get
            {
                // Both conditions are required because CommerceExternalBrowserLaunch reads the
                // active patient's id.
                return ViewModelFactory.ApplicationContext.IsOnDemandServiceActive(OnDemandService.CommerceService)
                    && ViewModelFactory.ApplicationContext.ActivePatient != null;
            }
        }

        #endregion

        #region Assyst PDV

        public bool IsAssystPdvActivated
        {
            get
            {
                return ViewModelFactory.ApplicationContext.IsOnDemandServiceActive(OnDemandService.AssystPdvClientAccount);
            }
        }
        #endregion
        public bool IsBalanceVisible
        {
            get
            {
                // The balance is shown when either service is active.
                return IsCommerceActivated || IsAssystPdvActivated;
            }
        }
    }
}
