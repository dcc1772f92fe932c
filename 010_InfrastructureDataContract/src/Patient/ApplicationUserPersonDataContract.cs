using Infrastructure.DataContract.Interface;

namespace Infrastructure.DataContract.Patient
{
    /// <summary>
    /// The data contract for the application user information
    /// </summary>
    public class ApplicationUserPersonDataContract : IPersonDataContract
    {
        /// <summary>
        /// Only holds names; it keeps both the usual and alternate forms of each.
        /// </summary>
        public System.Guid ApplicationUserUniqueId { get; set; }

        public string FirstName { get; set; }

        public string AlternateFirstName { get; set; }

        public string LastName { get; set; }

        public string AlternateLastName { get; set; }
    }
}
