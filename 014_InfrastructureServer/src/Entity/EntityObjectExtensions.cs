/*
 * Returns the name of the property a lambda such as x => x.Name selects, or null when the body is
 * not a property access or the property belongs to an unrelated type.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;

namespace Infrastructure.Server.Entity
{
	public static class EntityObjectExtensions
	{
		public static string GetPropertyName<TSource, TProperty>(
			 this TSource source,
			 Expression<Func<TSource, TProperty>> propertyLambda)
		{
			var type = typeof(TSource);

			if (!(propertyLambda.Body is MemberExpression member))
			{
				return null;
			}

			if (!(member.Member is PropertyInfo propInfo))
			{
				return null;
			}

			if (type != propInfo.ReflectedType && !type.IsSubclassOf(propInfo.ReflectedType))
			{
				return null;
			}

			return propInfo.Name;
		}
	}
}
