/*
 * Adapts a PharmacyLink user account to IPersonDataContract, reading the names from the wrapped
 * account on each access. The account has no alternate names, so the alternate properties return
 * the primary ones.
 */
using Infrastructure.DataContract.Interface;

namespace Pharmacy.DataContract.Patient
{
    public class UserAccountPersonDataContract : IPersonDataContract
    {
        private PharmacyLinkUserAccountDataContract _userAccount;

        /// <summary>
        /// The account is not checked here, so a null account makes each name getter throw a
        /// NullReferenceException.
        /// </summary>
        public UserAccountPersonDataContract(PharmacyLinkUserAccountDataContract userAccount)
        {
            _userAccount = userAccount;
        }

        public string FirstName
        {
            get { return _userAccount.FirstName; }
        }

        public string AlternateFirstName
        {
            get { return FirstName; }
        }

        /// <summary>
        /// This returns the account's LastName.
        /// </summary>
        public string LastName
        {
            get { return _userAccount.LastName; }
        }

        public string AlternateLastName
        {
            get { return LastName; }
        }
    }
}
