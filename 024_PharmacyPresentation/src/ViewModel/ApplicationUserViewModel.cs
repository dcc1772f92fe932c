/*
 * Adapts an ApplicationUserDataContract for display, passing its identity fields through and
 * marking deactivated users in DisplayName.
 */
using Infrastructure.DataContract.CDM;
using System;

namespace Pharmacy.Presentation.ViewModel
{
    public class ApplicationUserViewModel
    {        
        private ApplicationUserDataContract _applicationUser;

        /// <summary>
        /// applicationUser must not be null, since every property dereferences it without a check.
        /// </summary>
        public ApplicationUserViewModel(ApplicationUserDataContract applicationUser) 
        {
            _applicationUser = applicationUser;
        }

        public Guid UniqueId
        {
            get
            {
                return _applicationUser.UniqueId;
            }
        }

        public string FullName
        {
            get
            {
                return _applicationUser.FullName;
            }
        }

        public string DisplayName
        {
            get
            {
                // For a deactivated user, FullName is passed as the only format argument to the
                // InactiveUser resource string; otherwise the plain FullName is returned.
                return _applicationUser.IsDeactivated ?
                string.Format(Resources.ApplicationUserViewModel.InactiveUser, _applicationUser.FullName) :
                    _applicationUser.FullName;
            }
        }

        public bool IsDeactivated
        {
            get
            {
                return _applicationUser.IsDeactivated;
            }
        }
    }
}
