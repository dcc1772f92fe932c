/*
 * Carries the initial ShowUserPermissionManagementLogin value into
 * ManageUsersOverrideAccessViewModel's constructor.
 */
using System;

namespace Pharmacy.Presentation.ViewModel
{
    public class ManageUsersOverrideAccessParameter
    {
        public Boolean ShowUserPermissionManagementLogin { get; set; }
    }
}
