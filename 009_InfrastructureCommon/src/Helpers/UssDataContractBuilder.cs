/*
 * Rebuilds an object graph from XML by matching element names to the Name of UssIncluded
 * attributes on public properties, the read side of the format UssXmlBuilder writes. Build parses
 * a string and hands the document to BuildDataContract. That method either fills a list-based
 * collection contract item by item or starts recursion at the root element. ParseXml walks each
 * element: text content is converted to the property type, while element content creates a nested
 * array, dictionary, list or contract, assigns it and recurses into the children. Iterate creates
 * list and array items, picking a subtype per item from its element name.
 */
namespace Infrastructure.Common.Helpers
{
    using Infrastructure.DataContract;
    using Infrastructure.DataContract.Attributes;

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.Serialization;
    using System.Xml;

    public class UssDataContractBuilder
    {
        /// <summary>
        /// Null input gives null; malformed XML makes LoadXml throw.
        /// </summary>
        public static T Build<T>(string document)
            where T: class, new()
        {
            if (document == null)
            {
                return null;
            }

            var xmlDocument = new XmlDocument();

            xmlDocument.LoadXml(document);

            return BuildDataContract<T>(xmlDocument);
        }

        public static T BuildDataContract<T>(XmlDocument xmlDocument)
            where T: class, new()
        {
            if (xmlDocument == null)
            {
                return null;
            }

            var dataContract = new T();

            // Not null only for a type marked CollectionDataContract that derives from a List<>;
            // the result is that list's item type.
            var collectionDataContractType = GetCollectionDataContractType(dataContract.GetType());

            if (collectionDataContractType != null)
            {
                // FirstChild is taken as the root element, so the document has to start with that
                // element rather than a declaration or comment. Each child of the root becomes one
                // item.
                if (xmlDocument.FirstChild.ChildNodes.Count > 0)
                {
                    var firstNode = xmlDocument.FirstChild.ChildNodes[0];

                    // The property is looked up once, by the first child's element name among the
                    // collection type's properties, and the same one is passed for every item;
                    // when none matches, items are filled from their own children.
                    var itemProperty = dataContract.GetType()
                        .GetProperties()
                        .FirstOrDefault(property => IsUssIncluded(property, firstNode.Name));

                    foreach (XmlNode childNode in xmlDocument.FirstChild.ChildNodes)
                    {
                        var childDataContract = Activator.CreateInstance(collectionDataContractType);

                        ParseXml(childNode, itemProperty, childDataContract);

                        ((System.Collections.IList)dataContract).Add(childDataContract);
                    }
                }
            }
            else
            {
                // The root element's name is matched against the contract's own properties.
                // Usually none matches, so no container is created and the root's children are
                // mapped straight onto the new contract.
                ParseXml(xmlDocument.FirstChild, dataContract);
            }

            return dataContract;
        }

        private static void ParseXml(XmlNode node, object dataContract)
        {
            var property = dataContract.GetType()
                .GetProperties()
                .FirstOrDefault(p => IsUssIncluded(p, node.Name));

            ParseXml(node, property, dataContract);
        }

        /// <summary>
        /// Works on one element at a time. Empty elements and elements with empty text set nothing,
        /// so the property keeps its default. Nullable property types are unwrapped first, so int?
        /// is handled like int.
        /// </summary>
        private static void ParseXml(XmlNode node, PropertyInfo property, object dataContract)
        {
            var type = property == null ? null : Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;

            // Text content: the property is set from the text according to its type.
            if (node.HasChildNodes && node.FirstChild.NodeType == XmlNodeType.Text && !string.IsNullOrEmpty(node.InnerText))
            {
                if (property != null)
                {
                    if (type == typeof(string))
                    {
                        property.SetValue(dataContract, node.InnerText);
                    }
                    else if (type.IsEnum)
                    {
                        // Enum text may be a member name or a number, since Enum.Parse accepts
                        // both.
                        property.SetValue(dataContract, Enum.Parse(type, node.InnerText));
                    }
                    else if (type == typeof(Guid))
                    {
                        property.SetValue(dataContract, new Guid(node.InnerText));
                    }
                    else if (type == typeof(DateTime))
                    {
                        // Numbers and dates are parsed with the invariant culture, matching how
                        // UssXmlBuilder writes them.
                        property.SetValue(dataContract, DateTime.Parse(node.InnerText, CultureInfo.InvariantCulture));
                    }
                    else if (type == typeof(decimal))
                    {
                        property.SetValue(dataContract, decimal.Parse(node.InnerText, CultureInfo.InvariantCulture));
                    }
                    else if (type == typeof(double))
                    {
                        property.SetValue(dataContract, double.Parse(node.InnerText, CultureInfo.InvariantCulture));
                    }
                    else if (type == typeof(short))
                    {
                        property.SetValue(dataContract, short.Parse(node.InnerText, CultureInfo.InvariantCulture));
                    }
                    else
                    {
                        // Any other type, such as int or bool, goes through its TypeDescriptor
                        // converter.
                        var converter = TypeDescriptor.GetConverter(type);

                        property.SetValue(dataContract, converter.ConvertFrom(node.InnerText));
                    }
                }
            }
            else if (node.HasChildNodes && node.FirstChild.NodeType == XmlNodeType.Element)
            {
                // Element content: a container object is created from the property type when it is
                // one of the handled shapes.
                object childDataContract = null;

                if (property != null)
                {
                    if (type.IsArray)
                    {
                        // A single Base64String child is how UssXmlBuilder writes a byte array, so
                        // it is decoded in one step instead of item by item.
                        if (node.ChildNodes.Count == 1 && node.ChildNodes[0].Name == "Base64String")
                        {
                            childDataContract = Convert.FromBase64String(node.ChildNodes[0].InnerText);
                        }
                        else
                        {
                            childDataContract = Array.CreateInstance(type.GetElementType(), node.ChildNodes.Count);

                            Iterate(node, type, (e, i) => ((Array)childDataContract).SetValue(e, i));
                        }
                    }
                    else if (type == typeof(Dictionary<string, string>))
                    {
                        var dictionary = new Dictionary<string, string>();

                        // Entries without exactly two children, a key then a value, are skipped; a
                        // repeated key overwrites the earlier value.
                        foreach (XmlNode childNode in node.ChildNodes)
                        {
                            if (childNode.ChildNodes.Count == 2)
                            {
                                dictionary[childNode.ChildNodes[0].InnerText] = childNode.ChildNodes[1].InnerText;
                            }
                        }

                        childDataContract = dictionary;
                    }
                    else if (
                        (type.IsGenericType && (type.GetGenericTypeDefinition().IsAssignableFrom(typeof(BindingList<>).GetGenericTypeDefinition()) || type.GetGenericTypeDefinition().IsAssignableFrom(typeof(List<>).GetGenericTypeDefinition()))))
                    {
                        // Types whose generic definition matches List<> or BindingList<> are
                        // created empty and filled by Iterate through Add.
                        childDataContract = Activator.CreateInstance(type);

                        Iterate(node, type, (e, i) => ((System.Collections.IList)childDataContract).Add(e));
                    }
                    else if (
                        type.BaseType != null &&
                        type.BaseType.IsGenericType &&
                        (type.BaseType.GetGenericTypeDefinition().IsAssignableFrom(typeof(BindingList<>).GetGenericTypeDefinition()) || type.BaseType.GetGenericTypeDefinition().IsAssignableFrom(typeof(List<>).GetGenericTypeDefinition())))
                    {
                        // A class deriving from such a list is handled the same way, with the item
                        // type read from its base type.
                        childDataContract = Activator.CreateInstance(type);

                        Iterate(node, type.BaseType, (e, i) => ((System.Collections.IList)childDataContract).Add(e));
                    }
                    else if (IsDataContract(type))
                    {
                        // A nested contract is only created here; its members are filled by the
                        // loop below.
                        childDataContract = Activator.CreateInstance(type);
                    }
                }

                // When a container was made, it becomes the target for the children. Otherwise the
                // children are mapped onto the current object, which flattens any unhandled type
                // into its parent.
                if (childDataContract != null)
                {
                    property.SetValue(dataContract, childDataContract);

                    dataContract = childDataContract;
                }

                var properties = dataContract.GetType()
                    .GetProperties()
                    .Where(IsUssIncluded)
                    .Select(p => new UssIncludedItem(p, GetCustomAttribute(p)))
                    .ToArray();

                // SingleOrDefault throws when two properties share the same UssIncluded name;
                // child elements that match no property are ignored.
                foreach (XmlNode childNode in node.ChildNodes)
                {
                    var item = properties.SingleOrDefault(includedItem => includedItem.Attribute.Name == childNode.Name);

                    if (item != null && item.Property != null)
                    {
                        ParseXml(childNode, item.Property, dataContract);
                    }
                }
            }
        }

        /// <summary>
        /// E.g. a class marked CollectionDataContract deriving from List&lt;Foo&gt; gives Foo; any
        /// other type gives null.
        /// </summary>
        private static Type GetCollectionDataContractType(Type type)
        {
            if (type.GetCustomAttributes().Any(a => a is CollectionDataContractAttribute) && type.BaseType != null && type.BaseType.IsGenericType && type.BaseType.GetGenericTypeDefinition().IsAssignableFrom(typeof(List<>).GetGenericTypeDefinition()))
            {
                return type.BaseType.GenericTypeArguments[0];
            }

            return null;

        }

        /// <summary>
        /// Creates one item per child element and hands it to addCallback with its index before
        /// filling it. Items that are not strings are then filled through ParseXml.
        /// </summary>
        private static void Iterate(XmlNode node, Type type, Action<object, int> addCallback)
        {
            var genericArgType = type.IsArray ? type.GetElementType() : type.GenericTypeArguments[0];

            for (var i = 0; i < node.ChildNodes.Count; i++)
            {
                var mustParseXml = true;

                object item;

                if (genericArgType == typeof(string))
                {
                    // A string item takes the text of the item element's first child, or that
                    // child's name when the text is empty, and null when the item element has no
                    // children.
                    item = node.ChildNodes[i].HasChildNodes ? string.IsNullOrEmpty(node.ChildNodes[i].ChildNodes[0].InnerText) ? node.ChildNodes[i].ChildNodes[0].Name : node.ChildNodes[i].ChildNodes[0].InnerText : null;

                    mustParseXml = false;
                }
                else
                {
                    // When the element name does not start with the declared item type's name, a
                    // subtype called element name plus "DataContract" is looked up for that item.
                    var itemType = genericArgType;
                    if (!genericArgType.Name.StartsWith(node.ChildNodes[i].Name))
                    {
                        // Locating a class of the correct type as designated by the XML string

                        var correctType = genericArgType.Assembly.GetTypes().FirstOrDefault(t => t != type && genericArgType.IsAssignableFrom(t) && t.Name == node.ChildNodes[i].Name + nameof(DataContract));

                        // E.g. with declared item type AnimalDataContract and element Dog, the
                        // name does not start with Dog, so DogDataContract is used if it derives
                        // from AnimalDataContract in the same assembly; without a match the
                        // declared type is kept.
                        if (correctType != null)
                        {
                            itemType = correctType;
                        }
                    }

                    // The chosen type needs a public parameterless constructor for
                    // Activator.CreateInstance.
                    item = Activator.CreateInstance(itemType);
                }

                addCallback(item, i);

                if (mustParseXml)
                {
                    // The two-argument overload looks for a property named like the item element
                    // itself; normally none exists, so the item's children fill the item.
                    ParseXml(node.ChildNodes[i], item);
                }
            }
        }

        /// <summary>
        /// True for types marked DataContract or CollectionDataContract, and for DataContractBase
        /// and its subclasses.
        /// </summary>
        private static bool IsDataContract(Type type)
        {
            return type.GetCustomAttributes().Any(a => a is DataContractAttribute || a is CollectionDataContractAttribute) || type.IsSubclassOf(typeof(DataContractBase)) || type == typeof(DataContractBase);
        }

        private static UssIncluded GetCustomAttribute(MemberInfo memberInfo)
        {
            // Only attributes declared directly on the member are considered, not inherited ones.
            return memberInfo.GetCustomAttributes(typeof(UssIncluded), false).Cast<UssIncluded>().FirstOrDefault();
        }

        /// <summary>
        /// Unlike the writer, only UssIncluded is required here, not DataMember.
        /// </summary>
        private static bool IsUssIncluded(MemberInfo memberInfo)
        {
            return memberInfo.IsDefined(typeof(UssIncluded), false);
        }

        private static bool IsUssIncluded(PropertyInfo propertyInfo, string name)
        {
            var attribute = GetCustomAttribute(propertyInfo);

            return attribute != null && attribute.Name == name;
        }
    }

    /// <summary>
    /// Pairs a property with its UssIncluded attribute so the name lookup is done once per
    /// property; both builders use it.
    /// </summary>
    public class UssIncludedItem
    {
        public UssIncludedItem(PropertyInfo property, UssIncluded attribute)
        {
            this.Property = property;

            this.Attribute = attribute;
        }

        public UssIncluded Attribute { get; private set; }

        public PropertyInfo Property { get; private set; }
    }
}
