/*
 * Declares a single yes-or-no check on whether a compound has special consideration, given its
 * compounding type, compounding detail and a third-party group.
 */
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Common.Interface
{
    public interface ICompoundSpecialConsiderationHelper
    {
        /// <summary>
        /// Determines if the compound has special consideration.
        /// </summary>
        bool CompoundHasSpecialConsideration(CompoundingTypeDataContract compoundingType, CompoundingDetailDataContract compoundingDetail,
            ThirdPartyGroup type);
    }
}
