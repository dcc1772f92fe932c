/*
 * Reads device records from the CDM service with the given parameters, resolving a client from the
 * factory on each call.
 */
using System;

using Infrastructure.DataContract.CDM;
using Infrastructure.Proxy;
using Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces;

namespace Pharmacy.Presentation.Module.Prescription.Controllers
{
  public class PrescriptionDispenserController : IPrescriptionDispenserController
  {
    /// <summary>
    /// Protected, so derived controllers can reach the same factory.
    /// </summary>
    protected readonly Func<IPharmacyCdmServiceSimpleClient> CdmClient;

    public PrescriptionDispenserController(Func<IPharmacyCdmServiceSimpleClient> cdmClient)
    {
      CdmClient = cdmClient;
    }

    public DeviceDataContract[] ReadDevices(DeviceReadParamDataContract param)
    {
      return CdmClient().ReadDevices(param);
    }
  }
}
