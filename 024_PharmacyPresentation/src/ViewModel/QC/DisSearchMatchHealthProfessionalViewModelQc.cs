using System;
using System.Collections.ObjectModel;
using Infrastructure.DataContract.CDM;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.DIS;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.Helpers.Interface;

namespace Pharmacy.Presentation.ViewModel.QC
{
    /// <summary>
    /// Searches the DIS for the health provider of a local prescriber and links the chosen provider
    /// to that prescriber.
    /// </summary>
    public class DisSearchMatchHealthProfessionalViewModelQc : CompositeViewModel
    {
        #region Private Members
        private readonly Lazy<IDisSearchMatchHealthProfessionalHelper> _disSearchMatchHealthProfessionalHelper;
        private string _lastName;
        private string _firstName;
        private string _professionalLicense;
        private string _disErrorMessage;
        private DisHealthProviderDetailDataContract _selectedDisHealthProvider;
        #endregion

        #region Constructor
        public DisSearchMatchHealthProfessionalViewModelQc(
            Func<IDisSearchMatchHealthProfessionalHelper> disSearchMatchHealthProfessionalHelper,
            DisSearchMatchHealthProfessionalParameterDataContract disSearchMatchHealthProfessionalParameter)
        {
            _disSearchMatchHealthProfessionalHelper = new Lazy<IDisSearchMatchHealthProfessionalHelper>(disSearchMatchHealthProfessionalHelper);

            // The view opens on the prescriber the automatic search ran for, with its results.
            HealthProfessional = disSearchMatchHealthProfessionalParameter?.HealthProfessional;
            IsAutoSearchHealthProfessional = HealthProfessional != null;
            _lastName = HealthProfessional?.LastName;
            _firstName = HealthProfessional?.FirstName;
            _professionalLicense = HealthProfessional?.ProfessionalLicense;
            _disErrorMessage = disSearchMatchHealthProfessionalParameter?.DisErrorMessage;
            DisHealthProviders = new ObservableCollection<DisHealthProviderDetailDataContract>(
                disSearchMatchHealthProfessionalParameter?.DisHealthProviderDetails ?? new DisHealthProviderDetailDataContract[0]);

            SearchCommand = new DelegateCommand(ExecuteSearch);
            SaveCommand = new DelegateCommand(ExecuteSave, CanExecuteSave);
        }
        #endregion

        #region Properties
        private IDisSearchMatchHealthProfessionalHelper DisSearchMatchHealthProfessionalHelper => _disSearchMatchHealthProfessionalHelper.Value;

        /// <summary>
        /// The local prescriber to link.
        /// </summary>
        public HealthProfessionalDataContract HealthProfessional { get; }

        /// <summary>
        /// True when the view was opened after the automatic search for a prescriber.
        /// </summary>
        public bool IsAutoSearchHealthProfessional { get; }

        public string LastName
        {
            get { return _lastName; }
            set
            {
                _lastName = value;
                RaisePropertyChanged(() => LastName);
            }
        }

        public string FirstName
        {
            get { return _firstName; }
            set
            {
                _firstName = value;
                RaisePropertyChanged(() => FirstName);
            }
        }

        public string ProfessionalLicense
        {
            get { return _professionalLicense; }
            set
            {
                _professionalLicense = value;
                RaisePropertyChanged(() => ProfessionalLicense);
            }
        }

        public string DisErrorMessage
        {
            get { return _disErrorMessage; }
            private set
            {
                _disErrorMessage = value;
                RaisePropertyChanged(() => DisErrorMessage);
            }
        }

        public ObservableCollection<DisHealthProviderDetailDataContract> DisHealthProviders { get; }

        public DisHealthProviderDetailDataContract SelectedDisHealthProvider
        {
            get { return _selectedDisHealthProvider; }
            set
            {
                _selectedDisHealthProvider = value;
                RaisePropertyChanged(() => SelectedDisHealthProvider);
                SaveCommand.RaiseCanExecuteChanged();
            }
        }
        #endregion

        #region Commands
        public DelegateCommand SearchCommand { get; }

        public DelegateCommand SaveCommand { get; }

        /// <summary>
        /// Searches the DIS with the typed names and licence, as the automatic search does.
        /// </summary>
        private void ExecuteSearch()
        {
            var disErrorMessage = string.Empty;
            var disHealthProviders = DisSearchMatchHealthProfessionalHelper.SearchDisHealthProfessionals(new DisProviderDetailRequestDataContract
            {
                Credential = ViewModelFactory.ApplicationContext.ActiveDisCredential,
                ResponsiblalnoTrocistId = ViewModelFactory.ApplicationContext.PharmacystResponsible.Pharmacyst,
                FirstName = FirstName,
                LastName = LastName,
                ProfessionalLicense = ProfessionalLicense,
                ProfessionalTypeUniqueId = HealthProfessional?.ProfessionalType != null ? HealthProfessional.ProfessionalType.UniqueId : Guid.Empty
            }, ref disErrorMessage);

            DisHealthProviders.Clear();
            foreach (var disHealthProvider in disHealthProviders ?? new DisHealthProviderDetailDataContract[0])
            {
                DisHealthProviders.Add(disHealthProvider);
            }
            SelectedDisHealthProvider = null;
            DisErrorMessage = disErrorMessage;
        }

        private bool CanExecuteSave()
        {
            return HealthProfessional != null && SelectedDisHealthProvider != null;
        }

        /// <summary>
        /// Links the chosen DIS provider to the prescriber.
        /// </summary>
        private void ExecuteSave()
        {
            DisSearchMatchHealthProfessionalHelper.Save(HealthProfessional.UniqueId, SelectedDisHealthProvider);
        }
        #endregion
    }
}
