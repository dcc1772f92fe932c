/*
 * Attribute that tags a property with one or more input masks, each optionally tied to an
 * associated value.
 */
using System;

namespace Infrastructure.DataContract.Common
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class InputMaskAttribute : Attribute
    {
        /// <summary>
        /// Chains to the two-argument form with a null AssociateValue.
        /// </summary>
        public InputMaskAttribute(string mask) : this(null, mask)
        {
        }

        public InputMaskAttribute(object associateValue, string mask)
        {
            AssociateValue = associateValue;
            Mask = mask;
        }

        public object AssociateValue { get; set; }

        public string Mask { get; set; }
    }
}
