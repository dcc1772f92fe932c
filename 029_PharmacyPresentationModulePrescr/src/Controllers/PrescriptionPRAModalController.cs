/*
 * Creates, updates and reads price records for a pack through the CDM service. Each method
 * resolves a client from the factory and forwards its contract unchanged.
 */
using System;

using Infrastructure.DataContract.CDM;
using Infrastructure.Proxy;
using Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces;

namespace Pharmacy.Presentation.Module.Prescription.Controllers
{
  public class PrescriptionPRAModalController : IPrescriptionPRAModalController
  {
    protected readonly Func<IPharmacyCdmServiceSimpleClient> CdmClient;

    public PrescriptionPRAModalController(Func<IPharmacyCdmServiceSimpleClient> cdmClient)
    {
      CdmClient = cdmClient;
    }

    /// <summary>
    /// Create and update are separate client calls. Nothing here checks whether a price already
    /// exists, so the caller picks which one applies.
    /// </summary>
    public void CreateDefaulfPRAForPack(PriceDataContract dataContract)
    {
      CdmClient().CreatePrice(dataContract);
    }

    public void UpdateDefaulfPRAForPack(PriceDataContract dataContract)
    {
      CdmClient().UpdatePrice(dataContract);
    }

    public PriceDataContract ReadPriceByType(ReadPriceByTypeDataContract dataContract)
    {
      // Lookup of an existing price by type, returned as the client gives it.
      return CdmClient().ReadPriceByType(dataContract);
    }
  }
}
