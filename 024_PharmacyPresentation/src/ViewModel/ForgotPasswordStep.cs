/*
 * Steps of the forgot-password flow, numbered from 0 in the order declared.
 */
namespace Pharmacy.Presentation.ViewModel
{
    public enum ForgotPasswordStep
    {
        EnterLogin,
        NoMobilePhone,
        EnterValidationCode,
        PasswordReset
    }
}
