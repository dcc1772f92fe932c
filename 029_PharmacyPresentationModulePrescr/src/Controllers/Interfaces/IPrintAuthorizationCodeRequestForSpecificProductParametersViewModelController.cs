/*
 * Declares two product lookups that return their results directly, both keyed by the product's
 * unique id.
 */
using System;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Printing;

namespace Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces
{
    /// <summary>
    /// Interface for PrintAuthorizationCodeRequestForSpecificProductParametersViewModelController
    /// </summary>
    public interface IPrintAuthorizationCodeRequestForSpecificProductParametersViewModelController
    {
        /// <summary>
        /// Unlike the second lookup, this one returns one combined special consideration and
        /// classification object rather than an array.
        /// </summary>
        ProductSpecialConsiderationAndClassification ReadAllProductThirdPartyProgramsByProductAndRamqThirdParty(Guid productUniqueId);
        ProductThirdPartySpecialConsiderationDataContract[] ReadAllProductThirdPartySpecialConsiderationsByProductAndOdbThirdParty(Guid productUniqueId);
    }
}
