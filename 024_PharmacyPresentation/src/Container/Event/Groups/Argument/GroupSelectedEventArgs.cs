/*
 * Bundles a selected group with its dispensing option, compliance pack print parameters and
 * pricing policy; every property is publicly settable, and nothing here checks that any of them is
 * set.
 */
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Group;
using Pharmacy.DataContract.Printing;

namespace Pharmacy.Presentation.Container.Event.Groups.Argument
{
    public class GroupSelectedEventArgs
    {
        public GroupDataContract GroupDataContract { get; set; }

        public DispensingOptionDataContract DispensingOptionDataContract { get; set; }

        public PrintCompliancePackParamDataContract CompliancePackParameters { get; set; }

        public PricingPolicyDataContract PricingPolicy { get; set; }
    }
}
