using Infrastructure.Common.Security;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.ViewModel.FastUserAccess;
using Pharmacy.Presentation.ViewModelService.Persistence;

namespace Pharmacy.Presentation.ViewModel.Interface
{
    /// <summary>
    /// IFastUserAccessViewModel interface
    /// </summary>
    public interface IFastUserAccessViewModel :
        IContainerViewModel,
        IPersistenceService<UserCredential>
    {
        /// <summary>
        /// CurrentMode
        /// </summary>
        LogonMode CurrentMode { get; set; }

        /// <summary>
        /// UserName
        /// </summary>
        string UserName { get; set; }

        /// <summary>
        /// Password
        /// </summary>
        string Password { get; set; }

        /// <summary>
        /// The ClearUsernamePassword method
        /// </summary>
        void ClearUsernamePassword();

        /// <summary>
        /// SelectedLanguageChanged callback method
        /// </summary>
        void SelectedLanguageChanged();

        /// <summary>
        /// UserMustProvideTwoFactorAuthCode
        /// </summary>
        bool UserMustProvideTwoFactorAuthCode { get; set; }

        /// <summary>
        /// UserMustAcceptTermsAndConditionsDisclaimer
        /// </summary>
        bool UserMustAcceptTermsAndConditionsDisclaimer { get; set; }

        /// <summary>
        /// TempPassword
        /// </summary>
        string TempPassword { get; set; }

        /// <summary>
        /// ClearMessage event
        /// </summary>
        event FastUserAccessViewModelBase.ClearMessageDelegate ClearMessage;
    }

}
