/*
 * A XAML markup extension that turns an enum type into an array of its values for binding.
 * EnumType is validated when it is set and read by ProvideValue, which returns Enum.GetValues
 * directly for a plain enum, or a one-longer object array for Nullable<T>.
 */
using System;
using System.Windows.Markup;

namespace Pharmacy.Presentation.Launcher.Helper
{
    /// <summary>
    /// Provides the values of an enum type (nullable enums get a leading empty entry) as a binding source.
    /// </summary>
    public class EnumBindingSourceExtension : MarkupExtension
    {
        private Type _enumType;

        public Type EnumType
        {
            get { return _enumType; }
            set
            {
                // Setting the same type again does nothing and skips validation.
                if (value == _enumType)
                    return;

                if (value != null)
                {
                    // Unwraps Nullable<T> so that both MyEnum and MyEnum? pass; null is accepted
                    // here and rejected only later by ProvideValue.
                    Type underlyingType = Nullable.GetUnderlyingType(value) ?? value;
                    if (!underlyingType.IsEnum)
                        throw new ArgumentException("Type must be for an Enum....");
                }

                _enumType = value;
            }
        }

        public EnumBindingSourceExtension()
        {
        }

        public EnumBindingSourceExtension(Type enumType)
        {
            EnumType = enumType;
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            if (_enumType == null)
                throw new InvalidOperationException("The EnumType must be specified.");

            Type actualEnumType = Nullable.GetUnderlyingType(_enumType) ?? _enumType;
            Array enumValues = Enum.GetValues(actualEnumType);

            if (actualEnumType == _enumType)
                return enumValues;

            // Example: a nullable enum with three members gives four items, and index 0 is left
            // null.
            Array valuesWithEmpty = Array.CreateInstance(typeof(object), enumValues.Length + 1);
            enumValues.CopyTo(valuesWithEmpty, 1);
            return valuesWithEmpty;
        }
    }
}
