/*
 * Composite patient contract passed through the patient workflow: the patient itself, DIS and
 * TorsaTro sync data, edit and save flags, and search, transfer and additional parameters. Clone
 * gives a copy in which the patient and both sync objects are cloned, while the remaining
 * reference members are shared with the original.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.TorsaTro;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Workflow;

namespace Pharmacy.DataContract.Message.Workflow
{
    /// <summary>
    /// Implements ICloneable so a workflow step can hold its own copy. Clone sets only the members
    /// listed in it, so a member added here stays at its default in copies unless Clone is
    /// extended, and the inherited identity fields are left unset on the copy.
    /// </summary>
    [DataContract]
    public class WorkflowPatientCompositeDataContract : DataContractBase, ICloneable
    {
        [DataMember]
        public PatientDataContract Patient { get; set; }

        [DataMember]
        public DisPatientSaveDataContract DisPatientSaveData { get; set; }

        [DataMember]
        public TorsaTroSynchronizationDataContract TorsaTroSyncData { get; set; }

        [DataMember]
        public bool ReturnedEditMode { get; set; }

        [DataMember]
        public bool SaveDisabled { get; set; }

        [DataMember]
        public bool IsImportationFromOtherPharmacy { get; set; }

        [DataMember]
        public PatientSearchParametersDataContract PatientSearchParam { get; set; }

        [DataMember]
        public TransferFromOtherPharmacyDataContract TransferFromOtherPharmacy { get; set; }

        [DataMember]
        public PatientAdditionalParametersDataContract PatientAdditionalParameters { get; set; }

        /// <summary>
        /// Patient, DIS save data and TorsaTro sync data are cloned. Search and additional
        /// parameters are shared by reference, so changing them affects both copies.
        /// </summary>
        public object Clone()
        {
            // TransferFromOtherPharmacy is also copied by reference, not cloned, so edits to it
            // show in both copies. Each cloned member is cast with as, so a Clone that returns
            // another type yields null for that member instead of throwing.
            return new WorkflowPatientCompositeDataContract()
                              {
                                  Patient = this.Patient != null ? this.Patient.Clone() as PatientDataContract : null,
                                  DisPatientSaveData = DisPatientSaveData != null ? DisPatientSaveData.Clone() as DisPatientSaveDataContract : null,
                                  TorsaTroSyncData = 
                                    TorsaTroSyncData != null 
                                    ? TorsaTroSyncData.Clone() as TorsaTroSynchronizationDataContract 
                                    : null,
                                  ReturnedEditMode = ReturnedEditMode,
                                  SaveDisabled = SaveDisabled,
                                  IsImportationFromOtherPharmacy = IsImportationFromOtherPharmacy,
                                  TransferFromOtherPharmacy = TransferFromOtherPharmacy,
                                  PatientSearchParam = PatientSearchParam,
                                  PatientAdditionalParameters = PatientAdditionalParameters
                              };
        }
    }
}
