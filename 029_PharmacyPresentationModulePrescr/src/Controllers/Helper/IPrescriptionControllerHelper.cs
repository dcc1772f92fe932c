/*
 * Synchronous helper calls for pricing products by date, reading a health professional and listing
 * their associated establishments. Each call returns its result directly rather than through a
 * callback.
 */
using System;
using System.Collections.Generic;
using Infrastructure.DataContract.CDM;
using Pharmacy.Presentation.Module.Prescription.Controllers.Params;

namespace Pharmacy.Presentation.Module.Prescription.Controllers.Helper
{
    public interface IPrescriptionControllerHelper
    {
        List<PricingProductDataContract> SetPrices(ReadAllPriceForDatesParam param);
        HealthProfessionalDataContract GetHealthProfessional(Guid healthProfessionalUniqueId);
        EstablishmentDataContract[] ReadAllAssociatedEstablishment(Guid healthProfessionalUniqueId);
    }
}
