using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Infrastructure.Common.Converter;
using Infrastructure.DataContract.Address;
using Infrastructure.DataContract.DIS;
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Patient.Enum;
using Pharmacy.DataContract.TorsaTro.Enum;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Converter;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.Interface;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    /// <summary>
    /// The demographic panel of the patient detail: identity, health number, contact info and the
    /// addresses of the patient. It also shows a DIS or linked pharmacy patient read-only (through
    /// the search converters).
    /// </summary>
    public class PatientDetailDemographicViewModel : ContainerViewModel<PatientDataContract>, IPatientDetailDemographicViewModel, IPatientPhnNumberSelector, IPatientIdentityVerificationViewModel
    {
        #region Fields

        private readonly PatientContactInfoViewModel _contactInfo;
        private readonly Lazy<IPatientAddressViewModel> _addressHome;
        private readonly Lazy<IPatientAddressViewModel> _addressDelivery;
        private readonly Lazy<IPatientAddressViewModel> _addressBilling;
        private readonly Lazy<IPatientAddressViewModel> _addressOther;
        private readonly Lazy<IPatientAddressViewModel> _addressEhr;
        private bool _isHeaderVisible = true;
        private bool _isBirthDateRequired;
        private bool _isEmailRequired;
        private string _focusedFieldName;
        private DisProfileDataContract _disProfile;
        private readonly Lazy<PatientIdentityVerificationEditorViewModel> _patientIdentityVerificationEditor;
        private bool _patientIdentityVerificationEditorIsOpened;
        private ObservableConcurrentCollection<EnumViewModel<PersonGender>> _genders;
        private ObservableConcurrentCollection<EnumViewModel<EnumPersonTitle>> _titles;
        private ObservableConcurrentCollection<EnumViewModel<PersonType>> _personTypes;
        private ObservableConcurrentCollection<EnumViewModel<AnimalSpecies>> _animalSpeciesList;
        private ObservableConcurrentCollection<EnumViewModel<EnumLanguage>> _languages;
        private ObservableConcurrentCollection<EnumViewModel<SoftwareLanguage>> _secondaryLanguages;
        private ObservableConcurrentCollection<EnumViewModel<EnumCanadaProvince>> _provinces;
        private ObservableConcurrentCollection<EnumViewModel<TypeState>> _patientStatusList;

        #endregion

        #region Constructor

        public PatientDetailDemographicViewModel() : base(nameof(PatientDetailDemographicViewModel))
        {
            _contactInfo = new PatientContactInfoViewModel { PatientDetailDemographicViewModel = this };
            _contactInfo.ContactInfoChanged = () => HandleDirtyFlag(nameof(ContactInfo));
            _addressHome = GetViewModelFactory<IPatientAddressViewModel>(true);
            _addressDelivery = GetViewModelFactory<IPatientAddressViewModel>(true);
            _addressBilling = GetViewModelFactory<IPatientAddressViewModel>(true);
            _addressOther = GetViewModelFactory<IPatientAddressViewModel>(true);
            _addressEhr = GetViewModelFactory<IPatientAddressViewModel>(false);
            _patientIdentityVerificationEditor = new Lazy<PatientIdentityVerificationEditorViewModel>(() => new PatientIdentityVerificationEditorViewModel(this));
            PatientIdentityConfirmationCommand = new DelegateCommand(() => PatientIdentityVerificationEditorIsOpened = true);
            AddPictureCommand = new DelegateCommand(DoAssignPatientPicture);
        }

        #endregion

        #region Properties

        public IPatientDetailCompositeViewModel PatientComposite { get; set; }

        public IPatientContactInfoViewModel ContactInfo => _contactInfo;

        public IPatientAddressViewModel AddressHome => _addressHome.Value;

        public IPatientAddressViewModel AddressDelivery => _addressDelivery.Value;

        public IPatientAddressViewModel AddressBilling => _addressBilling.Value;

        public IPatientAddressViewModel AddressOther => _addressOther.Value;

        /// <summary>
        /// The home address that the DIS holds for the patient.
        /// </summary>
        public IPatientAddressViewModel AddressEhr => _addressEhr.Value;

        /// <summary>
        /// A patient not saved yet: every field is a tab stop.
        /// </summary>
        public bool IsNewOne => CurrentBinding == null || CurrentBinding.UniqueId == Guid.Empty;

        public bool IsHeaderVisible => _isHeaderVisible;

        /// <summary>
        /// The field that takes the focus ("[NoFocus]" for none); set by SetFocusOn.
        /// </summary>
        public string FocusedFieldName => _focusedFieldName;

        public bool IsBirthDateRequired => _isBirthDateRequired;

        public bool IsEmailRequired => _isEmailRequired;

        public FileInfoDataContract Picture => CurrentBinding?.Picture;

        public bool HasPicture => Picture != null;

        public string LastName
        {
            get => CurrentBinding.LastName;
            set
            {
                CurrentBinding.LastName = value;
                OnIdentityChanged(nameof(LastName));
            }
        }

        public string FirstName
        {
            get => CurrentBinding.FirstName;
            set
            {
                CurrentBinding.FirstName = value;
                OnIdentityChanged(nameof(FirstName));
            }
        }

        public string MiddleName
        {
            get => CurrentBinding.MiddleName;
            set
            {
                CurrentBinding.MiddleName = value;
                OnFieldChanged(nameof(MiddleName));
            }
        }

        public DateTime? BirthDate
        {
            get => CurrentBinding.BirthDate;
            set
            {
                CurrentBinding.BirthDate = value;
                OnIdentityChanged(nameof(BirthDate));
                PatientComposite?.BirthDateChanged(value);
            }
        }

        public PersonGender Gender
        {
            get => CurrentBinding.Gender;
            set
            {
                CurrentBinding.Gender = value;
                OnFieldChanged(nameof(Gender));
                PatientComposite?.GenderChanged(value);
            }
        }

        public PersonType PersonType
        {
            get => CurrentBinding.Type;
            set
            {
                CurrentBinding.Type = value;
                OnFieldChanged(nameof(PersonType));
                PatientComposite?.PersonTypeChanged(value);
            }
        }

        public EnumPersonTitle Title
        {
            get => CurrentBinding.Title;
            set
            {
                CurrentBinding.Title = value;
                OnFieldChanged(nameof(Title));
            }
        }

        public string MaidenName
        {
            get => CurrentBinding.MaidenName;
            set
            {
                CurrentBinding.MaidenName = value;
                OnFieldChanged(nameof(MaidenName));
            }
        }

        public string Suffix
        {
            get => CurrentBinding.Suffix;
            set
            {
                CurrentBinding.Suffix = value;
                OnFieldChanged(nameof(Suffix));
            }
        }

        public string AlterFirstName
        {
            get => CurrentBinding.AlterFirstName;
            set
            {
                CurrentBinding.AlterFirstName = value;
                OnFieldChanged(nameof(AlterFirstName));
            }
        }

        public string AlterLastName
        {
            get => CurrentBinding.AlterLastName;
            set
            {
                CurrentBinding.AlterLastName = value;
                OnFieldChanged(nameof(AlterLastName));
            }
        }

        public AnimalSpecies AnimalSpecies
        {
            get => CurrentBinding.AnimalSpecies;
            set
            {
                CurrentBinding.AnimalSpecies = value;
                OnFieldChanged(nameof(AnimalSpecies));
            }
        }

        public string AnimalBreed
        {
            get => CurrentBinding.AnimalBreed;
            set
            {
                CurrentBinding.AnimalBreed = value;
                OnFieldChanged(nameof(AnimalBreed));
            }
        }

        public EnumLanguage Language
        {
            get => CurrentBinding.Language;
            set
            {
                CurrentBinding.Language = value;
                OnFieldChanged(nameof(Language));
            }
        }

        public SoftwareLanguage SecondaryLanguage
        {
            get => CurrentBinding.SecondaryLanguage;
            set
            {
                CurrentBinding.SecondaryLanguage = value;
                OnFieldChanged(nameof(SecondaryLanguage));
            }
        }

        public string PatientSupportProgramNumber
        {
            get => CurrentBinding.PatientSupportProgramNumber;
            set
            {
                CurrentBinding.PatientSupportProgramNumber = value;
                OnFieldChanged(nameof(PatientSupportProgramNumber));
            }
        }

        /// <summary>
        /// The first health number of the patient.
        /// </summary>
        public string Phn
        {
            get => CurrentBinding.PhnCollection?.FirstOrDefault()?.Phn;
            set
            {
                FirstPhn().Phn = value;
                OnIdentityChanged(nameof(Phn));
            }
        }

        /// <summary>
        /// The province of the first health number (the active province for a new one).
        /// </summary>
        public EnumCanadaProvince PhnProvince
        {
            get => CurrentBinding.PhnCollection?.FirstOrDefault()?.Province ?? ViewModelFactory.ApplicationContext.ActiveProvince;
            set
            {
                FirstPhn().Province = value;
                OnFieldChanged(nameof(PhnProvince));
            }
        }

        /// <summary>
        /// The health number is selected from its first digit, after the letters made from the
        /// patient's names, so that the digits are typed over.
        /// </summary>
        public int SelectionStart => (Phn ?? string.Empty).TakeWhile(char.IsLetter).Count();

        public int SelectionLength => (Phn ?? string.Empty).Length - SelectionStart;

        /// <summary>
        /// The patient's status (Status.State): checked while active; unchecking makes the patient
        /// inactive.
        /// </summary>
        public bool IsActive
        {
            get => CurrentBinding.Status == null || CurrentBinding.Status.State == TypeState.Active;
            set => PatientStatus = value ? TypeState.Active : TypeState.Inactive;
        }

        public TypeState PatientStatus
        {
            get => CurrentBinding.Status?.State ?? TypeState.Active;
            set
            {
                CurrentBinding.Status = CurrentBinding.Status ?? new Pharmacy.DataContract.Common.Status { Date = DateTime.Today };
                CurrentBinding.Status.State = value;
                OnFieldChanged(nameof(PatientStatus));
                RaisePropertyChanged(() => IsActive);
                // A status made here starts today: the date picker shows it.
                RaisePropertyChanged(() => PatientStatusDate);
            }
        }

        /// <summary>
        /// The date from which the patient's status holds (Status.Date).
        /// </summary>
        public DateTime? PatientStatusDate
        {
            get => CurrentBinding.Status?.Date;
            set
            {
                if (!value.HasValue)
                    return;
                CurrentBinding.Status = CurrentBinding.Status ?? new Pharmacy.DataContract.Common.Status();
                CurrentBinding.Status.Date = value.Value;
                OnFieldChanged(nameof(PatientStatusDate));
            }
        }

        /// <summary>
        /// The statuses of a patient who is not active.
        /// </summary>
        public ObservableConcurrentCollection<EnumViewModel<TypeState>> PatientStatusList => _patientStatusList ?? (_patientStatusList = EnumViewModel<TypeState>.GetItems(
            new[] { TypeState.Inactive, TypeState.Holiday, TypeState.Deceased, TypeState.Others }, new TypeStateConverter()));

        public ObservableConcurrentCollection<EnumViewModel<PersonGender>> Genders => _genders ?? (_genders = EnumViewModel<PersonGender>.GetItems(new PersonGenderConverter()));

        public ObservableConcurrentCollection<EnumViewModel<EnumPersonTitle>> Titles => _titles ?? (_titles = EnumViewModel<EnumPersonTitle>.GetItems(new PersonTitleConverter()));

        public ObservableConcurrentCollection<EnumViewModel<PersonType>> PersonTypes => _personTypes ?? (_personTypes = EnumViewModel<PersonType>.GetItems());

        public ObservableConcurrentCollection<EnumViewModel<AnimalSpecies>> AnimalSpeciesList => _animalSpeciesList ?? (_animalSpeciesList = EnumViewModel<AnimalSpecies>.GetItems());

        public ObservableConcurrentCollection<EnumViewModel<EnumLanguage>> Languages => _languages ?? (_languages = EnumViewModel<EnumLanguage>.GetItems());

        public ObservableConcurrentCollection<EnumViewModel<SoftwareLanguage>> SecondaryLanguages => _secondaryLanguages ?? (_secondaryLanguages = EnumViewModel<SoftwareLanguage>.GetItems());

        public ObservableConcurrentCollection<EnumViewModel<EnumCanadaProvince>> Provinces => _provinces ?? (_provinces = EnumViewModel<EnumCanadaProvince>.GetItems(new ProvinceConverter()));

        /// <summary>
        /// Takes the patient picture (DoAssignPatientPicture).
        /// </summary>
        public DelegateCommand AddPictureCommand { get; private set; }

        public override PatientDataContract Binding
        {
            get => CurrentBinding;
            set
            {
                OriginalBinding = value;
                CurrentBinding = value != null ? (PatientDataContract)value.Clone() : new PatientDataContract();
            }
        }

        #endregion

        #region IPatientIdentityVerificationViewModel

        /// <summary>
        /// The identity verification editor: its save writes the verification on the patient.
        /// </summary>
        public PatientIdentityVerificationEditorViewModel PatientIdentityVerificationEditor => _patientIdentityVerificationEditor.Value;

        public DelegateCommand PatientIdentityConfirmationCommand { get; private set; }

        public PatientIdentityVerificationStatus IdentityVerificationStatus
        {
            get => CurrentBinding.IdentityVerificationStatus;
            set
            {
                CurrentBinding.IdentityVerificationStatus = value;
                OnFieldChanged(nameof(IdentityVerificationStatus));
            }
        }

        public DateTime? IdentityVerificationDate
        {
            get => CurrentBinding.IdentityVerificationDate;
            set
            {
                CurrentBinding.IdentityVerificationDate = value;
                OnFieldChanged(nameof(IdentityVerificationDate));
            }
        }

        public Guid? IdentityVerificationUserUniqueId
        {
            get => CurrentBinding.IdentityVerificationUserUniqueId;
            set
            {
                CurrentBinding.IdentityVerificationUserUniqueId = value;
                OnFieldChanged(nameof(IdentityVerificationUserUniqueId));
            }
        }

        public string IdentityVerificationUserFullName
        {
            get => CurrentBinding.IdentityVerificationUserFullName;
            set
            {
                CurrentBinding.IdentityVerificationUserFullName = value;
                OnFieldChanged(nameof(IdentityVerificationUserFullName));
            }
        }

        public PatientIdentityVerificationMethod IdentityVerificationMethod
        {
            get => CurrentBinding.IdentityVerificationMethod;
            set
            {
                CurrentBinding.IdentityVerificationMethod = value;
                OnFieldChanged(nameof(IdentityVerificationMethod));
            }
        }

        public string IdentityVerificationComment
        {
            get => CurrentBinding.IdentityVerificationComment;
            set
            {
                CurrentBinding.IdentityVerificationComment = value;
                OnFieldChanged(nameof(IdentityVerificationComment));
            }
        }

        public bool PatientIdentityVerificationEditorIsOpened
        {
            get => _patientIdentityVerificationEditorIsOpened;
            set
            {
                _patientIdentityVerificationEditorIsOpened = value;
                RaisePropertyChanged(nameof(PatientIdentityVerificationEditorIsOpened));
            }
        }

        #endregion

        #region IPatientDetailDemographicViewModel

        /// <summary>
        /// Shows a patient without the header (the DIS and linked pharmacy search details).
        /// </summary>
        public void SetCurrentPatient(PatientDataContract patient)
        {
            SetCurrentPatient(patient, false);
        }

        public void SetCurrentPatient(PatientDataContract patient, bool headerVisibility)
        {
            Active = false;
            Loading = true;
            ClearDirtyFlags();

            Binding = patient;
            _isHeaderVisible = headerVisibility;
            _contactInfo.SetPatientContactInfoData(CurrentBinding.ContactInfoCollection?.ToArray());
            AddressHome.PatientDetailDemographicViewModel = this;
            AddressHome.SetPatientAddressData(CurrentBinding.AddressHome, AddressType.Home);
            AddressDelivery.SetPatientAddressData(CurrentBinding.AddressDelivery, AddressType.Delivery);
            AddressBilling.SetPatientAddressData(CurrentBinding.AddressBilling, AddressType.Billing);
            AddressOther.SetPatientAddressData(CurrentBinding.AddressOther, AddressType.Other);
            AddressEhr.SetPatientEhrAddressData(_disProfile, CurrentBinding);

            RaisePropertyChanged(string.Empty);
            Active = true;
            Loading = false;
        }

        public void SetFocusOn(string fieldName)
        {
            _focusedFieldName = fieldName;
            RaisePropertyChanged(() => FocusedFieldName);
        }

        /// <summary>
        /// The picture is taken by the scan popup, which gives it back through SetNewPatientImage.
        /// </summary>
        public void DoAssignPatientPicture()
        {
            PatientComposite?.ShowScannedImagesWindow();
        }

        public void SetPersonType(PersonType type)
        {
            if (CurrentBinding.Type == type)
            {
                return;
            }

            CurrentBinding.Type = type;
            RaisePropertyChanged(() => PersonType);
        }

        /// <summary>
        /// A mail enrollment needs the e-mail; every enrollment needs the birth date. The values
        /// given in the enrollment are taken when the patient has none.
        /// </summary>
        public void RefreshTorsaTroRequiredFields(TorsaTroEnrollmentType enrollmentType, DateTime? birthDate, string email)
        {
            _isBirthDateRequired = true;
            _isEmailRequired = enrollmentType == TorsaTroEnrollmentType.Email;

            if (!BirthDate.HasValue && birthDate.HasValue)
            {
                BirthDate = birthDate;
            }

            if (string.IsNullOrWhiteSpace(ContactInfo.Email) && !string.IsNullOrWhiteSpace(email))
            {
                ContactInfo.Email = email;
            }

            ContactInfo.RefreshRequiredField(_isEmailRequired);
            RaisePropertyChanged(() => IsBirthDateRequired);
            RaisePropertyChanged(() => IsEmailRequired);
        }

        /// <summary>
        /// Takes the DIS values the user chose in the synchronization.
        /// </summary>
        public void RefreshSynchronizeDisPatient(List<PatientCompare> patientDifferences)
        {
            if (patientDifferences == null)
            {
                return;
            }

            foreach (var field in patientDifferences.Where(f => f.Selection != CompareSelectionChoice.Local))
            {
                switch (field.CompareOptions)
                {
                    case CompareOptions.FirstName:
                        FirstName = field.SelectionString();
                        break;
                    case CompareOptions.LastName:
                        LastName = field.SelectionString();
                        break;
                    case CompareOptions.MiddleName:
                        MiddleName = field.SelectionString();
                        break;
                    case CompareOptions.AlterFirstName:
                        CurrentBinding.AlterFirstName = field.SelectionString();
                        OnFieldChanged(nameof(CurrentBinding.AlterFirstName));
                        break;
                    case CompareOptions.AlterLastName:
                        CurrentBinding.AlterLastName = field.SelectionString();
                        OnFieldChanged(nameof(CurrentBinding.AlterLastName));
                        break;
                    case CompareOptions.Gender:
                        Gender = field.SelectionEnum<PersonGender>();
                        break;
                    case CompareOptions.BirthDate:
                        BirthDate = field.SelectionNullable<DateTime>();
                        break;
                    case CompareOptions.Phn:
                        Phn = field.SelectionString();
                        break;
                    case CompareOptions.ContactHomePhone:
                        ContactInfo.SynchronizePhone(Pharmacy.DataContract.Common.TypePhoneContactInfo.Home, field.SelectionString());
                        break;
                    case CompareOptions.ContactWorkPhone:
                        ContactInfo.SynchronizePhone(Pharmacy.DataContract.Common.TypePhoneContactInfo.Work, field.SelectionString());
                        break;
                    case CompareOptions.ContactCellPhone:
                        ContactInfo.SynchronizePhone(Pharmacy.DataContract.Common.TypePhoneContactInfo.Cell, field.SelectionString());
                        break;
                    case CompareOptions.ContactPagerPhone:
                        ContactInfo.SynchronizePhone(Pharmacy.DataContract.Common.TypePhoneContactInfo.Pager, field.SelectionString());
                        break;
                    case CompareOptions.PhoneFax:
                        ContactInfo.SynchronizePhone(Pharmacy.DataContract.Common.TypePhoneContactInfo.Fax, field.SelectionString());
                        break;
                    case CompareOptions.ContactEmailAddress:
                        ContactInfo.Email = field.SelectionString();
                        break;
                }
            }

            AddressHome.RefreshPatientAddress(patientDifferences, null);
        }

        public void RefreshPatientHeader()
        {
            if (PatientComposite != null && !Loading)
            {
                PatientComposite.RefreshPatientHeader();
            }
        }

        /// <summary>
        /// The uploaded picture takes its stored id and thumbnail.
        /// </summary>
        public void OnPatientImageUpdated(Guid fileGuid, Stream thumbnailData)
        {
            if (CurrentBinding.Picture == null)
            {
                CurrentBinding.Picture = new FileInfoDataContract();
            }

            CurrentBinding.Picture.UniqueId = fileGuid;
            if (thumbnailData != null)
            {
                using (var memoryStream = new MemoryStream())
                {
                    if (thumbnailData.CanSeek)
                    {
                        thumbnailData.Position = 0;
                    }

                    thumbnailData.CopyTo(memoryStream);
                    CurrentBinding.Picture.Thumbnail = new FileDataContract { Data = memoryStream.ToArray() };
                }
            }

            RaisePropertyChanged(() => Picture);
            RaisePropertyChanged(() => HasPicture);
        }

        public void SetNewPatientImage(FileInfoDataContract file)
        {
            CurrentBinding.Picture = file;
            OnFieldChanged(nameof(Picture));
            RaisePropertyChanged(() => HasPicture);
            RefreshPatientHeader();
        }

        public void RemovePatientImage()
        {
            CurrentBinding.Picture = null;
            OnFieldChanged(nameof(Picture));
            RaisePropertyChanged(() => HasPicture);
        }

        public void UpdateContactBinding()
        {
            ContactInfo.UpdateContactBinding();
        }

        public void RefreshCommand()
        {
            ContactInfo.SetViewState(ViewState);
            RaisePropertyChanged(() => IsNewOne);
        }

        public void RefreshDisProfile(DisProfileDataContract disProfileDataContract)
        {
            if (disProfileDataContract != null && disProfileDataContract.UniqueId != CurrentBinding.UniqueId)
            {
                return;
            }

            _disProfile = disProfileDataContract;
            AddressEhr.SetPatientEhrAddressData(_disProfile, CurrentBinding);
            AddressHome.CompareHomeEhrAddresses(CurrentBinding);
        }

        /// <summary>
        /// Writes the demographic edits (identity, contact info, addresses) on the patient.
        /// </summary>
        public void AssignDataContext(ref PatientDataContract dataContract)
        {
            if (dataContract == null)
            {
                return;
            }

            dataContract.Title = CurrentBinding.Title;
            dataContract.LastName = CurrentBinding.LastName;
            dataContract.FirstName = CurrentBinding.FirstName;
            dataContract.MiddleName = CurrentBinding.MiddleName;
            dataContract.MaidenName = CurrentBinding.MaidenName;
            dataContract.Suffix = CurrentBinding.Suffix;
            dataContract.AlterFirstName = CurrentBinding.AlterFirstName;
            dataContract.AlterLastName = CurrentBinding.AlterLastName;
            dataContract.BirthDate = CurrentBinding.BirthDate;
            dataContract.Gender = CurrentBinding.Gender;
            dataContract.Type = CurrentBinding.Type;
            dataContract.Language = CurrentBinding.Language;
            dataContract.SecondaryLanguage = CurrentBinding.SecondaryLanguage;
            dataContract.AnimalSpecies = CurrentBinding.AnimalSpecies;
            dataContract.AnimalBreed = CurrentBinding.AnimalBreed;
            dataContract.PatientSupportProgramNumber = CurrentBinding.PatientSupportProgramNumber;
            dataContract.PhnCollection = CurrentBinding.PhnCollection;
            dataContract.Picture = CurrentBinding.Picture;
            dataContract.IdentityVerificationStatus = CurrentBinding.IdentityVerificationStatus;
            dataContract.IdentityVerificationDate = CurrentBinding.IdentityVerificationDate;
            dataContract.IdentityVerificationUserUniqueId = CurrentBinding.IdentityVerificationUserUniqueId;
            dataContract.IdentityVerificationUserFullName = CurrentBinding.IdentityVerificationUserFullName;
            dataContract.IdentityVerificationMethod = CurrentBinding.IdentityVerificationMethod;
            dataContract.IdentityVerificationComment = CurrentBinding.IdentityVerificationComment;
            dataContract.ContactInfoCollection = new BindingList<ContactInfoDataContract>(_contactInfo.GetPatientContactInfoData().ToList());

            AddressDataContract address = null;
            AssignDataContext(AddressHome, ref address);
            dataContract.AddressHome = address;
            address = null;
            AssignDataContext(AddressDelivery, ref address);
            dataContract.AddressDelivery = address;
            address = null;
            AssignDataContext(AddressBilling, ref address);
            dataContract.AddressBilling = address;
            address = null;
            AssignDataContext(AddressOther, ref address);
            dataContract.AddressOther = address;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// The first health number of the patient, added (in the active province) when it has none.
        /// </summary>
        private PhnDataContract FirstPhn()
        {
            var phn = CurrentBinding.PhnCollection?.FirstOrDefault();
            if (phn == null)
            {
                phn = new PhnDataContract { Province = ViewModelFactory.ApplicationContext.ActiveProvince };
                CurrentBinding.PhnCollection = new[] { phn }.Concat(CurrentBinding.PhnCollection ?? new PhnDataContract[0]).ToArray();
            }

            return phn;
        }

        private void OnFieldChanged(string propertyName)
        {
            HandleDirtyFlag(propertyName);
            RaisePropertyChanged(propertyName);
        }

        /// <summary>
        /// The names, birth date and health number are also the search fields of a new patient
        /// (similar patients) and are shown in the header.
        /// </summary>
        private void OnIdentityChanged(string propertyName)
        {
            OnFieldChanged(propertyName);
            if (Loading)
            {
                return;
            }

            if (IsNewOne)
            {
                PatientComposite?.SearchFieldChanged(new PatientSearchParametersDataContract
                {
                    Keywords = string.Join(" ", new[] { CurrentBinding.LastName, CurrentBinding.FirstName, Phn }.Where(k => !string.IsNullOrWhiteSpace(k)))
                });
            }

            RefreshPatientHeader();
        }

        #endregion
    }
}
