/*
 * Declares reads of decoded Sig data and of an administration route, both answered through
 * callbacks, plus a cancel that takes the same isSig flag as the decoded read.
 */
using System;
using Infrastructure.DataContract.CDM;

namespace Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces
{
    /// <summary>
    /// Interface for PrescriptionSigController
    /// </summary>
    public interface IPrescriptionSigController
    {
        void ReadDecodedSig(ReadDecodedSigDataContract dataContract, Action<DecodedSigDataContract[]> callback, bool direct, bool isSig);
        void ReadAdministrationRoute(Guid administrationRouteUniqueId, Action<AdministrationRouteDataContract> callback);
        void CancelReadDecodedSig(bool isSig);
    }
}
