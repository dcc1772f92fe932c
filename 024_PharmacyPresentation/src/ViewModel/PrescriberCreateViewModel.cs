/*
 * Drives a form that creates a health professional record, bound to a
 * DisValidateInformationDataContract whose HealthProfessional object backs nearly every property.
 * PromptForCreation resets the fields and stores the save and cancel callbacks. It then installs
 * the prefill or a fresh record, applies defaults, loads professional types and checks the licence
 * length before announcing that every property changed. Setters write through to the bound record
 * and re-query the save command, whose CanExecute needs a first name, a last name and a selected
 * type. Saving creates the professional through the controller at most once per prompt, then adds
 * a DIS licence if one was entered, hides the form and runs the save callback. Failures become
 * ErrorMessage and ErrorSeverity.
 */
using EO.WebBrowser.DOM;
using Infrastructure.Common.Converter;
using Infrastructure.Common.Enums;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.WPF;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.DIS;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Converter;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModelService.Converter;
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.Windows;
using System.Windows.Controls;

namespace Pharmacy.Presentation.ViewModel
{
    [TypeConverter(typeof(ViewModelConverter<PrescriberCreateViewModel, IPrescriberCreateViewModel>))]
    public class PrescriberCreateViewModel : ContainerViewModel<DisValidateInformationDataContract>, IPrescriberCreateViewModel
    {
        /// <summary>
        /// Lazy so the controller factory runs only on first use of Controller and is cached
        /// afterwards; constructing the view model never builds a controller.
        /// </summary>
        private readonly Lazy<IPrescriberSearchController> _controller;
        private System.Action _saveCallback;
        private System.Action _cancelCallback;
        /// <summary>
        /// Set once the professional is created and reset only by PromptForCreation. If the licence
        /// call then throws, pressing save again skips creation and retries only the licence, so no
        /// duplicate professional is made.
        /// </summary>
        private bool _healthProfessionalCreated;

        private readonly DelegateCommand _cancelCommand;
        private readonly DelegateCommand _saveCommand;

        private string _errorMessage;
        private Infrastructure.Common.Enums.MessageType _errorSeverity;
        private ObservableConcurrentCollection<ProfessionalTypeDataContract> _professionalTypeItems;
        private ObservableConcurrentCollection<EnumViewModel<PersonGender>> _genderList;
        private ObservableConcurrentCollection<EnumViewModel<EnumLanguage>> _personLanguageList;
        private ObservableConcurrentCollection<EnumViewModel<EnumCanadaProvince>> _provinceList;
        protected IPrescriberSearchController Controller
        {
            get { return _controller.Value; }
        }

        public PrescriberCreateViewModel(Func<IPrescriberSearchController> controllerFactory) : base(typeof(PrescriberCreateViewModel).Name)
        {
            _controller = new Lazy<IPrescriberSearchController>(controllerFactory);

            _cancelCommand = new DelegateCommand(DoShowHealthProfessionalCreationCancelCommand);
            // The save command's availability comes from CanSaveExecute, which is why the name,
            // licence and type setters call RaiseCanExecuteChanged.
            _saveCommand = new DelegateCommand(DoHealthProfessionalCreationSaveCommand, CanSaveExecute);
        }

        public void PromptForCreation(DisValidateInformationDataContract prefill, System.Action saveCallback, System.Action cancelCallback)
        {
            // ClearFields writes through the binding in place at this moment, so it resets the
            // previously shown record, not the prefill assigned below; a prefill keeps all of its
            // values except Province and Language, which FillDefaultValues overwrites.
            ClearFields();
            _healthProfessionalCreated = false;
            _saveCallback = saveCallback;
            _cancelCallback = cancelCallback;

            if (prefill != null)
            {
                CurrentBinding = prefill;
            }
            else
            {
                // Without a prefill, an empty ProfessionalType object is created so later lookups
                // on the type see a non-null object, and Province starts as the application's
                // active province.
                CurrentBinding = new DisValidateInformationDataContract()
                {
                    HealthProfessional = new HealthProfessionalDataContract()
                    {
                        ProfessionalType = new ProfessionalTypeDataContract(),
                        Active = true,
                        Province = ViewModelFactory.ApplicationContext.ActiveProvince
                    }
                };
            }

            // ShowCreation is a plain auto-property, so this assignment alone notifies nothing;
            // the catch-all notification at the end of the method covers it.
            ShowCreation = true;
            FillDefaultValues();
            // Must run after CurrentBinding is set, because it maps the bound record's standard
            // professional type onto an entry of the freshly loaded list.
            LoadProfessionalTypes();
            ValidateHealthProfessionalLicence();

            // An empty property name tells WPF bindings that every property changed, refreshing
            // all fields of the new record in one notification.
            RaisePropertyChanged(string.Empty);
        }

        public bool ShowCreation { get; set; }

        public DelegateCommand HealthProfessionalCreationSaveCommand
        {
            get { return _saveCommand; }
        }

        public DelegateCommand HealthProfessionalCreationCancelCommand
        {
            get { return _cancelCommand; }
        }

        /// <summary>
        /// For example, first name "Ann", last name "Lee" and no type selected (Guid.Empty) gives
        /// false; selecting any type makes it true. Other fields play no part.
        /// </summary>
        private bool CanSaveExecute()
        {
            return !string.IsNullOrEmpty(HealthProfessionalFirstName) &&
                   !string.IsNullOrEmpty(HealthProfessionalLastName) &&
                   (SelectedProfessionalType != Guid.Empty);
        }

        /// <summary>
        /// Each assignment goes through the public setter, so change notifications fire. Setting
        /// SelectedProfessionalType to Guid.Empty leaves the stored type untouched.
        /// </summary>
        private void ClearFields()
        {
            HealthProfessionalFirstName = string.Empty;
            HealthProfessionalLastName = string.Empty;
            HealthProfessionalLicence = string.Empty;
            SelectedProfessionalType = Guid.Empty;
            ClaimLicence = string.Empty;
            Email = string.Empty;
            Fax = string.Empty;
            Gender = PersonGender.Male;
            Province = ViewModelFactory.ApplicationContext.ActiveProvince;
            HealthProfessionalAddress = string.Empty;
            HealthProfessionalCity = string.Empty;
            HealthProfessionalInitial = string.Empty;
            Phone = string.Empty;
            PostalCode = string.Empty;
            AdditionalInfo = string.Empty;
            ErrorMessage = string.Empty;
        }

        /// <summary>
        /// Language follows the province's default language, so any language in a prefill is
        /// replaced by the province default.
        /// </summary>
        private void FillDefaultValues()
        {
            Province = ViewModelFactory.ApplicationContext.ActiveProvince;
            Language = Province.GetDefaultLanguage();
        }


        private void DoHealthProfessionalCreationSaveCommand()
        {
            try
            {
                ErrorMessage = string.Empty;

                // Forced to true on every save, whatever the bound record held.
                CurrentBinding.HealthProfessional.Active = true;

                if (!_healthProfessionalCreated)
                {
                    var newHealthProfessional = Controller.CreateHealthProfessional(CurrentBinding.HealthProfessional);
                    CurrentBinding.HealthProfessional.UniqueId = newHealthProfessional.UniqueId;
                    _healthProfessionalCreated = true;
                }
                var healthProfessionalId = CurrentBinding.HealthProfessional.UniqueId;
                // A DIS licence record is created only when the DIS licence text is non-empty. It
                // is tied to the UniqueId just returned by the controller, or to the one kept from
                // an earlier attempt.
                if (CurrentBinding.HealthProfessionalDisLicense != null && !string.IsNullOrEmpty(CurrentBinding.HealthProfessionalDisLicense))
                {
                    var newHealthProfessionalLicense = new HealthProfessionalLicenseDataContract()
                    {
                        LicenseType = LicenseType.DIS,
                        HealthProfessionalUniqueId = healthProfessionalId,
                        License = CurrentBinding.HealthProfessionalDisLicense
                    };

                    Controller.CreateHealthProfessionalLicense(newHealthProfessionalLicense);
                }

                ShowCreation = false;
                // Raised by hand because ShowCreation has no notifying setter.
                RaisePropertyChanged(() => ShowCreation);

                if (_saveCallback != null)
                {
                    _saveCallback();
                }

                // Cleared after the call so the callback runs at most once per prompt; a later
                // save without a new PromptForCreation hides the form without calling back.
                _saveCallback = null;
            }
            catch (Exception ex)
            {
                // On any exception the form stays shown and the callback is kept, so the user can
                // correct the input and save again.
                string errorMessage;
                MessageType messageType;
                ExceptionHelper.ConvertException(ex, out errorMessage, out messageType);
                ErrorMessage = errorMessage;
                ErrorSeverity = messageType;
            }
        }

        /// <summary>
        /// Cancel needs no confirmation and touches neither the controller nor the bound record;
        /// entered values stay in the binding until the next PromptForCreation clears them.
        /// </summary>
        private void DoShowHealthProfessionalCreationCancelCommand()
        {
            ShowCreation = false;
            RaisePropertyChanged(() => ShowCreation);

            if (_cancelCallback != null)
            {
                _cancelCallback();
            }

            _cancelCallback = null;
        }

        public string ErrorMessage
        {
            get { return _errorMessage; }
            set
            {
                // Skipping equal values avoids redundant change notifications, since validation
                // sets the message often.
                if (_errorMessage == value)
                    return;

                _errorMessage = value;
                RaisePropertyChanged(() => ErrorMessage);
            }
        }

        public MessageType ErrorSeverity
        {
            get { return _errorSeverity; }
            set
            {
                if (_errorSeverity == value)
                    return;

                _errorSeverity = value;
                RaisePropertyChanged(() => ErrorSeverity);
            }
        }

        private HealthProfessionalDataContract HealthProfessionalBinding
        {
            // When HealthProfessional is null, a new throwaway object is returned on each access.
            // Reads then give default values, and writes are not kept.
            get { return CurrentBinding.HealthProfessional ?? new HealthProfessionalDataContract(); }
        }



        [DataContractAssociation(typeof(HealthProfessionalDataContract), nameof(HealthProfessionalDataContract.FirstName))]
        public virtual string HealthProfessionalFirstName
        {
            get { return HealthProfessionalBinding.FirstName; }
            [NotifyWhenDirty]
            set
            {
                HealthProfessionalBinding.FirstName = value;
                RaisePropertyChanged(() => HealthProfessionalFirstName);
                HealthProfessionalCreationSaveCommand.RaiseCanExecuteChanged();
            }
        }

        [DataContractAssociation(typeof(HealthProfessionalDataContract), nameof(HealthProfessionalDataContract.LastName))]
        public virtual string HealthProfessionalLastName
        {
            get { return HealthProfessionalBinding.LastName; }
            [NotifyWhenDirty]
            set
            {
                HealthProfessionalBinding.LastName = value;
                RaisePropertyChanged(() => HealthProfessionalLastName);
                HealthProfessionalCreationSaveCommand.RaiseCanExecuteChanged();
            }
        }

        public bool IsEnableProfessionalLicense
        {
            get
            {
                return this.SelectedProfessionalType != Guid.Empty;
            }
        }
        public virtual string HealthProfessionalLicence
        {
            get { return HealthProfessionalBinding.ProfessionalLicense; }
            [NotifyWhenDirty]
            set
            {
                HealthProfessionalBinding.ProfessionalLicense = value;
                ValidateHealthProfessionalLicence();
                RaisePropertyChanged(() => HealthProfessionalLicence);
                HealthProfessionalCreationSaveCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Looks up the license mask for the active province whose standard type matches the bound
        /// type. For example, with a mask MaxLength of 5, a licence "123456" (length 6) sets the
        /// alert, while "12345" passes. With no matching mask or no licence, nothing is checked.
        /// </summary>
        private void ValidateHealthProfessionalLicence()
        {
            var healthProfessionalLicence = HealthProfessionalBinding.ProfessionalType != null?
                Infrastructure.DataContract.Common.HardcodedCollections.GetLicenseMasks(ViewModelFactory.ApplicationContext.ActiveProvince)
                .ToList()
                .FirstOrDefault(l => l.StandardProfessionalType == HealthProfessionalBinding.ProfessionalType.StandardProfessionalType): null;

            if (healthProfessionalLicence != null && HealthProfessionalBinding.ProfessionalLicense != null
                && HealthProfessionalBinding.ProfessionalLicense.Length > healthProfessionalLicence.MaxLength)
            {
                ErrorMessage = Pharmacy.Presentation.ViewModel.Resources.PrescriberSearchViewModel.InvalidProfessionalLicenseLengthError;
                ErrorSeverity = MessageType.Alert;
            }
            else
            {
                // This clears any message, including one left by a failed save, whenever the
                // licence is valid. ErrorSeverity keeps its last value.
                ErrorMessage = string.Empty;
            }
            HealthProfessionalCreationSaveCommand.RaiseCanExecuteChanged();
        }
        public bool IsEnableClaimLicense
        {
            get
            {
                // Constant false, so the claim licence field reports itself disabled in every
                // state.
                return false;
            }
        }
        public virtual string ClaimLicence
        {
            get { return HealthProfessionalBinding.ClaimLicense; }
            [NotifyWhenDirty]
            set
            {
                HealthProfessionalBinding.ClaimLicense = value;
                RaisePropertyChanged(() => ClaimLicence);
                HealthProfessionalCreationSaveCommand.RaiseCanExecuteChanged();
            }
        }

        [DataContractAssociation(typeof(HealthProfessionalDataContract), nameof(HealthProfessionalDataContract.Initials))]
        public virtual string HealthProfessionalInitial
        {
            get { return HealthProfessionalBinding.Initials; }
            [NotifyWhenDirty]
            set
            {
                HealthProfessionalBinding.Initials = value;
                RaisePropertyChanged(() => HealthProfessionalInitial);
                HealthProfessionalCreationSaveCommand.RaiseCanExecuteChanged();
            }
        }

        public virtual ObservableConcurrentCollection<ProfessionalTypeDataContract> ProfessionalTypeItems
        {
            get { return _professionalTypeItems; }
            [NotifyWhenDirty]
            set
            {
                _professionalTypeItems = value;
                RaisePropertyChanged(() => ProfessionalTypeItems);
            }
        }

        public virtual Guid SelectedProfessionalType
        {
            get
            {
                return HealthProfessionalBinding.ProfessionalType != null
                    ? HealthProfessionalBinding.ProfessionalType.UniqueId : Guid.Empty;
            }
            [NotifyWhenDirty]
            set
            {
                // Guid.Empty leaves the stored type unchanged but still raises the change and
                // save-state notifications. On an existing type object, UniqueId and the standard
                // type from the loaded list are replaced; its other fields keep their values.
                if (value != Guid.Empty)
                {
                    if (HealthProfessionalBinding.ProfessionalType == null)
                    {
                        CurrentBinding.HealthProfessional.ProfessionalType = new ProfessionalTypeDataContract()
                        {
                            UniqueId = value
                        };
                    }
                    else
                    {
                        CurrentBinding.HealthProfessional.ProfessionalType.UniqueId = value;
                        // Looks up the chosen id in the loaded list to copy its standard type,
                        // which the licence-length check and mask lookup compare against. If the
                        // id is not in the list, only UniqueId changes.
                        var selectedType = ProfessionalTypeItems != null
                            ? ProfessionalTypeItems.FirstOrDefault(item => item.UniqueId == value) : null;
                        if (selectedType != null)
                        {
                            CurrentBinding.HealthProfessional.ProfessionalType.StandardProfessionalType = selectedType.StandardProfessionalType;
                        }
                    }
                    // The input mask and licence-length rule both depend on the standard type, so
                    // they are refreshed only when a real type was chosen.
                    RaisePropertyChanged(() => ClaimLicenseInputMask);
                    ValidateHealthProfessionalLicence();
                }

                RaisePropertyChanged(() => SelectedProfessionalType);
                HealthProfessionalCreationSaveCommand.RaiseCanExecuteChanged();
            }
        }

        private void LoadProfessionalTypes()
        {
            // Sorted by current description for display. An empty result leaves the previously
            // loaded list in place rather than clearing it.
            var professionalTypes = Controller.ReadAllProfessionalTypes()
               .OrderBy(item => item.Description.Current)
               .ToList();

            if (professionalTypes.Any())
            {
                ProfessionalTypeItems = new ObservableConcurrentCollection<ProfessionalTypeDataContract>(professionalTypes);
            }

            // Records typed Other are not mapped. Otherwise the first loaded type with the same
            // standard type is selected, and through the SelectedProfessionalType setter this
            // rewrites the bound type's UniqueId and revalidates the licence.
            if (HealthProfessionalBinding.ProfessionalType != null
                && HealthProfessionalBinding.ProfessionalType.StandardProfessionalType != StandardProfessionalType.Other)
            {
                var professionalType = professionalTypes
                    .FirstOrDefault(l => l.StandardProfessionalType == HealthProfessionalBinding.ProfessionalType.StandardProfessionalType);
                if (professionalType != null)
                {
                    SelectedProfessionalType = professionalType.UniqueId;
                }
            }
        }


        public ObservableConcurrentCollection<EnumViewModel<PersonGender>> GenderList
        {
            get
            {
                // Built on first read, sorted by display text, and cached for the view model's
                // lifetime. The language and province lists below keep the converter's order
                // instead.
                return _genderList ?? (_genderList = new ObservableConcurrentCollection<EnumViewModel<PersonGender>>(EnumViewModel<PersonGender>.GetItems(new PersonGenderConverter())
                    .OrderBy(g => g.Text).ToList()));
            }
        }

        public virtual PersonGender Gender
        {
            get { return HealthProfessionalBinding.Gender; }
            [NotifyWhenDirty]
            set
            {
                // HealthProfessionalBinding is never null, so only the equality test matters. The
                // notification is raised even when the value did not change.
                if (HealthProfessionalBinding != null && HealthProfessionalBinding.Gender != value)
                {
                    HealthProfessionalBinding.Gender = value;
                }
                RaisePropertyChanged(() => Gender);
            }
        }

        public ObservableConcurrentCollection<EnumViewModel<EnumLanguage>> PersonLanguageList
        {
            get
            {
                return _personLanguageList ??
                       (_personLanguageList = EnumViewModel<EnumLanguage>.GetItems(new LanguageConverter()));
            }
        }

        public virtual EnumLanguage Language
        {
            get { return HealthProfessionalBinding.Language; }
            [NotifyWhenDirty]
            set
            {
                HealthProfessionalBinding.Language = value;
                RaisePropertyChanged(() => Language);
            }
        }

        [DataContractAssociation(typeof(HealthProfessionalDataContract), nameof(HealthProfessionalDataContract.Address))]
        public virtual string HealthProfessionalAddress
        {
            get
            {
                return HealthProfessionalBinding.Address;
            }
            [NotifyWhenDirty]
            set
            {
                HealthProfessionalBinding.Address = value;
                RaisePropertyChanged(() => HealthProfessionalAddress);
                HealthProfessionalCreationSaveCommand.RaiseCanExecuteChanged();
            }
        }

        [DataContractAssociation(typeof(HealthProfessionalDataContract), nameof(HealthProfessionalDataContract.City))]
        public virtual string HealthProfessionalCity
        {
            get
            {
                return HealthProfessionalBinding.City;
            }
            [NotifyWhenDirty]
            set
            {
                HealthProfessionalBinding.City = value;
                RaisePropertyChanged(() => HealthProfessionalCity);
                HealthProfessionalCreationSaveCommand.RaiseCanExecuteChanged();
            }
        }

        public ObservableConcurrentCollection<EnumViewModel<EnumCanadaProvince>> ProvinceList
        {
            get
            {
                return _provinceList ??
                       (_provinceList = EnumViewModel<EnumCanadaProvince>.GetItems(new ProvinceConverter()));
            }
        }

        public virtual EnumCanadaProvince Province
        {
            get
            {
                // Reading this property fills a missing province with the active province, so a
                // get can modify the bound record.
                if (!HealthProfessionalBinding.Province.HasValue)
                {
                    HealthProfessionalBinding.Province = ViewModelFactory.ApplicationContext.ActiveProvince;
                }

                return HealthProfessionalBinding.Province.Value;
            }
            set
            {
                HealthProfessionalBinding.Province = value;
                RaisePropertyChanged(() => Province);
                // The claim licence mask is looked up by this province, so the mask binding must
                // refresh with it.
                RaisePropertyChanged(() => ClaimLicenseInputMask);
            }
        }

        public virtual string PostalCode
        {
            get
            {
                if (HealthProfessionalBinding == null)
                {
                    return string.Empty;
                }
                return HealthProfessionalBinding.PostalCode;

            }
            [NotifyWhenDirty]
            set
            {
                // An empty string is stored as null, so a cleared postal code is saved as absent
                // rather than blank.
                HealthProfessionalBinding.PostalCode = value == string.Empty ? null : value;
                RaisePropertyChanged(() => PostalCode);
            }
        }

        public virtual string Phone
        {
            get { return HealthProfessionalBinding.PhoneNumber; }
            [NotifyWhenDirty]
            set
            {
                HealthProfessionalBinding.PhoneNumber = value;
                RaisePropertyChanged(() => Phone);
            }
        }

        public virtual string Fax
        {
            get { return HealthProfessionalBinding.FaxNumber; }
            [NotifyWhenDirty]
            set
            {
                HealthProfessionalBinding.FaxNumber = value;
                RaisePropertyChanged(() => Fax);
            }
        }

        public virtual string Email
        {
            get { return HealthProfessionalBinding.EmailAddress; }
            [NotifyWhenDirty]
            set
            {
                HealthProfessionalBinding.EmailAddress = value;
                RaisePropertyChanged(() => Email);
            }
        }

        public string ClaimLicenseInputMask
        {
            get
            {
                var licenseMask = GetLicenseMask();

                if (licenseMask == null || string.IsNullOrEmpty(licenseMask.ClaimLicenseMask))
                {                    
                    // Fallback mask used when no type is selected or the matching mask has no
                    // claim licence mask.
                    return "AAAAAAAAAA";
                }
                return licenseMask.ClaimLicenseMask;
            }
        }

        /// <summary>
        /// Requires the selected id to exist in ProfessionalTypeItems, since First throws
        /// otherwise. Masks are fetched for the active province but filtered by this form's
        /// Province and the type's standard professional type, so a province with no entry yields
        /// null.
        /// </summary>
        private LicenseMaskDataContract GetLicenseMask()
        {
            if (SelectedProfessionalType != Guid.Empty)
            {
                ProfessionalTypeDataContract profTypeDc = ProfessionalTypeItems.First(item => item.UniqueId == SelectedProfessionalType);

                var licenseMasks = HardcodedCollections.GetLicenseMasks(ViewModelFactory.ApplicationContext.ActiveProvince);
                LicenseMaskDataContract licenseMask = licenseMasks
                    .FirstOrDefault(item => item.ProvinceHealthProfessional == Province &&
                                             item.StandardProfessionalType == profTypeDc.StandardProfessionalType);
                
                return licenseMask;
            }
            return null;
        }

        public virtual string AdditionalInfo
        {
            get
            {
                if (HealthProfessionalBinding.HealthProfessionalPersonalized == null)
                {
                    return string.Empty;
                }
                return HealthProfessionalBinding.HealthProfessionalPersonalized.AdditionalInfo;
            }
            [NotifyWhenDirty]
            set
            {
                // The personalized sub-record is created on first write, so reading an untouched
                // record returns an empty string without allocating anything.
                if (HealthProfessionalBinding.HealthProfessionalPersonalized == null)
                {
                    HealthProfessionalBinding.HealthProfessionalPersonalized = new HealthProfessionalPersonalizedDataContract()
                    {
                        AdditionalInfo = value
                    };
                }
                else
                {
                    HealthProfessionalBinding.HealthProfessionalPersonalized.AdditionalInfo = value;
                }

                RaisePropertyChanged(() => AdditionalInfo);
            }
        }
    }
}
