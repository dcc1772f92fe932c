using System;
using System.Linq.Expressions;

namespace Pharmacy.Presentation.Module.Communications.Utils
{
    /// <summary>
    /// Names of members taken from lambda expressions, so renames are checked by the compiler.
    /// </summary>
    public static class ExToString
    {
        /// <summary>
        /// The name of the member the expression reads, e.g. "Name" for c =&gt; c.Name.
        /// </summary>
        public static string MemberName<T>(Expression<Func<T, object>> expression)
        {
            var body = expression.Body;
            var unary = body as UnaryExpression;
            if (unary != null)
            {
                body = unary.Operand;
            }

            return ((MemberExpression)body).Member.Name;
        }
    }
}
