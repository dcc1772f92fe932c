/*
 * Marker attribute with no data, usable on any target, once per target.
 */
using System;

namespace Pharmacy.DataContract.Common
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public class EnumLinkTypeIsAdministrativeServiceAttribute : Attribute
    {
    }
}
