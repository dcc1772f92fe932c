/*
 * Finds the input mask for a public member of TDataType by reading the InputMaskAttribute
 * instances declared on that member through reflection. When an associate value is given, a mask
 * tied to that exact value is preferred. Otherwise, or if none matches, the first mask with no
 * associate value is used, and null is returned when the member or a usable mask is missing.
 */
using System;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract;
using System.Linq;

namespace Infrastructure.Common.Helpers
{
    public static class InputMaskHelper<TDataType> where TDataType : DataContractBase, new()
    {
        public static string InputMask(string member)
        {
            return GetInputMask(member, null, null);
        }
        public static string InputMask(string member, Type associateType, object associateValue)
        {
            return GetInputMask(member, associateType, associateValue);
        }


        private static string GetInputMask(string member, Type associateType, object associateValue)
        {
            var item = new TDataType();
            // The member name is matched ignoring case, and the first member with that name wins,
            // so an overloaded name resolves to whichever member reflection lists first.
            var inputMask = item.GetType().GetMembers().FirstOrDefault(m => m.Name.Equals(member, StringComparison.InvariantCultureIgnoreCase));
            string mask = null;
            if (null != inputMask )
            {
                var customAttributes = inputMask.GetCustomAttributes(typeof(InputMaskAttribute), false);
                // The value-specific search runs only when an associate value is supplied; both
                // public overloads funnel here, so the one-argument form always skips it.
                if(associateValue != null && customAttributes != null && customAttributes.Any())
                {
                    // A mask matches only if its AssociateValue has exactly associateType and the
                    // same ToString text as associateValue; a null associateType therefore never
                    // matches.
                    mask = customAttributes.Select(a => new { attribute = a, type = a is InputMaskAttribute attribute ? attribute.AssociateValue != null ? attribute.AssociateValue.GetType() : null : null })
                        .Where(a => null != a.type && a.type == associateType && ((InputMaskAttribute)a.attribute).AssociateValue.ToString() == associateValue.ToString())
                        .Select(a => ((InputMaskAttribute)a.attribute).Mask)
                        .FirstOrDefault();
                }

                // This fallback also covers a supplied associate value that no attribute matched.
                if (null == mask && customAttributes != null && customAttributes.Any())
                {
                    // Every element is an InputMaskAttribute because GetCustomAttributes was
                    // filtered by that type, so the as-cast cannot yield null here.
                    mask = customAttributes.Select(a => new { attribute = a as InputMaskAttribute })
                        .Where(a => a.attribute.AssociateValue == null)
                        .Select(a => a.attribute.Mask)
                        .FirstOrDefault();
                }
            }

            return mask;
        }
    }
}
