using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Infrastructure.DataContract.Validator
{
    /// <summary>
    /// Finds the properties that take part in a rule spread over several fields: the ones whose
    /// attribute of the given type has the same GroupId.
    /// </summary>
    internal static class ValidationGroup
    {
        /// <summary>
        /// The public properties of <paramref name="instance"/> with an attribute <typeparamref name="TAttribute"/>
        /// that <paramref name="match"/> accepts, each with that attribute.
        /// </summary>
        public static IEnumerable<KeyValuePair<PropertyInfo, TAttribute>> Members<TAttribute>(object instance, Func<TAttribute, bool> match)
            where TAttribute : Attribute
        {
            if (instance == null)
            {
                return Enumerable.Empty<KeyValuePair<PropertyInfo, TAttribute>>();
            }

            return instance.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Select(p => new KeyValuePair<PropertyInfo, TAttribute>(p, p.GetCustomAttributes(typeof(TAttribute), true).Cast<TAttribute>().FirstOrDefault(match)))
                .Where(pair => pair.Value != null)
                .ToList();
        }

        /// <summary>
        /// Null is empty; so is a blank string unless <paramref name="acceptEmptyValue"/> is set.
        /// </summary>
        public static bool IsEmpty(object value, bool acceptEmptyValue = false)
        {
            var text = value as string;
            return value == null || (text != null && !acceptEmptyValue && string.IsNullOrWhiteSpace(text));
        }
    }
}
