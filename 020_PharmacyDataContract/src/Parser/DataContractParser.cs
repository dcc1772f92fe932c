/*
 * Uses reflection to read range bounds from validation attributes on a property, so callers can
 * learn a property's allowed range without validating a value. When the attribute is absent, each
 * method returns false and leaves its bounds empty or zero. Only the first matching attribute
 * found is used.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Validator;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Pharmacy.DataContract.Parser
{
    public class DataContractParser
    {
        public static bool GetRangeBoundValues(PropertyInfo propertyInfo, out string lowerBound, out string upperBound)
        {
            lowerBound = String.Empty;
            upperBound = String.Empty;

            RangeValidatorAttribute rangeValidatorAttribute = (RangeValidatorAttribute)propertyInfo.GetCustomAttributes(typeof(RangeValidatorAttribute), true).FirstOrDefault();

            if (rangeValidatorAttribute == null)
            {
                return false;
            }

            // The bounds are turned into strings with ToString on whatever the attribute stores,
            // so their format follows that type and the current culture.
            lowerBound = rangeValidatorAttribute.LowerBound.ToString();
            upperBound = rangeValidatorAttribute.UpperBound.ToString();

            return true;
        }

        public static bool GetNullRangeBoundValues(PropertyInfo propertyInfo, out ushort lowerBound, out ushort upperBound)
        {
            lowerBound = 0;
            upperBound = 0;
            NullShortRangeValidatorAttribute nullValidator = (NullShortRangeValidatorAttribute)propertyInfo.GetCustomAttributes(typeof(NullShortRangeValidatorAttribute), true).FirstOrDefault();
            if (nullValidator == null)
            {
                return false;
            }
            // Negative bounds are clamped to 0 before the ushort cast. For example, -5 becomes 0
            // and 120 stays 120.
            lowerBound = (0 > nullValidator.LowerBound) ? (ushort)0 : (ushort)nullValidator.LowerBound;
            upperBound = (0 > nullValidator.UpperBound) ? (ushort)0 : (ushort)nullValidator.UpperBound;
            return true;
        }
    }
}
