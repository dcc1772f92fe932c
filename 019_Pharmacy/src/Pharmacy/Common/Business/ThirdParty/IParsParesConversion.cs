/*
 * Two mapper contracts that turn special considerations into a price code result for a given
 * adjudicator agreement type. The first also takes compound composition details, and the second
 * takes an optional prescription service. Both accept an optional professional service.
 */
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.ProfessionalService;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Common.Business.ThirdParty
{
    public interface IRamqCodeToPriceCodeMapper
    {
        /// <summary>
        /// When a call goes through this interface type, the optional parameters take the defaults
        /// declared here, whatever defaults an implementation declares.
        /// </summary>
        ServiceCodeToPriceCodeMapperResult GetPriceCode(Infrastructure.DataContract.Enum.AdjudicatorAgreementType adjudicatorAgreementType,
                                                        ThirdPartySpecialConsiderationDataContract[] specialConsiderationList,
                                                        System.Collections.Generic.List<PrescriptionCompoundCompositionExtendedDataContract> compoundCompositionExtended,
                                                        ProfessionalServiceDataContract professionalService = null);
    }

    public interface IPfssCodeToPriceCodeMapper
    {
        ServiceCodeToPriceCodeMapperResult GetPriceCode(Infrastructure.DataContract.Enum.AdjudicatorAgreementType adjudicatorAgreementType,
                                                        ThirdPartySpecialConsiderationDataContract[] specialConsiderationList,
                                                        PrescriptionServiceDataContract prescriptionService = null,
                                                        ProfessionalServiceDataContract professionalService = null);
    }
}
