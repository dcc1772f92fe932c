/*
 * Short-backed roles with 2 skipped and Undefined at 999. User (0) is the default.
 */
using System;

namespace Infrastructure.DataContract.Enum
{
    public enum AccountRoles : short
    {
        User = 0,
        Administrator = 1,
        Provider = 3,
        Service = 4,
        System = 5,
        MultiTenant = 6,
        Undefined = 999
    }
}
