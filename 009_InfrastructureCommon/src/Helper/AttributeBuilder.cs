/*
 * Walks an object graph by reflection and collects a TTypeItem for each readable property that
 * carries TAttribute and has a value type, string or object type. Each item takes its tag from the
 * attribute and its value from the formatted property text. RetrieveMetaData resets the shared
 * lists, recurses through collections and nested objects, and returns the accumulated list.
 * Because that state lives on the instance, calls on one builder must not overlap. Subclasses can
 * transform values before formatting by overriding AdaptMetadataValue.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;

namespace Infrastructure.Common.Helper
{
    using Exception = System.Exception;
    public class AttributeBuilder<TTypeItem, TAttribute>
        where TTypeItem : IMetaDataItem, new()
        where TAttribute : Attribute, IAttributeData
    {
        /// <summary>
        /// Results of the current call; the same list instance is returned and then cleared by the
        /// next call, so a caller holding it sees its contents change.
        /// </summary>
        private readonly List<TTypeItem> _metaDataItems = new List<TTypeItem>();
        /// <summary>
        /// Objects already visited in the current walk, compared with Contains (Equals), which
        /// stops cycles; it is cleared once the walk ends.
        /// </summary>
        private readonly List<object> _processingItems = new List<object>();
        private bool _retrieveEmptyValue;

        /// <summary>
        ///     Create a list of Data.MetaDataItem from all the properties of the object.Type tagged  with a PrintingMetaData.
        /// </summary>
        /// <param name="retrieveEmptyValue"></param>
        /// <param name="data">string, object, or list of object</param>
        /// <returns>MetaDataItem list with the data extracted from the object.Type properties</returns>
        public List<TTypeItem> RetrieveMetaData(bool retrieveEmptyValue, params object[] data)
        {
            _retrieveEmptyValue = retrieveEmptyValue;
            _metaDataItems.Clear();
            // The params array is itself IEnumerable, so each argument is walked as one element.
            BuildListAttribute(data);
            _processingItems.Clear();
            return _metaDataItems;
        }

        private void BuildListAttribute(object data)
        {
            if (data == null)
                return;

            // Values, strings and plain objects are never searched for tagged properties, so a
            // top-level argument or collection element of such a type adds nothing.
            if (IsBasicType(data.GetType()))
                return;

            // prevent infinite loop
            if (_processingItems.Contains(data))
                return;

            _processingItems.Add(data);
            // Collections are walked element by element, and the collection object's own
            // properties are not inspected.
            var enumerable = data as IEnumerable;
            if (enumerable != null)
            {
                foreach (object element in enumerable)
                {
                    BuildListAttribute(element);
                }
            }
            else
            {
                foreach (PropertyInfo propertyInfo in data.GetType().GetProperties())
                {
                    if (propertyInfo.CanRead)
                    {
                        object propertyValue = null;
                        try
                        {
                            // If the getter throws, the error is passed to
                            // ManageBuildAttributeException; if that call returns, propertyValue
                            // stays null and the property is treated as empty.
                            propertyValue = propertyInfo.GetValue(data, null);
                        }
                        catch (Exception ex)
                        {
                            ManageBuildAttributeException(propertyInfo, ex);
                        }

                        // The choice uses the declared type, so a property declared as object is
                        // formatted directly even when it holds a nested object.
                        if (IsBasicType(propertyInfo.PropertyType))
                        {
                            BuildSingleAttribute(propertyInfo, propertyValue);
                        }
                        else
                        {
                            BuildListAttribute(propertyValue);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reports the failing getter as type plus method name, for example "Shop.Order.get_Total",
        /// and falls back to the reflected type, then to placeholder names.
        /// </summary>
        private void ManageBuildAttributeException(PropertyInfo propertyInfo, Exception ex)
        {
            string declaringTypeName = propertyInfo.DeclaringType != null &&
                                       !string.IsNullOrEmpty(propertyInfo.DeclaringType.FullName)
                ? propertyInfo.DeclaringType.FullName
                : null;

            if (string.IsNullOrEmpty(declaringTypeName))
            {
                declaringTypeName = propertyInfo.ReflectedType != null &&
                                    !string.IsNullOrEmpty(propertyInfo.ReflectedType.FullName)
                    ? propertyInfo.ReflectedType.FullName
                    : "UnknowClassName";
            }

            string getMethodName = propertyInfo.GetMethod != null &&
                                   !string.IsNullOrEmpty(propertyInfo.GetMethod.Name)
                ? propertyInfo.GetMethod.Name
                : "UnknownMethodName";

            ExceptionHelper.ManageException(
                new Exception(
                    string.Format("Error generating report values : {0}.{1}.", declaringTypeName, getMethodName),
                    ex), ErrorCode.PrintDataOutOfRange, null);
        }

        private void BuildSingleAttribute(PropertyInfo propertyInfo, object propertyValue)
        {
            // Only properties carrying TAttribute produce items; other basic-typed properties are
            // skipped.
            var printingAttribute = Attribute.GetCustomAttribute(propertyInfo, typeof(TAttribute));
            if (printingAttribute == null)
                return;
            // A value whose ToString() is empty counts as empty, like null; such values are kept,
            // with an empty string, only when retrieveEmptyValue was true.
            var emptyValue = (propertyValue == null || propertyValue.ToString() == string.Empty);
            if (emptyValue && !_retrieveEmptyValue)
                return;

            var printAttributeData = (TAttribute)printingAttribute;

            var metaDataItem = new TTypeItem
            {
                MetaDataTag = printAttributeData.PropertyName,
                MetaDataValue =
                    emptyValue
                        ? string.Empty
                        : GetStringFormattedValue(propertyValue, printAttributeData.FormatSpecifier,
                            printAttributeData.FormatterType,
                            !printAttributeData.SkipAdaptValue, printAttributeData.FormatInvariantCulture)
            };

            // Contains relies on TTypeItem's Equals, so items that compare equal are added only
            // once.
            if (!_metaDataItems.Contains(metaDataItem))
            {
                _metaDataItems.Add(metaDataItem);
            }
        }

        /// <summary>
        /// Hook called before formatting unless the attribute sets SkipAdaptValue; the base
        /// implementation leaves the value unchanged.
        /// </summary>
        protected virtual void AdaptMetadataValue(ref object propertyValue)
        {
        }

        private static bool IsBasicType(Type type)
        {
            // Nullable types are value types, so a property such as int? also counts as basic.
            return type.IsValueType || (type == typeof(string)) || (type == typeof(object));
        }

        private string GetStringFormattedValue(object propertyValue, string format, Type formatterType, bool adaptValue, bool formatInvariantCulture)
        {
            if (adaptValue)
            {
                AdaptMetadataValue(ref propertyValue);
            }

            // A format specifier applies only to IFormattable values; a null provider means the
            // current culture, so 12.5m with "F2" gives "12.50" invariantly but "12,50" in some
            // cultures.
            if (format != null)
            {
                var formattable = propertyValue as IFormattable;
                if (formattable != null)
                {
                    return formattable.ToString(format, formatInvariantCulture ? CultureInfo.InvariantCulture : null);
                }
            }

            // A new formatter is created for every value; a type that does not implement
            // IFormatter falls through to ToString.
            if (formatterType != null)
            {
                var formatter = Activator.CreateInstance(formatterType) as IFormatter;
                if (formatter != null)
                {
                    return formatter.Format(propertyValue);
                }
            }
            // The value is non-null on entry because the caller handles empty values before
            // formatting.
            return propertyValue.ToString();
        }
    }
}
