/*
 * Presents one patient account for display. The constructor copies the id and type from the
 * account data contract and keeps its external balance info, and the string properties format that
 * info for binding. An account counts as active only when its id is not Guid.Empty. While the
 * account is inactive, every Commerce value is empty or false.
 */
using System;
using CommonServiceLocator;
using Unity;
using Infrastructure.Common.Extension;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Converter;
using Pharmacy.Presentation.ViewModelService;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class PatientAccountViewModel : ViewModelService.ViewModel
    {
        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="accountDataContract">patient account to be display in a tie</param>
        public PatientAccountViewModel(AccountDataContract accountDataContract)
        {
            UniqueId = accountDataContract.UniqueId;
            AccountType = accountDataContract.Type;
            // Activity depends only on the id, not on the balance info, so an account with a
            // Guid.Empty id is inactive even when balance info is present.
            AccountActive = accountDataContract.UniqueId != Guid.Empty;
            _accountExternalBalanceInfoDataContract = accountDataContract.AccountExternalBalanceInfo;
            _converter = new AccountTypeConverter();
        }

        #endregion

        /// <summary>
        /// The container's view model factory service, as the composites take it.
        /// </summary>
        protected override IViewModelFactoryService ViewModelFactory => ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<IViewModelFactoryService>();

        #region Fields

        private readonly AccountTypeConverter _converter;
        private bool _accountActive;
        private AccountExternalBalanceInfoDataContract _accountExternalBalanceInfoDataContract;

        #endregion

        #region Properties

        /// <summary>
        /// Get the uniqueId of the account.
        /// </summary>
        public Guid UniqueId { get; private set; }

        /// <summary>
        /// Get the type of the account.
        /// </summary>
        public AccountType AccountType { get; private set; }

        /// <summary>
        /// Get the type of the account in a diplayable format.
        /// </summary>
        public string Type
        {
            // The conversion runs on every read, and the converter is given no parameter and no
            // culture.
            get { return (String)_converter.Convert(AccountType, typeof(string), null, null); }
        }

        /// <summary>
        /// Setting this raises change notification only for AccountActive. The Commerce properties
        /// read it on every get but are not notified themselves.
        /// </summary>
        public bool AccountActive
        {
            get { return _accountActive; }
            set
            {
                _accountActive = value;
                RaisePropertyChanged(() => AccountActive);
            }
        }

        public string CommerceBalance
        {
            get
            {
                if (!AccountActive)
                {
                    return String.Empty;
                }
                // With no balance info, an active account still shows a zero balance, formatted
                // through the same ToTwoDigitsPrice call with a trailing $ sign. CommerceRiskLevel
                // shows nothing in that case.
                return _accountExternalBalanceInfoDataContract != null
                           ? string.Format("{0}$", _accountExternalBalanceInfoDataContract.Balance.ToTwoDigitsPrice())
                           : string.Format("{0}$", 0m.ToTwoDigitsPrice());
            }
        }

        public string CommerceRiskLevel
        {
            get
            {
                if (!AccountActive)
                {
                    return String.Empty;
                }
                if (_accountExternalBalanceInfoDataContract != null)
                {
                    return _accountExternalBalanceInfoDataContract.RiskLevel;
                }
                return string.Empty;
            }
        }

        public string CommerceLastUpdate
        {
            get
            {
                // Reading the value is guarded by IsCommerceLastUpdateSet, which has already
                // checked HasValue. ToLocalTime treats an Unspecified Kind as UTC, and "g" gives
                // the current culture's short date followed by its short time.
                if (IsCommerceLastUpdateSet)
                {
                    return _accountExternalBalanceInfoDataContract.LastUpdate.GetValueOrDefault().ToLocalTime().ToString("g");
                }
                return String.Empty;
            }
        }

        /// <summary>
        /// True only when the account is active, balance info exists and LastUpdate holds a value
        /// later than DateTime.MinValue, so a stored MinValue counts as not set.
        /// </summary>
        public bool IsCommerceLastUpdateSet
        {
            get
            {
                if (!AccountActive)
                {
                    return false;
                }
                if (_accountExternalBalanceInfoDataContract != null && _accountExternalBalanceInfoDataContract.LastUpdate.HasValue)
                {
                    if (_accountExternalBalanceInfoDataContract.LastUpdate.Value > DateTime.MinValue)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        #endregion

    }
}
