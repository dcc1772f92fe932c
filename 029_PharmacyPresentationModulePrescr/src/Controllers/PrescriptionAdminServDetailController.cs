/*
 * Loads the service products for a list of prescription service ids. The public method hands the
 * ids, the private overload of the same name and the callback to the single QueueableController
 * entry. The private overload calls the prescription client.
 */
using System;
using System.Collections.Generic;

using Infrastructure.DataContract.Common;
using Infrastructure.Proxy;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Module.Prescription.Interface;
using Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces;

namespace Pharmacy.Presentation.Module.Prescription.Controllers
{
  public class PrescriptionAdminServDetailController : IPrescriptionAdminServDetailController
  {
    /// <summary>
    /// InitList is given one name, so index 0 is the only entry. It is static, built once for the
    /// type and shared by all instances.
    /// </summary>
    private static readonly List<QueueableController> QueueableControllers = QueueableController.InitList(
        "PrescriptionAdminServDetailController.GetPrescriptionServiceProduct");

    private readonly Func<IPrescriptionServiceSimpleClient> _prescriptionClientFactory;

    public PrescriptionAdminServDetailController(Func<IPrescriptionServiceSimpleClient> prescriptionClientFactory)
    {
      _prescriptionClientFactory = prescriptionClientFactory;
    }

    public void GetPrescriptionServiceProducts(GuidListDataContract prescriptionServiceUniqueIds, Action<PrescriptionServiceProductDataContract[]> callback)
    {
      // This method group binds to the private one-parameter overload, because it matches the
      // worker's expected signature.
      QueueableControllers[0].Enqueue(prescriptionServiceUniqueIds, GetPrescriptionServiceProducts, callback);
    }

    private PrescriptionServiceProductDataContract[] GetPrescriptionServiceProducts(GuidListDataContract prescriptionServiceUniqueIds)
    {
      return _prescriptionClientFactory().GetPrescriptionServiceProducts(prescriptionServiceUniqueIds);
    }
  }
}
