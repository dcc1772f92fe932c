/*
 * Billing states and settings with explicit values from Deactivated at 0 to Optional at 9; the
 * zero default is Deactivated, so an unset value reads as Deactivated.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(global::Infrastructure.DataContract.Resources.Enum.GlobalBillingState))]
    public enum GlobalBillingState
    {
        Deactivated = 0,
        Activated = 1,
        AutomaticPrinting = 2,
        AutomaticPrintingSameDateRx = 3,
        PharmacyPatientInvoice = 4,
        InstitutionPatientInvoice = 5,
        PharmacyInputInvoice = 6,
        BillingModuleConfiguration = 7,
        Forced = 8,
        Optional = 9
    }
}
