using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.TorsaTro;
using Pharmacy.DataContract.Prescription;
using System;

namespace Pharmacy.Presentation.TorsaTro.Controller.Interface
{
    /// <summary>
    /// Controller for the eRAR detail: loads the patient and prescription service, then closes or
    /// sends the eRAR.
    /// </summary>
    public interface IErarDetailController
    {
        /// <summary>
        /// Loads the patient.
        /// </summary>
        /// <param name="patientUniqueId">The patient unique id.</param>
        /// <returns>a patient data contract instance</returns>
        PatientDataContract LoadPatient(Guid patientUniqueId);

        /// <summary>
        /// Gets the prescription service.
        /// </summary>
        /// <param name="prescriptionServiceUniqueId">The prescription service unique id.</param>
        /// <returns>a prescription service data contract instance</returns>
        PrescriptionServiceDataContract GetPrescriptionService(Guid prescriptionServiceUniqueId);

        /// <summary>
        /// Close eRAR
        /// </summary>
        /// <param name="torsaTroCloseErarRequest">An ERAR TorsaTro close request</param>
        TorsaTroResponseBase CloseErar(TorsaTroCloseErarRequestDataContract torsaTroCloseErarRequest);

        /// <summary>
        /// Retreive the status from the OID and send it to the torsatro
        /// </summary>
        /// <param name="eRarOid">The oid of the specific erar</param>
        /// <returns>The response from the PhS</returns>
        TorsaTroResponseBase SendErar(string eRarOid);
    }
}
