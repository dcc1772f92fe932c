/*
 * Two-step mobile phone flow: enter the phone, then enter the validation code.
 */
namespace Pharmacy.Presentation.ViewModel
{
    public enum MobilePhoneReminderStep
    {
        EnterMobilePhone,
        EnterValidationCode
    }
}
