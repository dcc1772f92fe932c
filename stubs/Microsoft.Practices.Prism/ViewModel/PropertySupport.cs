// Stand-in for Prism 4 (Microsoft.Practices.Prism.ViewModel): PropertySupport, written from the callers.
using System;
using System.Linq.Expressions;
using System.Reflection;

namespace Microsoft.Practices.Prism.ViewModel
{
    /// <summary>
    /// Reads the name of a property from a lambda such as () => Name.
    /// </summary>
    public static class PropertySupport
    {
        public static string ExtractPropertyName<T>(Expression<Func<T>> propertyExpression)
        {
            if (propertyExpression == null)
                throw new ArgumentNullException(nameof(propertyExpression));

            var memberExpression = propertyExpression.Body as MemberExpression;
            if (memberExpression == null)
                throw new ArgumentException("The expression is not a member access expression.", nameof(propertyExpression));

            var property = memberExpression.Member as PropertyInfo;
            if (property == null)
                throw new ArgumentException("The member access expression does not access a property.", nameof(propertyExpression));

            var getMethod = property.GetGetMethod(true);
            if (getMethod != null && getMethod.IsStatic)
                throw new ArgumentException("The referenced property is a static property.", nameof(propertyExpression));

            return memberExpression.Member.Name;
        }
    }
}
