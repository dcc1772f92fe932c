/*
 * Reads a product pack's sigs and decoded sigs, with both results delivered as arrays through
 * callbacks.
 */
using System;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces
{
    public interface IPrescriptionProfileSimulatorProductController
    {
        void ReadAllProductSigs(Guid productPackUniqueId, Action<ProductSigDataContract[]> callback);
        void ReadDecodedSig(ReadDecodedSigDataContract dataContract, Action<DecodedSigDataContract[]> callback);
    }
}
