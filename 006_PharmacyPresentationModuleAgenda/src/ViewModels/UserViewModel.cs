using System;
using Infrastructure.DataContract.CDM;

namespace Pharmacy.Presentation.Module.Agenda.ViewModels
{
    /// <summary>
    /// One user of the agenda's in-charge filter.
    /// </summary>
    public class UserViewModel
    {
        public ApplicationUserDataContract ApplicationUser { get; set; }

        /// <summary>
        /// Full name, marked when the user is inactive.
        /// </summary>
        public string DisplayName { get; set; }

        public Guid AssignedUserUniqueId { get; set; }
    }
}
