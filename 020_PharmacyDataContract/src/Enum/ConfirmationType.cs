/*
 * Confirmation prompt kinds numbered 0 to 4; DeleteCompliancePack is the default value.
 */
using System;

namespace Pharmacy.DataContract.Enum
{
    public enum ConfirmationType
    {
        DeleteCompliancePack = 0,
        DeleteMessages = 1,
        ReceptionCompliancePack = 2,
        DeleteCarePlanNote = 3,
        DeleteAgendaAppointment = 4
    }
}
