/*
 * Holds one account choice for display, with a localized Text. The parameterless constructor
 * builds the "no account" entry, so AccountUniqueId stays null. The other constructor stores an id
 * and type and takes Text from a shared AccountTypeConverter. RefreshLocalization recomputes Text
 * in the same way and raises change notification, so it is meant to be called after the language
 * changes.
 */
using System;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Search;
using Microsoft.Practices.Prism.ViewModel;
using Pharmacy.Presentation.Converter;

namespace Pharmacy.Presentation.ViewModel
{
    public class AccountViewModel : NotificationObject
    {
        private static readonly AccountTypeConverter Converter = new AccountTypeConverter();

        private readonly Guid? _accountUniqueId;
        private readonly AccountType _accountType;
        private string _text;
        
        public AccountViewModel()
        {
            _text = Resources.AccountViewModel.NoAccount;
        }


        public AccountViewModel(Guid accountUniqueId, AccountType accountType)
        {
            _accountUniqueId = accountUniqueId;
            _accountType = accountType;

            _text = (string)Converter.Convert(AccountType, typeof(String), null, null);
        }

        public Guid? AccountUniqueId
        {
            get
            {
                return _accountUniqueId;
            }
        }
        public AccountType AccountType
        {
            get
            {
                return _accountType;
            }
        }
        public string Text
        {
            get
            {
                return _text;
            }
        }
        public void RefreshLocalization()
        {
            // The branch depends on the id, not the type. A no-account instance keeps the default
            // AccountType, so only the null id keeps it on the resource text.
            _text = _accountUniqueId != null
                        ? (string)Converter.Convert(AccountType, typeof(String), null, null)
                        : Resources.AccountViewModel.NoAccount;

            RaisePropertyChanged(() => Text);
        }
    }
}
