/*
 * Gives typed access to an IGenericDictionnary keyed by type name. Every generic helper uses
 * typeof(T).Name as the key, so each short type name has at most one entry. Two types with the
 * same name in different namespaces share a key.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Infrastructure.Common.Collection
{
    public static class GenericDictionnaryExtensions
    {
        public static string TypeName<T>()
        {
            return typeof(T).Name;
        }

        public static bool Contains<T>(this IGenericDictionnary parameter)
        {
            return parameter.ContainsKey(TypeName<T>());
        }

        public static T Item<T>(this IGenericDictionnary parameter)
        {
            // The cast throws if the stored value is not a T.
            return (T)parameter[TypeName<T>()];
        }

        /// <summary>
        /// Reads the entry named after the property in the lambda and assigns it by reflection. For
        /// example, () =&gt; obj.Total reads parameter["Total"] into instance.Total. The lambda
        /// body must be a property access.
        /// </summary>
        public static void SetProperty<T>(this IGenericDictionnary parameter, object instance, Expression<Func<T>> expression)
        {
            var member = ExtractMemberExpression(expression);
            var name = member.Member.Name;
            (member.Member as System.Reflection.PropertyInfo).SetValue(instance, parameter[name], null);
        }

        /// <summary>
        /// Overwrites any existing entry, whereas Add throws when the key already exists.
        /// </summary>
        public static void SetItem<T>(this IGenericDictionnary parameter, T value)
        {
            ((IDictionary<string, object>)parameter)[TypeName<T>()] = value;
        }

        public static void Add<T>(this IGenericDictionnary parameter, T value)
        {
            ((IDictionary<string, object>)parameter).Add(TypeName<T>(), value);
        }

        public static void Remove<T>(this IGenericDictionnary parameter)
        {
            parameter.Remove(TypeName<T>());
        }

        private static MemberExpression ExtractMemberExpression<T>(Expression<Func<T>> propertyExpression)
        {
            return propertyExpression.Body as MemberExpression;
        }
    }
}
