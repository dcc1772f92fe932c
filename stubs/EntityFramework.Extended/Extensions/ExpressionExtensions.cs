// Stand-in for EntityFramework.Extended (assembly EntityFramework.Extended, namespace
// EntityFramework.Extensions), written from the callers in this project: walking an expression tree.
using System;
using System.Linq.Expressions;

namespace EntityFramework.Extensions
{
    /// <summary>
    /// Helpers on expression trees.
    /// </summary>
    public static class ExpressionExtensions
    {
        /// <summary>
        /// Walks <paramref name="expression"/> and gives each node of type <typeparamref name="T"/>
        /// to <paramref name="visitor"/>, which returns the node to keep in its place; returns the
        /// resulting tree.
        /// </summary>
        public static Expression Visit<T>(this Expression expression, Func<T, Expression> visitor) where T : Expression
        {
            if (visitor == null)
            {
                throw new ArgumentNullException("visitor");
            }

            return expression == null ? null : new TypedVisitor<T>(visitor).Visit(expression);
        }

        private sealed class TypedVisitor<T> : ExpressionVisitor where T : Expression
        {
            private readonly Func<T, Expression> _visitor;

            public TypedVisitor(Func<T, Expression> visitor)
            {
                _visitor = visitor;
            }

            public override Expression Visit(Expression node)
            {
                var visited = base.Visit(node);
                var typed = visited as T;
                return typed != null ? _visitor(typed) : visited;
            }
        }
    }
}
