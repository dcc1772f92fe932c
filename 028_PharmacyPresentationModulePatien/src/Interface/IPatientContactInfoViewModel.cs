/*
 * Declares the patient contact info grid, a grid view model over contact info contracts. It also
 * holds an email address, an email consent flag and focus flags for phone entry, and it links back
 * to the demographic view model that owns it.
 */
using System;
using Infrastructure.Workflow.Client.Enum;
using Pharmacy.Common;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.ViewModels;
namespace Pharmacy.Presentation.Module.Patient.Interface
{
    public interface IPatientContactInfoViewModel : IGridViewModel<ContactInfoDataContract>
    {
        IPatientDetailDemographicViewModel PatientDetailDemographicViewModel { get; set; }
        ObservableConcurrentCollection<PatientContactInfoItemViewModel> ContactInfoCollection { get; }
        void SetPatientContactInfoData(ContactInfoDataContract[] patientContactInfosDataContract);
        void SynchronizePhone(TypePhoneContactInfo phoneType, string newPhone);
        void ClearContactInfo();
        string Email { get; set; }
        bool IsEmailConsentReceived { get; set; }
        /// <summary>
        /// Unlike Email and IsEmailConsentReceived, which callers can set, this date is read-only
        /// here and nullable.
        /// </summary>
        DateTime? EmailNotificationUnsubscribeDate { get; }
        bool IsPhoneNumberFocused { get; set; }
        bool IsPhoneTypeFocused { get; set; }
        void RefreshView(bool loading);
        void RefreshRequiredField(bool isRequired);
        void SetViewState(ViewState viewState);
        /// <summary>
        /// Takes the phone item that lost focus and a flag telling whether a Tab key caused it, and
        /// returns a bool to the caller.
        /// </summary>
        bool PhoneTabOrLostFocus(PatientContactInfoItemViewModel contactInfoItem, bool isTab);
        void UpdateContactBinding();
    }
}
