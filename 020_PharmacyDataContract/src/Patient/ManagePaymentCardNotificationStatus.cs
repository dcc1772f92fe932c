/*
 * Result of managing payment card notifications: Success 0 or ForbiddenAccess 1.
 */
using Infrastructure.DataContract.Attributes;
using System.Diagnostics.CodeAnalysis;

namespace Pharmacy.DataContract.Patient
{
    [SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Name required.")]
    public enum ManagePaymentCardNotificationStatus
    {
        Success = 0,
        ForbiddenAccess = 1
    }

}
