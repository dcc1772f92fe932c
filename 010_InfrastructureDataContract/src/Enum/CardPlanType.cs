/*
 * Numbers card plan types, tied to its resource class. None is 0, followed by three ways of
 * dividing cost between insurer and patient.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(Resources.Enum.CardPlanType))]
    public enum CardPlanType
    {
        None = 0,
        PercentagePaidByInsurer = 1,
        FixedAmountPaidByInsurer = 2,
        FixedAmountPaidByPatient = 3
    }
}
