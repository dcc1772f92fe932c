using System;

namespace Infrastructure.DataContract.Validator
{
    /// <summary>
    /// Puts a <see cref="NullStringLengthValidator"/> on a string property: by default a null or
    /// blank string passes and a longer one than upperBound fails.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = true, Inherited = false)]
    public sealed class NullStringLengthValidatorAttribute : ValueValidatorAttributeBase
    {
        private readonly int _upperBound;
        private readonly bool _canBeNull;
        private readonly bool _ensureValue;

        public NullStringLengthValidatorAttribute(int upperBound, bool canBeNull = true, bool ensureValue = true)
        {
            _upperBound = upperBound;
            _canBeNull = canBeNull;
            _ensureValue = ensureValue;
        }

        protected override Microsoft.Practices.EnterpriseLibrary.Validation.Validator DoCreateValidator(Type targetType)
        {
            return new NullStringLengthValidator(_upperBound, _canBeNull, _ensureValue, null);
        }
    }
}
