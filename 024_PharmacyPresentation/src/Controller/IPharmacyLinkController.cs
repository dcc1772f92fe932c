/*
 * Declares the PharmacyLink operations for virtual registrations and Rx data entry work orders. It
 * covers linking a patient to a virtual registration or rejecting one, creating a work order with
 * Rx data entry task items, and reading the information that work order creation and task item
 * editing need.
 */
using Pharmacy.DataContract.AR;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Transaction;
using System;

namespace Pharmacy.Presentation.Controller
{
    public interface IPharmacyLinkController
    {
        /// <summary>
        /// Linking is a blocking call that returns a PatientPharmacyLinkDataContract, while
        /// rejection returns nothing.
        /// </summary>
        PatientPharmacyLinkDataContract LinkPatientToVirtualRegistration(LinkPatientToVirtualRegistrationDataContract patient);
        void RejectVirtualPharmacyRegistration(RejectVirtualPharmacyRegistrationRequestDataContract request);

        void CreateWorkOrderWithRxDataEntryTaskItems(CreateWorkOrderWithRxDataEntryTaskItemsRequestDataContract request, Action<WorkOrderDataContract> callback);

        void GetCreateWorkOrderInformation(GetCreateWorkOrderInformationRequestDataContract request, Action<CreateWorkOrderInformationDataContract> callback);
        void GetPrescriptionInformation(GetPrescriptionInformationForRxDataEntryRefillRequestDataContract getPrescriptionInformationForRxDataEntryRefillRequest, Action<GetPrescriptionInformationForRxDataEntryRefillResponseDataContract> callback);
        /// <summary>
        /// Of the information reads, only GetPrescriptionInformation and
        /// GetRxDataEntryTaskItemEditorInformation have a Cancel method, each taking no parameters.
        /// GetCreateWorkOrderInformation has none.
        /// </summary>
        void CancelGetPrescriptionInformation();
        void GetRxDataEntryTaskItemEditorInformation(GetRxDataEntryTaskItemEditorInformationRequestDataContract getRxDataEntryTaskItemEditorInformationRequest, Action<RxDataEntryTaskItemEditorInformationDataContract> callback);
        void CancelGetRxDataEntryTaskItemEditorInformation();
    }
}
