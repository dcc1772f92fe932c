/*
 * Creates or updates a pack's price by passing a PriceDataContract, and synchronously reads a
 * price by type.
 */
using Infrastructure.DataContract.CDM;
using Pharmacy.Presentation.Module.Prescription.Controllers.Params;

namespace Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces
{
    public interface IPrescriptionPRAModalController
    {
        void CreateDefaulfPRAForPack(PriceDataContract dataContract);
        void UpdateDefaulfPRAForPack(PriceDataContract dataContract);
        PriceDataContract ReadPriceByType(ReadPriceByTypeDataContract dataContract);
    }
}
