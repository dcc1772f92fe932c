/*
 * Marker attribute with no members, allowed once on any target.
 */
using System;

namespace Infrastructure.DataContract.Enum
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public class CommunicationNotificationVisibleManuallyAttribute : Attribute
    {
    }
}
