/*
 * Asks the central data service whether a compounding type and detail pair carries a special
 * consideration for a given third-party group.
 */
using System.Linq;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.Proxy;
using Pharmacy.Common.Interface;

namespace Pharmacy.Common.Helper
{
    public class CompoundSpecialConsiderationHelper : ICompoundSpecialConsiderationHelper
    {
        private readonly IPharmacyCdmServiceSimpleClient _centralDataRepository;

        public CompoundSpecialConsiderationHelper(IPharmacyCdmServiceSimpleClient centralDataRepository)
        {
            _centralDataRepository = centralDataRepository;
        }

        public bool CompoundHasSpecialConsideration(CompoundingTypeDataContract compoundingType, CompoundingDetailDataContract compoundingDetail, ThirdPartyGroup type)
        {
            var compoundSpecialConsiderations = default(System.Collections.Generic.IEnumerable<CompoundSpecialConsiderationDataContract>);
            // If either argument is null, no service call is made and the method returns false.
            if (compoundingType != null && compoundingDetail != null)
            {
                compoundSpecialConsiderations = _centralDataRepository.ReadAllCompoundSpecialConsideration(new CompoundingTypeDetailParameterDataContract
                {
                    CompoundingTypeUniqueId = compoundingType.UniqueId,
                    CompoundingDetailUniqueId = compoundingDetail.UniqueId
                });
            }

            // A null result from the service gives false. A match needs the same third-party group
            // and a non-null SpecialConsideration.
            return compoundSpecialConsiderations != null && compoundSpecialConsiderations.Any(csc => csc.ThirdPartyGroup == type && csc.SpecialConsideration != null);
        }
    }
}
