using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.DataContract.Enum;
using Infrastructure.Proxy;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces;

namespace Pharmacy.Presentation.Module.Prescription.Controllers
{
    /// <summary>
    /// Service calls of the NMS tab of the prescription.
    /// </summary>
    public class NmsExternalModuleController : INmsExternalModuleController
    {
        private static readonly List<QueueableController> QueueableControllers =
            QueueableController.InitList(
                "NmsExternalModuleController.IsProductDispensedNms");

        protected readonly Func<IPharmacyCdmServiceSimpleClient> CdmClient;

        public NmsExternalModuleController(Func<IPharmacyCdmServiceSimpleClient> cdmClient)
        {
            CdmClient = cdmClient;
        }

        public void IsProductDispensedNms(Guid productPackUniqueId, Action<bool> callback)
        {
            QueueableControllers[0].Enqueue<Guid, bool>(productPackUniqueId, IsProductDispensedNms, callback);
        }

        /// <summary>
        /// A product is dispensed under NMS when one of its live categories is NMS.
        /// </summary>
        private bool IsProductDispensedNms(Guid productUniqueId)
        {
            var productCategories = CdmClient().ReadAllProductCategories(productUniqueId);
            return productCategories != null
                   && productCategories.Any(pc => pc.Deleted == null && pc.Category == ProductCategory.NMS);
        }
    }
}
