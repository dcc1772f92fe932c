/*
 * Reports through a callback whether a product pack counts as dispensed.
 */
using System;

namespace Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces
{
    public interface INmsExternalModuleController
    {
        void IsProductDispensedNms(Guid productPackUniqueId, Action<bool> callback);
    }
}
