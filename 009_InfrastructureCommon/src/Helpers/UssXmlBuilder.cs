/*
 * Serializes an object graph into XML whose element names come from the Name of UssIncluded
 * attributes, the form UssDataContractBuilder reads back. BuildXml makes a root element named
 * after the object's type and hands it to BuildListAttribute. That method recurses through
 * properties, dictionaries and sequences, appending one element per value through AppendChild.
 * Build turns the resulting document into a string. The node variable moves onto each new child
 * and is reset to the parent after every property or item, so siblings stay on the same level.
 */
namespace Infrastructure.Common.Helpers
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.Serialization;
    using System.Xml;

    using DataContract.Attributes;

    using Resources;

    public static class UssXmlBuilder
    {
        private const string RootNamespace = "http://www.vendor.example/{0}";

        /// <summary>
        /// Returns null for a null contract; any failure is written to the console and rethrown
        /// unchanged.
        /// </summary>
        public static string Build(object dataContract)
        {
            try
            {
                var xmlDocument = BuildXml(dataContract);
                if (xmlDocument == null)
                {
                    return null;
                }

                string aXml;

                using (var stringWriter = new StringWriter())
                using (var xmlWriter = new XmlTextWriter(stringWriter))
                {
                    xmlDocument.WriteTo(xmlWriter);
                    aXml = stringWriter.ToString();
                    xmlWriter.Close();
                    stringWriter.Close();
                }

                return aXml;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);

                throw;
            }
        }

        public static XmlDocument BuildXml(object dataContract)
        {
            if (dataContract == null)
            {
                return null;
            }

            var xmlDocument = new XmlDocument();

            var type = dataContract.GetType();

            var typeAttribute = GetCustomAttribute(type);

            // The root name is the type's UssIncluded Name when set, otherwise the CLR type name.
            var rootElement = xmlDocument.CreateElement(typeAttribute != null && !string.IsNullOrEmpty(typeAttribute.Name) ? typeAttribute.Name : type.Name);

            // The xmlns value is RootNamespace with the lower-cased root name filled in.
            rootElement.SetAttribute("xmlns", string.Format(RootNamespace, rootElement.Name.ToLower()));

            xmlDocument.AppendChild(rootElement);

            BuildListAttribute(xmlDocument, dataContract, rootElement);

            return xmlDocument;
        }

        /// <summary>
        /// Decides by the runtime value, in this order: basic values, dictionaries, other generic
        /// sequences, and finally ordinary objects, whose properties are written one by one. Null
        /// data writes nothing.
        /// </summary>
        private static void BuildListAttribute(XmlDocument document, object data, XmlNode node)
        {
            if (data == null)
            {
                return;
            }

            // This check comes before IEnumerable because string is itself enumerable. A basic
            // value becomes an element named after its own text, e.g. abc gives <abc>abc</abc>.
            if (IsBasicType(data.GetType()))
            {
                AppendChild(document, node, data.ToString(), data);

                return;
            }

            var parentNode = node;

            if (data is IEnumerable enumerable)
            {
                // Each pair is wrapped in a KeyValueOfStringString element with Key and Value
                // children, the two-child shape the reader turns back into a dictionary.
                if (enumerable is Dictionary<string, string>)
                {
                    var typeArgs = enumerable.GetType().GetGenericArguments();
                    var keyType = typeArgs[0];
                    var valueType = typeArgs[1];

                    foreach (var item in enumerable)
                    {
                        node = AppendChild(document, parentNode, "KeyValueOf" + keyType.Name + valueType.Name, null);
                        var keyValuePair = (KeyValuePair<string, string>)item;
                        AppendChild(document, node, "Key", keyValuePair.Key);
                        AppendChild(document, node, "Value", keyValuePair.Value);
                    }
                }
                else if (enumerable.GetType().GetInterfaces().Any(t => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IEnumerable<>)))
                {
                    // Only enumerables implementing IEnumerable<> are written; null items are
                    // skipped.
                    foreach (var item in enumerable)
                    {
                        if (item != null)
                        {
                            // Loose KeyValuePair items write Key and Value straight under the
                            // current node, with no wrapper element.
                            if (item is KeyValuePair<string, string>)
                            {
                                var keyValuePair = (KeyValuePair<string, string>)item;
                                AppendChild(document, node, "Key", keyValuePair.Key);
                                AppendChild(document, node, "Value", keyValuePair.Value);
                            }
                            else
                            {
                                var itemType = item.GetType();

                                if (IsBasicType(itemType))
                                {
                                    // Basic items are named by their runtime type, e.g. String or
                                    // Int32.
                                    node = AppendChild(document, node, itemType.Name, item);
                                }
                                else
                                {
                                    var itemTypeAttribute = GetCustomAttribute(itemType);

                                    // Same naming rule as the root: the UssIncluded Name when set,
                                    // otherwise the type name.
                                    var name = itemTypeAttribute != null && !string.IsNullOrEmpty(itemTypeAttribute.Name) ? itemTypeAttribute.Name : itemType.Name;

                                    node = AppendChild(document, node, name, null);

                                    BuildListAttribute(document, item, node);
                                }
                            }

                            // Resetting to the parent keeps the next item a sibling instead of
                            // nesting it under this one.
                            node = parentNode;
                        }
                    }
                }
            }
            else
            {
                // Only readable properties carrying both DataMember and UssIncluded are written,
                // and properties holding null are left out.
                var properties = data.GetType()
                    .GetProperties()
                    .Where(IsUssIncluded)
                    .Select(p => new UssIncludedItem(p, GetCustomAttribute(p)))
                    .ToArray();

                foreach (var property in properties)
                {
                    if (property.Property.CanRead)
                    {
                        var propertyValue = property.Property.GetValue(data, null);

                        if (propertyValue != null)
                        {
                            // Decided by the declared property type, so an object-typed property
                            // is written through ToString.
                            if (IsBasicType(property.Property.PropertyType))
                            {
                                BuildSingleAttribute(property.Property, propertyValue, property.Attribute.Name, document, node);
                            }
                            else if (property.Property.PropertyType == typeof(byte[]))
                            {
                                // An array never passes IsBasicType, so byte[] lands here and is
                                // written as one Base64String child element instead of one element
                                // per byte.
                                var base64String = Convert.ToBase64String((byte[])propertyValue);

                                node = AppendChild(document, node, property.Attribute.Name, null);

                                AppendChild(document, node, "Base64String", base64String);
                            }
                            else
                            {
                                node = AppendChild(document, node, property.Attribute.Name, null);

                                BuildListAttribute(document, propertyValue, node);
                            }
                        }
                    }

                    node = parentNode;
                }
            }
        }

        private static bool IsUssIncluded(MemberInfo memberInfo)
        {
            return memberInfo.IsDefined(typeof(DataMemberAttribute), false) && memberInfo.IsDefined(typeof(UssIncluded), false);
        }

        private static UssIncluded GetCustomAttribute(MemberInfo memberInfo)
        {
            return memberInfo.GetCustomAttributes(typeof(UssIncluded), false).Cast<UssIncluded>().FirstOrDefault();
        }

        /// <summary>
        /// Booleans are written in lower case: bool.TrueString is True, which becomes true.
        /// </summary>
        private static void BuildSingleAttribute(PropertyInfo propertyInfo, object propertyValue, string attributeName, XmlDocument document, XmlNode node)
        {
            var value = propertyValue != null && IsBoolean(propertyInfo.PropertyType) ? propertyValue.ToString() == bool.TrueString ? "true" : "false" : propertyValue;

            AppendChild(document, node, attributeName, value);
        }

        /// <summary>
        /// Every value type counts, including enums, DateTime, Guid and nullable types, so all of
        /// them end up as text.
        /// </summary>
        private static bool IsBasicType(Type type)
        {
            return type.IsValueType || type == typeof(string) || type == typeof(object);
        }

        private static bool IsBoolean(Type type)
        {
            return type == typeof(bool) || type == typeof(bool?);
        }

        /// <summary>
        /// Returns the new element so callers can nest under it; an empty or null name appends
        /// nothing and returns the parent.
        /// </summary>
        private static XmlNode AppendChild(XmlDocument document, XmlNode node, string name, object value)
        {
            if (string.IsNullOrEmpty(name))
            {
                return node;
            }

            // EncodeName escapes characters not allowed in names, e.g. a space becomes _x0020_.
            var element = document.CreateElement(XmlConvert.EncodeName(name));

            node.AppendChild(element);

            if (value != null)
            {
                // DateTime, decimal, double and short use the invariant culture so the reader's
                // invariant parsing accepts them; other values use their own ToString.
                element.InnerText = value is DateTime
                    ? ((DateTime)value).ToString(CultureInfo.InvariantCulture)
                    : value is decimal
                        ? ((decimal)value).ToString(CultureInfo.InvariantCulture)
                        : value is double
                            ? ((double)value).ToString(CultureInfo.InvariantCulture)
                            : value is short ? ((short)value).ToString(CultureInfo.InvariantCulture) : value.ToString();
            }

            return element;
        }
    }
}
