/*
 * Holds the password produced by a reset, and the second constructor passes an existing
 * DataContractBase to the base constructor and then stores the given password alongside it.
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    public class ApplicationUserResetPasswordResultDataContract : DataContractBase
    {
        public ApplicationUserResetPasswordResultDataContract()
        {
        }

        public ApplicationUserResetPasswordResultDataContract(DataContractBase dataContract, string password)
            : base(dataContract)
        {
            this.Password = password;
        }

        [DataMember]
        public string Password { get; set; }
    }
}
