using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Certain printing modes removed, because not approved for use in UI display.
    /// </summary>
    [EnumResource(typeof(Resources.Enum.CompliancePackType))]
    public enum CompliancePackType
    {
        /// <summary>
        /// Undefined is 0, the default, and is distinct from None, which is 9. A zero value means
        /// "undefined", not "none".
        /// </summary>
        Undefined = 0,

        Dispill = 1,

        Dosett = 2,

        Ecopill = 3,

        DistriMedicA4 = 4,

        /// <summary>
        /// This value asks for the packaging type to be taken from the Rx distribution mode rather
        /// than being a type itself.
        /// </summary>
        BasedOnRxDistributionMode = 5,

        Jones = 6,

        DistriMedicLetter = 7,

        SynMed = 8,

        None = 9,

        Pacmed = 10,

        JonesFlexRx = 11,

        JonesFlexRxLight = 12,
        Dispace = 13,

        /// <summary>
        /// Pack kinds that the prescription and group print parameters name: the customer's own
        /// pack, a pack with no sheet, and the roll, dose card, packager, block and column packs.
        /// </summary>
        CompliancePackForCustomer = 14,
        PackOnly = 15,
        Roll = 16,
        DoseCard = 17,
        Packager = 18,
        Block = 19,
        Column = 20

    }
}
