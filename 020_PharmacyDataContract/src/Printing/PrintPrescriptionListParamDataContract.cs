/*
 * Describes one request to print a set of documents for a list of prescription services. It holds
 * template names, one flag per optional document and a nested parameter object for each document
 * kind, and it is marked Loggable. The constructor sets the operation, administration mode,
 * service ids and templates. It also sets the inherited NumberOfCopies to 1 and IsMergeable to
 * true. Professional service patient lists passed to it are rebuilt item by item, so this object
 * does not share them with the caller. Everything else is set through properties after
 * construction. DataContractSerializer does not run this constructor when it rebuilds an instance,
 * so those defaults apply only to objects created in code.
 */
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Prescription.Enum;
using Pharmacy.DataContract.Printing.Enum;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ProfessionalServicePatientDataContract = Pharmacy.DataContract.Patient.PatientProfessionalServiceDataContract;

namespace Pharmacy.DataContract.Printing
{
    [DataContract]
    [Loggable]
    public partial class PrintPrescriptionListParamDataContract : PrintingParamDataContract
    {
        #region Properties

        [DataMember]
        public string TemplatesFolder { get; set; }

        /// <summary>
        /// Set from the constructor's templateNames argument by reference, so the caller's list and
        /// this property are the same object.
        /// </summary>
        [DataMember]
        public List<string> TemplateNames { get; set; }

        [DataMember]
        public PrinterAllowedToPrint PrinterAllowedToPrintNotice { get; set; }

        [DataMember]
        public bool PrintDeliveryReceipt { get; set; }

        [DataMember]
        public PrintingReceiptParamDataContract Receipt { get; set; }

        [DataMember]
        public PrintingLabelParamDataContract Label { get; set; }

        [DataMember]
        public bool PrintNotice { get; set; }

        [DataMember]
        public bool PrintTemperatureNotice { get; set; }

        [DataMember]
        public bool PrintMedicationDocumentation { get; set; }

        [DataMember]
        public PrintingMedicationLeafletParamDataContract MedicationLeaflet { get; set; }

        [DataMember]
        public PrintingMedicationListParamDataContract MedicationList { get; set; }

        [DataMember]
        public PrintingMedicationListColoredParamDataContract MedicationListColored { get; set; }

        [DataMember]
        public PrintingPatientAdvicesParamDataContract PatientAdvices { get; set; }

        [DataMember]
        public PrintingMedicationGuideParamDataContract MedicationGuide { get; set; }

        [DataMember]
        public PrintingPharmacistNoticeParamDataContract PharmacistNotice { get; set; }

        [DataMember]
        public PrintingCounsellingSheetParamDataContract CounsellingSheet { get; set; }

        [DataMember]
        public PrintingPharmacistNoticeParamPrioritizedDataContract PharmacistNoticePrioritized { get; set; }

        [DataMember]
        public bool PrintRefillAuthorization { get; set; }

        [DataMember]
        public PrintingRefillAuthorizationParamDataContract RefillAuthorization { get; set; }

        [DataMember]
        public bool IssueTaxReceipt { get; set; }

        [DataMember]
        public PrintingReceiptParamDataContract Tax { get; set; }

        [DataMember]
        public bool GeneratePrevention { get; set; }

        [DataMember]
        public bool PrintFilingCard { get; set; }

        [DataMember]
        public PrintingFilingCardParamDataContract FilingCard { get; set; }

        [DataMember]
        public bool PrintSideEffectRequest { get; set; }

        [DataMember]
        public PrintingSideEffectRequestParamDataContract PrintSideEffectRequestParamDataContract { get; set; }

        [DataMember]
        public bool DeactivateInterventions { get; set; }

        [DataMember]
        public bool MergeDocuments { get; set; }

        [DataMember]
        public bool PrintPatientCare { get; set; }

        [DataMember]
        public PrintingPatientCareParamDataContract PatientCare { get; set; }

        /// <summary>
        /// Also stored by reference from the constructor, unlike
        /// ProfessionalServicePatientDataContracts, which is rebuilt.
        /// </summary>
        [DataMember]
        public List<Guid> PrescriptionServiceUniqueIds { get; set; }

        /// <summary>
        /// This field is used to know what prescription's old process state is after printing the last document (the tagged prescription process state is the displayed one in the MedVu hover, not the Rx Process state)
        /// </summary>
        [DataMember]
        public PrescriptionProcessState SavedPrescriptionProcessState { get; set; }

        [DataMember]
        public bool GeneratePatientAdvice { get; set; }

        [DataMember]
        public bool ManageMultipleProviders { get; set; }

        [DataMember]
        public bool CheckForCustomization { get; set; }

        [DataMember]
        public PrintingMedicationActionGuideParamDataContract MedicationActionGuide { get; set; }

        /// <summary>
        /// A list of lists; the constructor keeps the inner grouping and order of the source while
        /// cloning each element.
        /// </summary>
        [DataMember]
        public List<List<ProfessionalServicePatientDataContract>> ProfessionalServicePatientDataContracts { get; set; }

        /// <summary>
        /// True if this print is a re-print of something existing, False for new print
        /// </summary>
        [DataMember]
        public bool RePrint { get; set; }

        /// <summary>
        /// Filled from the constructor's administrationMode; null is accepted and kept.
        /// </summary>
        [DataMember]
        public AdministrationType? AdministrationMode { get; set; }

        [DataMember]
        public AdministrationWorkSessionState? AdministrationWorkSessionState { get; set; }
        
        #endregion
        
        #region Constructors

        /// <summary>
        /// The optional arguments default to null, so a two-list call leaves
        /// AdministrationWorkSessionState null and ProfessionalServicePatientDataContracts unset.
        /// </summary>
        public PrintPrescriptionListParamDataContract(PrescriptionOperation operation, AdministrationType? administrationMode, List<Guid> prescriptionServiceUniqueIds, List<string> templateNames, AdministrationWorkSessionState? adminWorkSessionState = null, List<List<ProfessionalServicePatientDataContract>> professionalServicePatientDataContracts = null)
        {
            // This sets the inherited nullable PrescriptionOperation, which therefore is never
            // null on objects built through this constructor.
            PrescriptionOperation = operation;
            AdministrationMode = administrationMode;
            PrescriptionServiceUniqueIds = prescriptionServiceUniqueIds;
            TemplateNames = templateNames;
            AdministrationWorkSessionState = adminWorkSessionState;
            // Default values: one copy, and the document may be merged with others. Callers change
            // them after construction if needed.
            NumberOfCopies = 1;
            IsMergeable = true;
            // A null argument leaves the property null, while an empty outer list produces an
            // empty outer list.
            if (professionalServicePatientDataContracts != null)
            {
                // Example: a source [[a, b], []] becomes a new outer list holding a new inner list
                // [a', b'] and a new empty list. Here a' and b' are what a.Clone() and b.Clone()
                // return, cast back to the alias type. A null inner list or a null element throws
                // NullReferenceException here.
                ProfessionalServicePatientDataContracts = new List<List<ProfessionalServicePatientDataContract>>();
                foreach (var professionalServicePatientDataContractList in professionalServicePatientDataContracts)
                {
                    var professionalServicePatientResults = new List<ProfessionalServicePatientDataContract>();
                    // The inner list is attached before it is filled. Since it is the same
                    // reference, the items added below still land in it, and the outer order
                    // matches the source.
                    ProfessionalServicePatientDataContracts.Add(professionalServicePatientResults);
                    foreach (var professionalServicePatientDataContract in professionalServicePatientDataContractList)
                    {
                        professionalServicePatientResults.Add((ProfessionalServicePatientDataContract)professionalServicePatientDataContract.Clone());
                    }
                }                
            }
        }

        #endregion
    }
}
