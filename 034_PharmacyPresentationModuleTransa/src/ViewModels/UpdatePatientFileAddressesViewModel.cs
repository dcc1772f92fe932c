using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.Address;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.TaskItem;
using Pharmacy.DataContract.Workflow;
using Pharmacy.Presentation.Module.Transaction.ViewModels.Interface;
using Pharmacy.Presentation.ViewModelService.Converter;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels
{
    /// <summary>
    /// Wizard step for the home, delivery and billing addresses (and the delivery and billing
    /// phones): the patient file's values beside the requested ones, each section applied when
    /// checked.
    /// </summary>
    [TypeConverter(typeof(ViewModelConverter<UpdatePatientFileAddressesViewModel, IUpdatePatientFileAddressesViewModel>))]
    public class UpdatePatientFileAddressesViewModel : UpdatePatientFileBaseViewModel, IUpdatePatientFileAddressesViewModel
    {
        #region Fields

        private bool _updatePatientHomeAddress;
        private bool _updatePatientDeliveryAddress;
        private bool _updatePatientDeliveryPhone;
        private bool _updatePatientBillingAddress;
        private bool _updatePatientBillingPhone;

        #endregion Fields

        #region Constructors

        public UpdatePatientFileAddressesViewModel()
            : base(typeof(UpdatePatientFileAddressesViewModel).Name)
        {
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// The last requested address flagged for a use is the one shown for it; a null or empty
        /// list leaves the previous load in place.
        /// </summary>
        public void LoadData(PatientDataContract patient, List<TaskItemPayloadAddressDataContract> addressList)
        {
            if (addressList == null || addressList.Count == 0)
            {
                return;
            }

            LocalPatientHomeAddress = patient.AddressHome;
            LocalPatientDeliveryAddress = patient.AddressDelivery;
            LocalPatientBillingAddress = patient.AddressBilling;
            LocalPatientDeliveryPhone = patient.DeliveryPhone();
            LocalPatientBillingPhone = patient.Phones().FirstOrDefault(p => p.Entry.TypePhone == TypePhoneContactInfo.Billing)?.Entry;

            var requestedHome = addressList.LastOrDefault(a => a.UseForPrimary);
            var requestedDelivery = addressList.LastOrDefault(a => a.UseForDelivery);
            var requestedBilling = addressList.LastOrDefault(a => a.UseForBilling);

            RequestedChangesPatientHomeAddress = ToAddress(requestedHome);
            RequestedChangesPatientDeliveryAddress = ToAddress(requestedDelivery);
            RequestedChangesPatientBillingAddress = ToAddress(requestedBilling);
            RequestedChangesPatientDeliveryPhone = requestedDelivery != null && requestedDelivery.PhoneSpecified ? PhoneNumberHelper.StripPhoneNumber(requestedDelivery.Phone) : null;
            RequestedChangesPatientDeliveryExtension = requestedDelivery != null && requestedDelivery.PhoneExtensionSpecified ? requestedDelivery.PhoneExtension : null;
            RequestedChangesPatientBillingPhone = requestedBilling != null && requestedBilling.PhoneSpecified ? PhoneNumberHelper.StripPhoneNumber(requestedBilling.Phone) : null;
            RequestedChangesPatientBillingExtension = requestedBilling != null && requestedBilling.PhoneExtensionSpecified ? requestedBilling.PhoneExtension : null;

            HasHomeAddressRequestedChanges = IsAddressDifferent(LocalPatientHomeAddress, RequestedChangesPatientHomeAddress);
            HasDeliveryAddressRequestedChanges = IsAddressDifferent(LocalPatientDeliveryAddress, RequestedChangesPatientDeliveryAddress);
            HasBillingAddressRequestedChanges = IsAddressDifferent(LocalPatientBillingAddress, RequestedChangesPatientBillingAddress);
            HasDeliveryPhoneRequestedChanges = IsPhoneDifferent(LocalPatientDeliveryPhone, RequestedChangesPatientDeliveryPhone, RequestedChangesPatientDeliveryExtension);
            HasBillingPhoneRequestedChanges = IsPhoneDifferent(LocalPatientBillingPhone, RequestedChangesPatientBillingPhone, RequestedChangesPatientBillingExtension);

            RaisePropertyChanged(string.Empty);
        }

        /// <summary>
        /// Empties both columns and unchecks every section.
        /// </summary>
        public void ClearAll()
        {
            LocalPatientHomeAddress = null;
            LocalPatientDeliveryAddress = null;
            LocalPatientBillingAddress = null;
            LocalPatientDeliveryPhone = null;
            LocalPatientBillingPhone = null;
            RequestedChangesPatientHomeAddress = null;
            RequestedChangesPatientDeliveryAddress = null;
            RequestedChangesPatientBillingAddress = null;
            RequestedChangesPatientDeliveryPhone = null;
            RequestedChangesPatientDeliveryExtension = null;
            RequestedChangesPatientBillingPhone = null;
            RequestedChangesPatientBillingExtension = null;
            HasHomeAddressRequestedChanges = false;
            HasDeliveryAddressRequestedChanges = false;
            HasDeliveryPhoneRequestedChanges = false;
            HasBillingAddressRequestedChanges = false;
            HasBillingPhoneRequestedChanges = false;
            _updatePatientHomeAddress = false;
            _updatePatientDeliveryAddress = false;
            _updatePatientDeliveryPhone = false;
            _updatePatientBillingAddress = false;
            _updatePatientBillingPhone = false;

            RaisePropertyChanged(string.Empty);
        }

        #endregion Public Methods

        #region IUpdatePatientFileBaseViewModel

        public override bool HasRequestedChanges()
        {
            return RequestedSections.Any();
        }

        public override bool MustShowNoChangeSelectedWarning()
        {
            return !RequestedSections.Any(section => section);
        }

        public override void AssignUpdateData(ref UpdateDirectPatientWorkflowParametersDataContract updateDirectPatientWorkflowParameters)
        {
            updateDirectPatientWorkflowParameters.UpdateAddressHome = HasHomeAddressRequestedChanges && UpdatePatientHomeAddress;
            updateDirectPatientWorkflowParameters.AddressHome = RequestedChangesPatientHomeAddress;
            updateDirectPatientWorkflowParameters.UpdateAddressDelivery = HasDeliveryAddressRequestedChanges && UpdatePatientDeliveryAddress;
            updateDirectPatientWorkflowParameters.AddressDelivery = RequestedChangesPatientDeliveryAddress;
            updateDirectPatientWorkflowParameters.UpdatePhoneDelivery = HasDeliveryPhoneRequestedChanges && UpdatePatientDeliveryPhone;
            updateDirectPatientWorkflowParameters.PhoneDelivery = RequestedChangesPatientDeliveryPhone;
            updateDirectPatientWorkflowParameters.PhoneExtensionDelivery = RequestedChangesPatientDeliveryExtension;
            updateDirectPatientWorkflowParameters.UpdateAddressBilling = HasBillingAddressRequestedChanges && UpdatePatientBillingAddress;
            updateDirectPatientWorkflowParameters.AddressBilling = RequestedChangesPatientBillingAddress;
            updateDirectPatientWorkflowParameters.UpdatePhoneBilling = HasBillingPhoneRequestedChanges && UpdatePatientBillingPhone;
            updateDirectPatientWorkflowParameters.PhoneBilling = RequestedChangesPatientBillingPhone;
            updateDirectPatientWorkflowParameters.PhoneExtensionBilling = RequestedChangesPatientBillingExtension;
        }

        #endregion IUpdatePatientFileBaseViewModel

        #region Properties

        public Action MustShowNoChangeSelectedWarningChanged { get; set; }

        public AddressDataContract LocalPatientHomeAddress { get; private set; }
        public AddressDataContract LocalPatientDeliveryAddress { get; private set; }
        public AddressDataContract LocalPatientBillingAddress { get; private set; }
        public ContactInfoEntryDataContract LocalPatientDeliveryPhone { get; private set; }
        public ContactInfoEntryDataContract LocalPatientBillingPhone { get; private set; }

        public AddressDataContract RequestedChangesPatientHomeAddress { get; private set; }
        public AddressDataContract RequestedChangesPatientDeliveryAddress { get; private set; }
        public AddressDataContract RequestedChangesPatientBillingAddress { get; private set; }
        public string RequestedChangesPatientDeliveryPhone { get; private set; }
        public string RequestedChangesPatientDeliveryExtension { get; private set; }
        public string RequestedChangesPatientBillingPhone { get; private set; }
        public string RequestedChangesPatientBillingExtension { get; private set; }

        public bool HasHomeAddressRequestedChanges { get; private set; }
        public bool HasDeliveryAddressRequestedChanges { get; private set; }
        public bool HasDeliveryPhoneRequestedChanges { get; private set; }
        public bool HasBillingAddressRequestedChanges { get; private set; }
        public bool HasBillingPhoneRequestedChanges { get; private set; }

        public bool UpdatePatientHomeAddress
        {
            get { return _updatePatientHomeAddress; }
            set { _updatePatientHomeAddress = value; RaiseCheckChanged(); }
        }

        public bool UpdatePatientDeliveryAddress
        {
            get { return _updatePatientDeliveryAddress; }
            set { _updatePatientDeliveryAddress = value; RaiseCheckChanged(); }
        }

        public bool UpdatePatientDeliveryPhone
        {
            get { return _updatePatientDeliveryPhone; }
            set { _updatePatientDeliveryPhone = value; RaiseCheckChanged(); }
        }

        public bool UpdatePatientBillingAddress
        {
            get { return _updatePatientBillingAddress; }
            set { _updatePatientBillingAddress = value; RaiseCheckChanged(); }
        }

        public bool UpdatePatientBillingPhone
        {
            get { return _updatePatientBillingPhone; }
            set { _updatePatientBillingPhone = value; RaiseCheckChanged(); }
        }

        /// <summary>
        /// Checks or unchecks every section that has a requested change.
        /// </summary>
        public bool ApplyAllRequestedChanges
        {
            get { return RequestedSections.All(section => section); }
            set
            {
                _updatePatientHomeAddress = HasHomeAddressRequestedChanges && value;
                _updatePatientDeliveryAddress = HasDeliveryAddressRequestedChanges && value;
                _updatePatientDeliveryPhone = HasDeliveryPhoneRequestedChanges && value;
                _updatePatientBillingAddress = HasBillingAddressRequestedChanges && value;
                _updatePatientBillingPhone = HasBillingPhoneRequestedChanges && value;

                RaisePropertyChanged(() => UpdatePatientHomeAddress);
                RaisePropertyChanged(() => UpdatePatientDeliveryAddress);
                RaisePropertyChanged(() => UpdatePatientDeliveryPhone);
                RaisePropertyChanged(() => UpdatePatientBillingAddress);
                RaisePropertyChanged(() => UpdatePatientBillingPhone);
                RaiseCheckChanged();
            }
        }

        /// <summary>
        /// The checked state of each section that has a requested change.
        /// </summary>
        private IEnumerable<bool> RequestedSections
        {
            get
            {
                if (HasHomeAddressRequestedChanges) yield return UpdatePatientHomeAddress;
                if (HasDeliveryAddressRequestedChanges) yield return UpdatePatientDeliveryAddress;
                if (HasDeliveryPhoneRequestedChanges) yield return UpdatePatientDeliveryPhone;
                if (HasBillingAddressRequestedChanges) yield return UpdatePatientBillingAddress;
                if (HasBillingPhoneRequestedChanges) yield return UpdatePatientBillingPhone;
            }
        }

        #endregion Properties

        #region Private Methods

        private void RaiseCheckChanged()
        {
            RaisePropertyChanged(() => UpdatePatientHomeAddress);
            RaisePropertyChanged(() => UpdatePatientDeliveryAddress);
            RaisePropertyChanged(() => UpdatePatientDeliveryPhone);
            RaisePropertyChanged(() => UpdatePatientBillingAddress);
            RaisePropertyChanged(() => UpdatePatientBillingPhone);
            RaisePropertyChanged(() => ApplyAllRequestedChanges);

            MustShowNoChangeSelectedWarningChanged?.Invoke();
        }

        /// <summary>
        /// Maps a requested address as the payload's patient mapping does (ToPatientDataContract).
        /// </summary>
        private static AddressDataContract ToAddress(TaskItemPayloadAddressDataContract address)
        {
            if (address == null)
            {
                return null;
            }

            return new AddressDataContract
            {
                StreetName = address.Address1,
                UnitSuiteApt = address.Address2Specified ? address.Address2 : string.Empty,
                City = address.City,
                Province = Infrastructure.DataContract.Common.HardcodedCollections.Provinces.FirstOrDefault(i => i.Province == address.Province),
                PostalCode = address.PostalCode,
            };
        }

        /// <summary>
        /// A section without a requested address has no change; otherwise the full formatted
        /// addresses are compared.
        /// </summary>
        private bool IsAddressDifferent(AddressDataContract localAddress, AddressDataContract requestedAddress)
        {
            return requestedAddress != null && IsDifferent(localAddress?.FormattedFullAddress, requestedAddress.FormattedFullAddress);
        }

        private bool IsPhoneDifferent(ContactInfoEntryDataContract localPhone, string requestedPhone, string requestedExtension)
        {
            return requestedPhone != null
                   && (IsDifferent(PhoneNumberHelper.StripPhoneNumber(localPhone?.TypeValue), requestedPhone)
                       || IsDifferent(localPhone?.PhoneExtension, requestedExtension));
        }

        #endregion Private Methods
    }
}
