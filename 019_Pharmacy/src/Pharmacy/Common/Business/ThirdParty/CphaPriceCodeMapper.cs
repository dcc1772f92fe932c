/*
 * Picks a claim price code for a professional service. It starts from the service's default code.
 * Only for clinical-intervention claims does it replace that code with a fixed one, and only when
 * the service type and PIN match one of the listed pairs; every other combination keeps the
 * default.
 */
namespace Pharmacy.Common.Business.ThirdParty
{
    using Infrastructure.DataContract.ProfessionalService.Enum;
    using Pharmacy.DataContract.ProfessionalService;

    public static class CphaPriceCodeMapper
    {
        public static string GetPriceCodeByPin(ProfessionalServiceDataContract professionalService, string pin)
        {
            var priceCode = professionalService.DefaultPriceCode();
            if (professionalService.TypeToClaim() == ProfessionalServiceType.ClinicalIntervention)
            {
                switch (professionalService.ServiceType())
                {
                    case "B":// OverRiding allergy 
                        // Service type B with any of these five PINs becomes S22. Any other PIN
                        // leaves the default code in place.
                        switch (pin)
                        {
                            case "00971294":
                            case "00971235":
                            case "00971227":
                            case "00971286":
                            case "00971308":
                                priceCode = "S22";
                                break;

                            default:
                                break;
                        }

                        break;

                    case "C": // Replaced by
                        // Only this one PIN switches type C to S21. With no default branch, every
                        // other PIN simply keeps the default code.
                        switch (pin)
                        {
                            case "00971324":
                                priceCode = "S21";
                                break;
                        }

                        break;

                    default:
                        break;
                }
            }

            return priceCode;
        }
    }
}
