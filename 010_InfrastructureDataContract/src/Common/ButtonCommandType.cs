/*
 * Numbers the command types, and its attribute ties it to the resource class of the same name.
 * Values run 1–18 with no zero member, so default(ButtonCommandType) is 0 and names no type.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Common;

namespace Infrastructure.DataContract.Common
{
    [EnumResource(typeof(Resources.Common.ButtonCommandType))]
    public enum ButtonCommandType
    {
        Patient = 1,
        Rx = 2,
        ProfessionalService = 3,
        Print = 4,
        Agenda = 5,
        Messages = 6,
        PendingTransactions = 7,
        Attach = 8,
        TherapeuticAdvisor = 9,
        PrintProfessionalService = 10,
        Transfer = 11,
        AutomaticDispensersTransactions = 12,
        Others = 13,
        VirtualVisit = 14,
        TimeSlots = 15,
        /// <summary>
        /// Button kinds of the hard-coded ribbon collection: plain, drop-down and "new" buttons.
        /// </summary>
        BtnDefault = 16,
        BtnDropDown = 17,
        BtnNew = 18
    }
}
