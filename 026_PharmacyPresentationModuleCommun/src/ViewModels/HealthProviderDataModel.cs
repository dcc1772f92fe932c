/*
 * Turns a HealthProviderDataContract binding into display strings and flags for one health
 * provider, reading every value through GetValue. Address, city line and phone/fax come from the
 * establishment when its UniqueId is not empty, and otherwise from the health professional.
 * Professional-type descriptions come from a list loaded once through the messaging controller and
 * cached in a static field that every instance shares. Setting IsFavorite asks the controller to
 * add or remove the favorite and reports the response's exception to MessagingErrorViewModel. The
 * binding is updated and a notification raised only when that exception is null.
 */
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Formatter;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Interface;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.TorsaTro;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Module.Communications.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Communications.Interface;
using System;
using System.ComponentModel.Composition;
using System.Linq;
using ModuleResources = Pharmacy.Presentation.Module.Communications.ViewModels.Resources.HealthProviderDataModel;

namespace Pharmacy.Presentation.Module.Communications.ViewModels
{
    [Export]
    public sealed class HealthProviderDataModel : ContainerViewModel<HealthProviderDataContract>, IHealthProviderDataModel
    {
        /// <summary>
        /// A factory rather than an instance: every _messagingController() call in this class asks
        /// the factory for a controller.
        /// </summary>
        private readonly Func<IMessagingController> _messagingController;
        /// <summary>
        /// Static cache shared across instances. The first Type read by any instance fills it, and
        /// no shown code refreshes it.
        /// </summary>
        private static ProfessionalTypeDataContract[] _professionalTypeList = null;
        private bool _isLookingForFaxContact;

        public HealthProviderDataModel(Func<IMessagingController> messagingController)
            : base(typeof(HealthProviderDataModel).Name)
        {
            _messagingController = messagingController;
            ChangeFavoriteStatusCommand = new DelegateCommand(ChangeFavoriteStatusCommandExecute);
        }

        public DelegateCommand ChangeFavoriteStatusCommand { get; set; }

        public bool IsLookingForFaxContact
        {
            get { return _isLookingForFaxContact; }
            set
            {
                if (IsLookingForFaxContact == value)
                    return;

                _isLookingForFaxContact = value;
                RaisePropertyChanged(() => IsLookingForFaxContact);
            }
        }

        /// <summary>
        /// True only while looking for a fax contact, with fax enabled and a non-blank fax number.
        /// The value is computed on each read, and this class raises no notification for it.
        /// </summary>
        public bool CanSelectContact
        {
            get
            {
                if (!IsLookingForFaxContact)
                    return false;

                return FaxActive && !string.IsNullOrWhiteSpace(FaxNumber);
            }
        }

        public IMessagingErrorViewModel MessagingErrorViewModel { get; set; }

        public string FullName
        {
            get
            {
                return GetValue(() => this.Binding.HealthProfessional.FullNameWithLicense());
            }
        }

        public string Gender
        {
            get { return this.GetValue(() => this.Binding.HealthProfessional.Gender.GetLocalizedText()); }
        }

        public string Language
        {
            get { return this.GetValue(() => this.Binding.HealthProfessional.Language.GetLocalizedText()); }
        }

        public string Type
        {
            get
            {
                // Note that this value is not translatable since it is represented in English in our systems and
                // we simply look up its translation if possible.
                return this.GetValue(() =>
                {
                    // Lazily loads the type list on first use; later reads reuse it.
                    if (_professionalTypeList == null)
                    {
                        _professionalTypeList = _messagingController().ReadAllProfessionalTypes();
                    }

                    // Matches on StandardProfessionalType. When no entry matches, the enum value's
                    // ToString is used in place of a localized description.
                    ProfessionalTypeDataContract professionalType = _professionalTypeList.FirstOrDefault(i => i.StandardProfessionalType == this.Binding.HealthProfessional.ProfessionalType.StandardProfessionalType);
                    string professionalTypeDescription = (professionalType != null) ? professionalType.Description.Current : this.Binding.HealthProfessional.ProfessionalType.StandardProfessionalType.ToString();

                    // Specialties are sorted by localized text and each is appended on its own
                    // line, indented two spaces. For example, "Physician" with Pediatrics and
                    // Cardiology becomes "Physician", then "  Cardiology", then "  Pediatrics".
                    if (this.Binding.Specialties != null && this.Binding.Specialties.Any())
                    {
                        professionalTypeDescription = this.Binding.Specialties.OrderBy(i => i.GetLocalizedText()).Aggregate(professionalTypeDescription, (current, specialty) => (current + Environment.NewLine + "  " + specialty.GetLocalizedText()));
                    }

                    return professionalTypeDescription;
                });
            }
        }

        public string FacilityName
        {
            get { return this.GetValue(() => this.Binding.Establishment.Name); }
        }

        /// <summary>
        /// The establishment is treated as present whenever its UniqueId is not Guid.Empty.
        /// </summary>
        private bool IsEstablishment()
        {
            return this.GetValue(() => this.Binding.Establishment.UniqueId != Guid.Empty);
        }

        public string FacilityAddress
        {
            get { return this.GetValue(() => this.IsEstablishment() ? this.Binding.Establishment.Address : this.Binding.HealthProfessional.Address); }
        }

        public string FacilityCityProvincePostalCode
        {
            get
            {
                return this.GetValue(() =>
                {
                    if (this.IsEstablishment())
                    {
                        // Returns null when both city and postal code are blank, so the line does
                        // not show a province on its own.
                        if (string.IsNullOrWhiteSpace(this.Binding.Establishment.City)
                            && string.IsNullOrWhiteSpace(this.Binding.Establishment.PostalCode))
                            return null;

                        string city = this.Binding.Establishment.City;
                        if (!string.IsNullOrWhiteSpace(city))
                        {
                            // A comma is added only after a non-blank city. "Laval" gives "Laval,
                            // " followed by the province description and the postal code, each
                            // separated by a space. With a blank city, the string starts with a
                            // space.
                            city += ",";
                        }

                        return string.Format("{0} {1} {2}", city, this.Binding.Establishment.Province.GetEnumDescription(true), this.Binding.Establishment.PostalCode);
                    }

                    if (string.IsNullOrWhiteSpace(this.Binding.HealthProfessional.City)
                        && string.IsNullOrWhiteSpace(this.Binding.HealthProfessional.PostalCode))
                        return null;

                    string professionalCity = this.Binding.HealthProfessional.City;
                    if (!string.IsNullOrWhiteSpace(professionalCity))
                    {
                        professionalCity += ",";
                    }

                    return string.Format("{0} {1} {2}", professionalCity, this.Binding.HealthProfessional.Province.GetEnumDescription(true), this.Binding.HealthProfessional.PostalCode);
                });
            }
        }

        public string FacilityPhoneFaxNumber
        {
            get
            {
                return this.GetValue(() =>
                {
                    if (this.IsEstablishment())
                    {
                        // Both labels are shown when either number is non-blank, and the blank one
                        // is still passed to the formatter.
                        if (!string.IsNullOrWhiteSpace(this.Binding.Establishment.PhoneNumber)
                            || !string.IsNullOrWhiteSpace(this.Binding.Establishment.FaxNumber))
                        {
                            return String.Format("{0}: {1}     {2}: {3}",
                                ModuleResources.Phone, PhoneNumberFormatter.GetFormattedPhoneNumber(this.Binding.Establishment.PhoneNumber, true),
                                ModuleResources.Fax, PhoneNumberFormatter.GetFormattedPhoneNumber(this.Binding.Establishment.FaxNumber, true));
                        }
                        return null;
                    }

                    if (!string.IsNullOrWhiteSpace(this.Binding.HealthProfessional.PhoneNumber)
                        || !string.IsNullOrWhiteSpace(this.Binding.HealthProfessional.FaxNumber))
                    {
                        return String.Format("{0}: {1}     {2}: {3}",
                            ModuleResources.Phone, PhoneNumberFormatter.GetFormattedPhoneNumber(this.Binding.HealthProfessional.PhoneNumber, true),
                            ModuleResources.Fax, PhoneNumberFormatter.GetFormattedPhoneNumber(this.Binding.HealthProfessional.FaxNumber, true));
                    }
                    return null;
                });
            }
        }

        public bool IsFavorite
        {
            get
            {
                return this.GetValue(() => this.Binding.IsFavorite);
            }
            set
            {
                // The new value picks add or remove, each keyed by GabOid and the professional's
                // UniqueId. There is no equality check, so setting the current value still calls
                // the controller.
                TorsaTroResponseBase response = value ? this._messagingController().AddToFavorites(this.GetValue(() => this.Binding.GabOid), this.GetValue(() => this.Binding.HealthProfessional.UniqueId)) : this._messagingController().RemoveFromFavorites(this.GetValue(() => this.Binding.GabOid), this.GetValue(() => this.Binding.HealthProfessional.UniqueId));
                // MessagingErrorViewModel is not assigned in this class and must be set before
                // this setter runs. The response's exception is passed to it whether or not it is
                // null.
                this.MessagingErrorViewModel.RefreshResponse(response.Exception);

                if (response.Exception == null)
                {
                    // The binding changes only when the call returned no exception, so a failed
                    // call leaves IsFavorite as it was.
                    this.GetValue(() => this.Binding.IsFavorite = value);
                    this.RaisePropertyChanged(() => this.IsFavorite);
                }
            }
        }

        private void ChangeFavoriteStatusCommandExecute()
        {
            // Goes through the IsFavorite setter, so toggling also calls the controller and does
            // the error handling.
            IsFavorite = !IsFavorite;
        }

        public bool ERarActive
        {
            get
            {
                return this.GetValue(() => this.Binding.ErarEnabled);
            }
        }

        public bool FaxActive
        {
            get
            {
                return this.GetValue(() => this.Binding.FaxEnabled);
            }
        }

        public bool EReferalActive
        {
            get
            {
                return this.GetValue(() => this.Binding.EReferalEnabled);
            }
        }

        public string EmailAddress
        {
            get { return this.GetValue(() => this.Binding.HealthProfessional.EmailAddress); }
        }

        public string FaxNumber
        {
            get { return this.GetValue(() => this.Binding.HealthProfessional.FaxNumber); }
        }

        public string DisplayName
        {
            // Family name first with middle initial, then "@" and the establishment name.
            get { return this.GetValue(() => this.Binding.HealthProfessional.FullName(FullNameFormat.FamilyNameFirstNameMiddleInitial, true, false) + "@" + this.Binding.Establishment.Name); }
        }

        public string ProfessionalServices
        {
            get { return this.GetValue(() => this.Binding.HealthProfessional.HealthProfessionalConfiguration.ProfessionalServices); }
        }
    }
}
