/*
 * Base editor for consent records. It adds a prescriber picker and an optional on-behalf person
 * with an address to a container view model whose binding is a ConsentDataContractBase. Subclasses
 * supply save, cancel and the save rule. The base refreshes the save command's can-execute state
 * and calls the NotifyOnBehalf hook after the relevant property changes. The prescriber search
 * view model is created lazily, and its selection and typing events set HealthProfessional. The
 * province and country setters keep each other consistent, and LoadOnBehalfInformation copies the
 * binding's on-behalf record into these properties.
 */
using System;
using System.Linq;
using Pharmacy.DataContract;
using Pharmacy.Presentation.ViewModel;
using Infrastructure.WPF.ViewModelService.Validation;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Interface;
using Pharmacy.Presentation.Helpers;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Address;
using Infrastructure.Common.Helpers;
using Infrastructure.Common.Converter;
using Infrastructure.DataContract.Common;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public abstract class ConsentBaseEditorViewModel<TBindingType> : ContainerViewModel<TBindingType>
        where TBindingType : ConsentDataContractBase, new()
    {
        /// <summary>
        /// Created on the first read of PrescriberSearchViewModel, which also attaches its event
        /// handlers at that moment.
        /// </summary>
        private readonly Lazy<IPrescriberSearchViewModel> _searchViewModelFactory;

        private HealthProfessionalDataContract _healthProfessional;
        /// <summary>
        /// Option 0 means no on-behalf person and option 1 means one is entered. Only 1 enables the
        /// fields, and only 0 skips the name check when saving.
        /// </summary>
        private int _onBehalfOption = 0;
        private bool _isOnBehalfEnable = false;
        private string _onBehalfFirstName;
        private string _onBehalfLastName;
        private int? _onBehalfStreetNumber;
        private string _onBehalfStreetName;
        private string _onBehalfStreetApp;
        private string _onBehalfCity;
        private string _onBehalfPostalCode;
        private string _onBehalfLink;

        private ObservableConcurrentCollection<EnumViewModel<EnumCanadaProvince>> _provinceList;
        private EnumCanadaProvince _selectedProvince;

        /// <summary>
        /// This field is static, so the country list is read from the controller once and then
        /// shared by every editor instance. CountryList fills it on first use.
        /// </summary>
        private static ObservableConcurrentCollection<CountryDataContract> _countryList = null;
        private CountryDataContract _selectedCountry;

        public DelegateCommand SaveCommand { get; }
        public DelegateCommand CancelCommand { get; }

        private readonly Lazy<IPatientModuleController> _patientController;

        /// <summary>
        /// The controller factory is wrapped in Lazy, so it is not called until
        /// PatientModuleController is first read, for example when CountryList loads for the first
        /// time.
        /// </summary>
        protected ConsentBaseEditorViewModel(string name, Func<IPatientModuleController> patientController)
            : base(name)
        {
            CancelCommand = new DelegateCommand(DoCancel);
            SaveCommand = new DelegateCommand(DoSave, CanDoSave);

            _patientController = new Lazy<IPatientModuleController>(patientController);
            _searchViewModelFactory = GetViewModelFactory<IPrescriberSearchViewModel>();

            RaisePropertyChanged(() => PrescriberSearchViewModel);
        }

        public abstract void DoCancel();
        public abstract void DoSave();
        protected abstract bool CanDoSave();

        /// <summary>
        /// Hook called after prescriber, on-behalf, province and country changes. The base version
        /// does nothing.
        /// </summary>
        protected virtual void NotifyOnBehalf() { }

        protected void RaiseCanExecuteSaveChanged()
        {
            SaveCommand.RaiseCanExecuteChanged();
        }

        public IPrescriberSearchViewModel PrescriberSearchViewModel
        {
            get
            {
                // IsValueCreated is false only before the first read, so both handlers are
                // attached once. Reading Value inside this block is what creates the instance.
                if (!_searchViewModelFactory.IsValueCreated)
                {
                    _searchViewModelFactory.Value.SearchResultChosenEvent += OnSearchSelectionEvent;

                    _searchViewModelFactory.Value.SearchStringChangingEvent += OnSearchStringChangingEvent;
                }

                return _searchViewModelFactory.Value;
            }
        }

        public HealthProfessionalDataContract HealthProfessional
        {
            get { return _healthProfessional; }
            set
            {
                if (ReferenceEquals(value, _healthProfessional)) { return; }

                _healthProfessional = value;
                RaisePropertyChanged(() => HealthProfessional);
                // Writes the chosen prescriber's name with license and its id back into the search
                // view model, so the search box shows the selection.
                PrescriberSearchViewModel.SetSearchStringValue(_healthProfessional.FullNameWithLicense(), false, false, _healthProfessional?.UniqueId);

                RaiseCanExecuteSaveChanged();
            }
        }

        /// <summary>
        /// Any edit of the search text clears the chosen prescriber. The setter then refreshes the
        /// save command.
        /// </summary>
        private void OnSearchStringChangingEvent(object sender, SearchStringChangedEventArgs e)
        {
            HealthProfessional = null;
        }

        private void OnSearchSelectionEvent(object sender, SearchResultChosenEventArgs e)
        {
            // Events without a chosen value are ignored. The value must be a
            // HealthProfessionalDataContract, because the cast throws on any other type.
            if (e.Choice == null || e.Choice.Value == null) { return; }
            var healthProfessional = (HealthProfessionalDataContract)e.Choice.Value;
            if (healthProfessional != null)
            {
                HealthProfessional = healthProfessional;
                NotifyOnBehalf();
            }
        }

        #region OnBehalf

        public virtual int OnBehalfOption
        {
            get { return _onBehalfOption; }
            set
            {
                if (_onBehalfOption == value) { return; }
                _onBehalfOption = value;
                RaisePropertyChanged(() => OnBehalfOption);

                // For example, switching from 1 to 0 disables the fields. If the flag changes, its
                // own setter calls NotifyOnBehalf once more.
                IsOnBehalfEnable = _onBehalfOption == 1;
                RaiseCanExecuteSaveChanged();
                NotifyOnBehalf();
            }
        }

        public bool IsOnBehalfEnable
        {
            get { return _isOnBehalfEnable; }
            private set
            {
                if (_isOnBehalfEnable == value) { return; }
                _isOnBehalfEnable = value;
                RaisePropertyChanged(() => IsOnBehalfEnable);

                NotifyOnBehalf();
            }
        }

        public virtual string OnBehalfFirstName
        {
            get { return _onBehalfFirstName; }
            set
            {
                if (_onBehalfFirstName == value) { return; }
                _onBehalfFirstName = value;
                RaisePropertyChanged(() => OnBehalfFirstName);
                // The names feed CanDoSaveOnBehalfInformation, so their changes refresh the save
                // command. The address setters below do not.
                RaiseCanExecuteSaveChanged();
                NotifyOnBehalf();
            }
        }

        public virtual string OnBehalfLastName
        {
            get { return _onBehalfLastName; }
            set
            {
                if (_onBehalfLastName == value) { return; }
                _onBehalfLastName = value;
                RaisePropertyChanged(() => OnBehalfLastName);
                RaiseCanExecuteSaveChanged();
                NotifyOnBehalf();
            }
        }

        public virtual int? OnBehalfStreetNumber
        {
            get { return _onBehalfStreetNumber; }
            set
            {
                if (_onBehalfStreetNumber == value) { return; }
                _onBehalfStreetNumber = value;
                RaisePropertyChanged(() => OnBehalfStreetNumber);
                NotifyOnBehalf();
            }
        }

        public virtual string OnBehalfStreetName
        {
            get { return _onBehalfStreetName; }
            set
            {
                if (_onBehalfStreetName == value) { return; }
                _onBehalfStreetName = value;
                RaisePropertyChanged(() => OnBehalfStreetName);
                NotifyOnBehalf();
            }
        }

        public virtual string OnBehalfStreetApp
        {
            get { return _onBehalfStreetApp; }
            set
            {
                if (_onBehalfStreetApp == value) { return; }
                _onBehalfStreetApp = value;
                RaisePropertyChanged(() => OnBehalfStreetApp);
                NotifyOnBehalf();
            }
        }

        public virtual string OnBehalfCity
        {
            get { return _onBehalfCity; }
            set
            {
                if (_onBehalfCity == value) { return; }
                _onBehalfCity = value;
                RaisePropertyChanged(() => OnBehalfCity);
                NotifyOnBehalf();
            }
        }

        public virtual string OnBehalfPostalCode
        {
            get { return _onBehalfPostalCode; }
            set
            {
                if (_onBehalfPostalCode == value) { return; }
                _onBehalfPostalCode = value;
                RaisePropertyChanged(() => OnBehalfPostalCode);
                NotifyOnBehalf();
            }
        }

        public virtual string OnBehalfLink
        {
            get { return _onBehalfLink; }
            set
            {
                if (_onBehalfLink == value) { return; }
                _onBehalfLink = value;
                RaisePropertyChanged(() => OnBehalfLink);
                NotifyOnBehalf();
            }
        }

        #endregion OnBehalf

        #region Country/Province

        public string CodeInputMask
        {
            get
            {
                if (SelectedCountry == null)
                {
                    return string.Empty;
                }

                // The mask comes from the postal-code rule of the address contract, looked up with
                // the selected country's id in upper case.
                var inputMask = InputMaskHelper<AddressDataContract>
                        .InputMask("PostalCode", typeof(string), SelectedCountry.UniqueId.ToString().ToUpper());

                return inputMask;
            }
        }

        public ObservableConcurrentCollection<EnumViewModel<EnumCanadaProvince>> ProvinceList
        {
            get
            {
                // Built once per instance from the province enum through ProvinceConverter.
                return _provinceList ?? (_provinceList = EnumViewModel<EnumCanadaProvince>.GetItems(new ProvinceConverter()));
            }
        }

        public virtual EnumCanadaProvince SelectedProvince
        {
            get { return _selectedProvince; }
            set
            {
                if (_selectedProvince == value) { return; }
                _selectedProvince = value;

                // Any province other than None forces the country to Canada, and First throws if
                // the list has no Canada entry. Setting Canada does not reset the province, so the
                // two setters do not loop.
                if (_selectedProvince != EnumCanadaProvince.None)
                    SelectedCountry = CountryList.First(s => s.UniqueId == HardcodedCollections.CountryCanada.UniqueId);

                RaisePropertyChanged(() => SelectedProvince);
                RaiseCanExecuteSaveChanged();
                NotifyOnBehalf();
            }
        }

        public ObservableConcurrentCollection<CountryDataContract> CountryList
        {
            get
            {
                return (_countryList ?? (_countryList = LoadCountryList()));
            }
        }

        public virtual CountryDataContract SelectedCountry
        {
            get { return _selectedCountry; }
            set
            {
                if (ReferenceEquals(_selectedCountry, value)) { return; }
                _selectedCountry = value;

                // Any country other than Canada resets the province to None. None does not set the
                // country again. The value is dereferenced here, so null is only tolerated when
                // the current country is already null.
                if (_selectedCountry.UniqueId != HardcodedCollections.CountryCanada.UniqueId)
                    SelectedProvince = EnumCanadaProvince.None;

                RaisePropertyChanged(() => SelectedCountry);
                // The postal-code mask depends on the country, so its binding is refreshed as
                // well.
                RaisePropertyChanged(() => CodeInputMask);
                RaiseCanExecuteSaveChanged();
                NotifyOnBehalf();
            }
        }

        protected IPatientModuleController PatientModuleController { get { return _patientController.Value; } }

        private ObservableConcurrentCollection<CountryDataContract> LoadCountryList()
        {
            // An entry with an empty name and no other data is placed at index 0, giving the list
            // a blank first choice.
            var ret = new ObservableConcurrentCollection<CountryDataContract>(PatientModuleController.ReadAllCountries());
            ret.Insert(0, new CountryDataContract { Name = new StringDataContract(String.Empty, String.Empty) });
            return ret;
        }

        protected void LoadOnBehalfInformation()
        {
            // With a record, option 1 is selected and each field goes through its setter, so every
            // change raises its notifications and NotifyOnBehalf.
            if (Binding != null && Binding.OnBehalf != null)
            {
                OnBehalfOption = 1;
                OnBehalfFirstName = Binding.OnBehalf.FirstName;
                OnBehalfLastName = Binding.OnBehalf.LastName;
                OnBehalfStreetNumber = Binding.OnBehalf.StreetNumber;
                OnBehalfStreetName = Binding.OnBehalf.StreetName;
                OnBehalfStreetApp = Binding.OnBehalf.StreetApp;
                OnBehalfCity = Binding.OnBehalf.City;
                OnBehalfPostalCode = Binding.OnBehalf.PostalCode;
                // The province is set before the country. A province first forces Canada, then the
                // stored country replaces it and, if it is not Canada, resets the province to
                // None. First throws if the stored country id is not in the list.
                SelectedProvince = Binding.OnBehalf.Province;
                SelectedCountry = CountryList.First(s => s.UniqueId == Binding.OnBehalf.Country);
                OnBehalfLink = Binding.OnBehalf.Link;
            }
            else
            {
                OnBehalfOption = 0;
                OnBehalfFirstName = string.Empty;
                OnBehalfLastName = string.Empty;
                OnBehalfStreetNumber = null;
                OnBehalfStreetName = string.Empty;
                OnBehalfStreetApp = string.Empty;
                OnBehalfCity = string.Empty;
                OnBehalfPostalCode = string.Empty;
                // Without a record, the province defaults to the application's active province,
                // which also forces Canada unless it is None. Otherwise the country keeps its
                // previous value.
                SelectedProvince = ViewModelFactory.ApplicationContext.ActiveProvince;
                OnBehalfLink = string.Empty;
            }
            // Raised even when the value did not change, so the view refreshes the option anyway.
            RaisePropertyChanged(() => OnBehalfOption);
        }

        protected bool CanDoSaveOnBehalfInformation()
        {
            // Option 0 always passes. Otherwise both names need non-whitespace text: for example,
            // first name "Ann" with last name "  " fails.
            return OnBehalfOption == 0 || (!String.IsNullOrWhiteSpace(OnBehalfFirstName) &&
                                           !String.IsNullOrWhiteSpace(OnBehalfLastName));
        }

        #endregion Country/Province
    }
}
