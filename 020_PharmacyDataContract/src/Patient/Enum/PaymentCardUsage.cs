/*
 * How a patient's payment card is to be used; DoNotUsePaymentCard is value 0 and so the default.
 */
using Infrastructure.DataContract.Attributes;
using Pharmacy.DataContract.Ressource.Patient.Enum;

namespace Pharmacy.DataContract.Patient.Enum
{
    [EnumResource(typeof(global::Pharmacy.DataContract.Ressource.Patient.Enum.PaymentCardUsage))]
    public enum PaymentCardUsage
    {
        DoNotUsePaymentCard,
        ConfirmWithPatient,
        UseCardForPayments
    }
}
