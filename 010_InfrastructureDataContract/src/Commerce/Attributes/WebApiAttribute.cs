/*
 * Marker attribute with no members, one per target, inherited by subclasses.
 */
using System;
using System.Linq;

namespace Infrastructure.DataContract.Commerce.Attributes
{
    [AttributeUsage(AttributeTargets.All, Inherited = true, AllowMultiple = false)]
    public class WebApiAttribute : Attribute
    {
    }
}
