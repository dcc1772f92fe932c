using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Infrastructure.DataContract.Resources.Validator;

namespace Infrastructure.DataContract.Validator
{
    /// <summary>
    /// Checks that an enum value is one of the members declared by its enum type; for a
    /// [Flags] enum, any combination of declared members is accepted. Null and values that are
    /// not enums pass, so a nullable enum also needs Required when a value is mandatory.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
    public sealed class EnumValueExistsAttribute : ValidationAttribute
    {
        public EnumValueExistsAttribute()
            : base(() => StandardValidationMessage.FieldIsInvalid)
        {
        }

        public override bool IsValid(object value)
        {
            if (value == null)
            {
                return true;
            }

            // Only an enum has declared members to check against; any other value passes.
            var enumType = value.GetType();
            if (!enumType.IsEnum)
            {
                return true;
            }

            if (System.Enum.IsDefined(enumType, value))
            {
                return true;
            }

            if (!enumType.IsDefined(typeof(FlagsAttribute), false))
            {
                return false;
            }

            // A flags value is valid when every one of its bits belongs to a declared member.
            var bits = Convert.ToUInt64(value);
            var declared = System.Enum.GetValues(enumType).Cast<object>().Aggregate(0UL, (all, member) => all | Convert.ToUInt64(member));
            return (bits & ~declared) == 0;
        }
    }
}
