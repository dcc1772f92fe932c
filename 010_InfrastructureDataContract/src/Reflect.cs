using System;
using System.Linq.Expressions;

namespace Infrastructure.DataContract
{
    /// <summary>
    /// Names of members read from lambda expressions.
    /// </summary>
    public static class Reflect
    {
        /// <summary>
        /// Returns "Name" for () =&gt; Name, the property or field the expression reads.
        /// </summary>
        public static string ExtractPropertyName<T>(Expression<Func<T>> propertyExpression)
        {
            if (propertyExpression == null)
            {
                throw new ArgumentNullException(nameof(propertyExpression));
            }

            var body = propertyExpression.Body as MemberExpression;
            if (body == null)
            {
                throw new ArgumentException("The expression does not read a member.", nameof(propertyExpression));
            }

            return body.Member.Name;
        }
    }
}
