/*
 * Declares a void callback type that receives the sender, a patient data contract and a dirty-flag
 * collection data contract.
 */
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Patient;
using System;
namespace Pharmacy.Presentation.Module.Patient.Proxy
{
    public delegate void OnInitializeFromContextHandler(Object sender, PatientDataContract patientDataContract,
        DirtyFlagCollectionDataContract dirtyFlagCollection);
}
