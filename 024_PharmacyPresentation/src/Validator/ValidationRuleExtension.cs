/*
 * Unwraps a BindingExpression into the current value of its resolved source property, read by
 * reflection; any other value comes back unchanged, and an expression with no resolved source
 * gives null.
 */
using System.Windows.Controls;
using System.Windows.Data;

namespace Pharmacy.Presentation.Validator
{
    public static class ValidationRuleExtension
    {
        public static object GetBoundValue(this ValidationRule rule, object value)
        {
            if (value is BindingExpression)
            {
                var expression = (BindingExpression)value;
                if (expression.ResolvedSource == null)
                    return null;

                // The property is looked up by name on the source's runtime type and read with no
                // index arguments.
                return expression.ResolvedSource.GetType().GetProperty(expression.ResolvedSourcePropertyName).GetValue(expression.ResolvedSource);
            }

            return value;
        }
    }
}
