using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// A user data contract extended with the role accesses listed in CyvivexAccesses.
    /// </summary>
    public class ApplicationUserAccessesDataContract : ApplicationUserDataContract
    {
        public ApplicationUserAccessesDataContract() : base()
        {
            CyvivexAccesses = new List<RoleAccessDataContract>();
        }

        /// <summary>
        /// This constructor does not set CyvivexAccesses, so it stays null unless CopyFrom sets it.
        /// </summary>
        public ApplicationUserAccessesDataContract(ApplicationUserDataContract applicationUserTenant)
        {
            CopyFrom(applicationUserTenant);
        }

        [DataMember]
        public List<RoleAccessDataContract> CyvivexAccesses { get; set; }
    }
}
