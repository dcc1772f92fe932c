/*
 * Returns the balance-owing items of one prescription service. It resolves a prescription client
 * from the factory and forwards the service's unique id.
 */
using System;

using Infrastructure.Proxy;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces;

namespace Pharmacy.Presentation.Module.Prescription.Controllers
{
  public class PrescriptionQuantitiesController : IPrescriptionQuantitiesController
  {
    /// <summary>
    /// Protected, so derived controllers can use the same factory.
    /// </summary>
    protected readonly Func<IPrescriptionServiceSimpleClient> PrescriptionClient;

    public PrescriptionQuantitiesController(Func<IPrescriptionServiceSimpleClient> prescriptionClient)
    {
      PrescriptionClient = prescriptionClient;
    }

    public PrescriptionServiceBalanceOwingItemDataContract[] GetPrescriptionServiceBalanceOwings(Guid prescriptionServiceUniqueId)
    {
      // Synchronous call, with the client's array returned as is.
      return PrescriptionClient().GetPrescriptionServiceBalanceOwings(prescriptionServiceUniqueId);
    }
  }
}
