using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Input;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Formatter;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Interface;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.Patient;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.Converter;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Module.Patient.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Patient.Interface;
using Pharmacy.Presentation.PrismEvent;

namespace Pharmacy.Presentation.Module.Patient.CompositeViewModels
{
    /// <summary>
    /// Patient header of the shell and its patient tab: the patient's identity and the summaries
    /// that the header controller builds for it.
    /// </summary>
    public class ShellPatientDetailViewModel : CompositeViewModel, IShellPatientDetailViewModel
    {
        private readonly Lazy<IShellPatientHeaderController> _shellPatientHeaderController;
        private readonly Lazy<ISimilarPatientViewModel> _similarPatient;
        private readonly BirthDateConverter _birthDateConverter = new BirthDateConverter();
        private PatientDataContract _patient;
        private bool _isSimilarPatientOpen;
        private bool _isSearchInLinkedPharmaciesOpen;

        private IEnumerable<StringDataContract> _insurances = Enumerable.Empty<StringDataContract>();
        private IEnumerable<StringDataContract> _medicalConditions = Enumerable.Empty<StringDataContract>();
        private IEnumerable<StringDataContract> _dispensingOptions = Enumerable.Empty<StringDataContract>();
        private IEnumerable<StringDataContract> _allergies = Enumerable.Empty<StringDataContract>();
        private IEnumerable<StringDataContract> _intolerances = Enumerable.Empty<StringDataContract>();

        public ShellPatientDetailViewModel(Func<IShellPatientHeaderController> shellPatientHeaderControllerFactory)
            : base(typeof(ShellPatientDetailViewModel).Name)
        {
            _shellPatientHeaderController = new Lazy<IShellPatientHeaderController>(shellPatientHeaderControllerFactory);
            _similarPatient = GetViewModelFactory<ISimilarPatientViewModel>(false);

            // The create patient workflow's similar patient request: the tab's popup shows the
            // candidates, and the choice closes it (CloseSimilarPatientSelectionEvent).
            EventManager.Subscribe<ShowSimilarPatientSelectionEvent>(OnShowSimilarPatientSelection);
            EventManager.Subscribe<CloseSimilarPatientSelectionEvent>(e => IsSimilarPatientOpen = false);

            // The linked pharmacies search shows in the tab's popup until its import or cancel
            // answers (ImportFromLinkedPharmacyEvent).
            EventManager.Subscribe<SearchInLinkedPharmaciesEvent>(e => IsSearchInLinkedPharmaciesOpen = true);
            EventManager.Subscribe<ImportFromLinkedPharmacyEvent>(e => IsSearchInLinkedPharmaciesOpen = false);

            // The header's group patient list and pre-authorized refills popups open as the ribbon's
            // smart popups do: their view models answer ShowShellRibbonMenuSmartPopupEvent.
            GroupPatientListCommand = new DelegateCommand(() => EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent { Show = true, SmartPopupType = ShellRibbonMenuSmartPopupType.GroupPatientList }));
            PatientPreAuthorizedRefillsCommand = new DelegateCommand(() => EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent { Show = true, SmartPopupType = ShellRibbonMenuSmartPopupType.PreAuthorizedRefillList }));
            ModalOverlayHelper.SmartPopupsIsOpenChanged += (s, e) => RaisePropertyChanged(() => SmartPopupsIsOpen);
        }

        #region Properties

        public Guid PatientUniqueId => _patient?.UniqueId ?? Guid.Empty;

        public bool HasPatient => _patient != null;

        public string PatientName => _patient == null ? string.Empty : ((IPersonDataContract)_patient).FullName(FullNameFormat.LastCommaFirst);

        public string PatientBirthDate => _patient?.BirthDate.GetLocalizedDate(CultureInfo.CurrentUICulture) ?? string.Empty;

        public string PatientAge => _patient?.BirthDate == null ? string.Empty : (string)_birthDateConverter.Convert(_patient.BirthDate, typeof(string), null, null);

        public string PatientGender => _patient == null ? string.Empty : EnumHelper<PersonGender>.GetLocalizedText(_patient.Gender, null);

        public FileInfoDataContract PatientPicture => _patient?.Picture;

        public PatientPreAuthorizedRefillsDataContract PatientPreAuthorizedRefills => _patient?.PatientPreAuthorizedRefills;

        public string InsuranceSummary => Join(_insurances);

        public string MedicalConditionsSummary => Join(_medicalConditions);

        public string DispensingOptionsSummary => Join(_dispensingOptions);

        public string AllergiesSummary => Join(_allergies);

        public string IntolerancesSummary => Join(_intolerances);

        public ISimilarPatientViewModel SimilarPatient => _similarPatient.Value;

        public ICommand GroupPatientListCommand { get; private set; }

        public ICommand PatientPreAuthorizedRefillsCommand { get; private set; }

        public Dictionary<ShellRibbonMenuSmartPopupType, bool> SmartPopupsIsOpen => ModalOverlayHelper.SmartPopupsIsOpen;

        public bool IsSimilarPatientOpen
        {
            get { return _isSimilarPatientOpen; }
            set
            {
                _isSimilarPatientOpen = value;
                RaisePropertyChanged(() => IsSimilarPatientOpen);
            }
        }

        public bool IsSearchInLinkedPharmaciesOpen
        {
            get { return _isSearchInLinkedPharmaciesOpen; }
            set
            {
                _isSearchInLinkedPharmaciesOpen = value;
                RaisePropertyChanged(() => IsSearchInLinkedPharmaciesOpen);
            }
        }

        #endregion

        #region IShellPatientDetailViewModel

        /// <summary>
        /// Shows the patient and has the header controller build each summary; a summary answered
        /// for another patient than the one shown is dropped.
        /// </summary>
        public void RefreshPatient(PatientDataContract patient)
        {
            _patient = patient;
            RaisePropertyChanged(string.Empty);

            if (patient == null)
            {
                ClearPatient();
                return;
            }

            var controller = _shellPatientHeaderController.Value;
            controller.PopulateInsurances(patient, r => { if (IsShown(r?.Patient)) { _insurances = r.Active ?? Enumerable.Empty<StringDataContract>(); RaisePropertyChanged(() => InsuranceSummary); } });
            controller.PopulateMedicalConditions(patient, r => { if (IsShown(r?.Patient)) { _medicalConditions = r.MedicalConditions ?? Enumerable.Empty<StringDataContract>(); RaisePropertyChanged(() => MedicalConditionsSummary); } });
            controller.PopulateDispensingOptions(patient, r => { if (IsShown(r?.Patient)) { _dispensingOptions = r.DispensingOptions ?? Enumerable.Empty<StringDataContract>(); RaisePropertyChanged(() => DispensingOptionsSummary); } });
            controller.PopulateClinicalInformations(patient, r =>
            {
                if (IsShown(r?.Patient))
                {
                    _allergies = r.Allergies ?? Enumerable.Empty<StringDataContract>();
                    _intolerances = r.Intolerances ?? Enumerable.Empty<StringDataContract>();
                    RaisePropertyChanged(() => AllergiesSummary);
                    RaisePropertyChanged(() => IntolerancesSummary);
                }
            });
            controller.AddPatientToUserHistoryList(patient.UniqueId);
        }

        public void ClearPatient()
        {
            _patient = null;
            _insurances = _medicalConditions = _dispensingOptions = _allergies = _intolerances = Enumerable.Empty<StringDataContract>();
            RaisePropertyChanged(string.Empty);
        }

        public void RefreshPatientPicture(PatientDataContract patient)
        {
            if (IsShown(patient))
            {
                _patient.Picture = patient.Picture;
                RaisePropertyChanged(() => PatientPicture);
            }
        }

        public void RefreshPatientPreAuthorizedRefills(PatientDataContract patient)
        {
            if (IsShown(patient))
            {
                _patient.PatientPreAuthorizedRefills = patient.PatientPreAuthorizedRefills;
                RaisePropertyChanged(() => PatientPreAuthorizedRefills);
            }
        }

        #endregion

        #region Methods

        private void OnShowSimilarPatientSelection(ShowSimilarPatientSelectionEvent e)
        {
            SimilarPatient.SetSimilarPatientData(e.SimilarPatients?.Results?.ToArray() ?? new PatientDataContract[0], e.ResponseCallback);
            IsSimilarPatientOpen = true;
        }

        private bool IsShown(PatientDataContract patient)
        {
            return patient != null && _patient != null && patient.UniqueId == _patient.UniqueId;
        }

        private static string Join(IEnumerable<StringDataContract> texts)
        {
            return string.Join(", ", texts.Where(t => t != null).Select(t => t.GetCurrentString(CultureInfo.CurrentUICulture)));
        }

        #endregion
    }
}
