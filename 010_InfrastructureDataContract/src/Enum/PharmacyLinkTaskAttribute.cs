/*
 * Declares a marker attribute that carries no data, can go on any target and is not inherited.
 */
using System;

namespace Infrastructure.DataContract.Enum
{
    [AttributeUsage(AttributeTargets.All, Inherited = false)]
    public sealed class PharmacyLinkTaskAttribute : Attribute
    {
        public PharmacyLinkTaskAttribute() { }
    }
}
