using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Dynamic;
using System.Linq;
using System.Xml.Linq;
using System.Web.Script.Serialization;

namespace Infrastructure.Common.Converter
{
    /// <summary>
    /// JSON to Expando object converter.
    /// Return a dynamic object with specified JSON properties for easy usage.
    /// </summary>
    public static class DataInterchangeFormatConverter
    {
        /// <summary>
        /// Convert Dynamic object to XML
        /// </summary>
        /// <param name="node"></param>
        /// <param name="nodeName"></param>
        /// <returns></returns>
        public static XElement ToXml(ExpandoObject node, string nodeName)
        {
            XElement returnValue = new XElement(nodeName);
            foreach (var item in node)
            {
                if (item.Value is ExpandoObject)
                    returnValue.Add(ToXml((ExpandoObject)item.Value, item.Key));
                else if (item.Value != null && item.Value.GetType() == typeof(List<object>))
                {
                    // ExpandoObject items recurse into ToXml; other items are written as plain elements.
                    foreach (object subItem in ((List<object>)item.Value))
                        returnValue.Add(subItem is ExpandoObject ? ToXml((ExpandoObject)subItem, item.Key) : new XElement(item.Key, subItem));
                }
                else
                    returnValue.Add(new XElement(item.Key, item.Value));
            }

            return returnValue;
        }

        /// <summary>
        /// Convert Expando object to JSON
        /// </summary>
        /// <param name="expandoObject">The expando object.</param>
        /// <returns></returns>
        public static string ToJson(ExpandoObject expandoObject)
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            // The converter has to be registered before Serialize, otherwise an ExpandoObject
            // would not go through ExpandoJsonConverter.
            serializer.RegisterConverters(new[] { new ExpandoJsonConverter() });
            return serializer.Serialize(expandoObject);
        }

        /// <summary>
        /// Convert JSON string to a Expando objecty
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        public static ExpandoObject ToExpando(string json)
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            serializer.RegisterConverters(new[] { new ExpandoJsonConverter() });

            return serializer.Deserialize<ExpandoObject>(json);
        }

        /// <summary>
        /// Convert JSON string to a IEnumerable<ExpandoObject>
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        public static IEnumerable<ExpandoObject> ToExpandoEnumerable(string json)
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            serializer.RegisterConverters(new[] { new ExpandoJsonConverter() });

            // Each array element of type ExpandoObject is built through the registered converter,
            // so the input must be a JSON array of objects.
            return serializer.Deserialize<IEnumerable<ExpandoObject>>(json);
        }

        /// <summary>
        /// Conver XML to a Expando object
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public static ExpandoObject ToExpando(XElement node)
        {
            // A null node yields null rather than an empty object, which lets the nested recursive
            // calls pass through.
            if (node == null)
                return null;

            dynamic returnValue = new ExpandoObject();
            foreach (var element in node.Elements())
            {
                // An element counts as a list when it has a type attribute equal to "list" (name
                // and value compared case-insensitively), or when it has several children that all
                // share one local name. So <a><b>1</b><b>2</b></a> becomes a list, while
                // <a><b>1</b></a> with a single child stays a keyed object.
                var isList = element.Attributes().Where(a => String.Equals(a.Name.LocalName, "type", StringComparison.InvariantCultureIgnoreCase)).Select(a => a.Value.ToLower()).FirstOrDefault() == "list" || element.Elements().Count() > 1 && element.Elements().GroupBy(n => n.Name.LocalName).Count() == 1;
                var dictionary = returnValue as IDictionary<string, object>;
                var values = new List<object>();

                if (isList)
                {
                    // Nested elements recurse, while leaf elements are stored as trimmed strings
                    // and lose their original type.
                    values.AddRange(element.Elements().Select(item => item.HasElements ? (object)ToExpando(item) : item.Value.Trim()));
                }
                else
                    values.Add(element.HasElements ? (dynamic)ToExpando(element) : element.Value.Trim());

                // A repeated child name overwrites the earlier entry, so the last element with
                // that name wins.
                dictionary[element.Name.LocalName] = isList ? values : values.FirstOrDefault();
            }
            return returnValue;
        }

        /// <summary>
        /// Converter handling deserialization of nested types
        /// </summary>
        public class ExpandoJsonConverter : JavaScriptConverter
        {
            /// <summary>
            /// Converts JSON string to a Dictionary object that can be handled by the expando object.
            /// </summary>
            /// <param name="dictionary"></param>
            /// <param name="type"></param>
            /// <param name="serializer"></param>
            /// <returns></returns>
            public override object Deserialize(IDictionary<string, object> dictionary, Type type, JavaScriptSerializer serializer)
            {
                return ConvertToExpando(dictionary);
            }

            /// <summary>
            /// Converts a Expando object to JSON
            /// </summary>
            /// <param name="obj"></param>
            /// <param name="serializer"></param>
            /// <returns></returns>
            public override IDictionary<string, object> Serialize(object obj, JavaScriptSerializer serializer)
            {
                Dictionary<string, object> serialized = new Dictionary<string, object>();
                IDictionary<string, object> data = obj as IDictionary<string, object>;
                // Anything that is not a dictionary serializes as an empty JSON object.
                if (data != null)
                {
                    foreach (KeyValuePair<string, object> properties in data)
                    {
                        // Values are copied shallowly and the serializer handles nested
                        // ExpandoObjects again through this converter.
                        serialized.Add(properties.Key, properties.Value);
                    }
                }
                return serialized;
            }
            public override IEnumerable<Type> SupportedTypes
            {
                // Registering only ExpandoObject means this converter is used for that type alone.
                get { return new ReadOnlyCollection<Type>(new Type[] { typeof(ExpandoObject) }); }
            }


            /// <summary>
            /// Converts an IDictionary- instance to an ExpandoObject by recursively transversing the object graph.
            /// </summary>
            /// <param name="dictionary"></param>
            /// <returns></returns>
            private static ExpandoObject ConvertToExpando(IEnumerable<KeyValuePair<string, object>> dictionary)
            {
                var result = new ExpandoObject();
                var dict = result as IDictionary<string, object>;

                foreach (KeyValuePair<string, object> item in dictionary)
                {
                    //Primitive properties don't need extra handling (Int32, String, DateTime, etc.)
                    //Ironically ExpandoObjects itself is an IDictionary, so we need to handle that as well.
                    if (item.Value is IDictionary<string, object>)
                    {
                        //It's either a dictionary or what was originally a dictionary
                        ExpandoObject iexpando = ConvertToExpando((IDictionary<string, object>)item.Value);
                        // Add throws on a duplicate key.
                        dict.Add(item.Key, iexpando);
                    }
                    else if (item.Value is System.Collections.ICollection)
                    {
                        List<object> iexpandolist = new List<object>();

                        //it's a collection, so we need to iterate over all items
                        foreach (object current in (System.Collections.ICollection)item.Value)
                        {
                            if (current is IDictionary<string, object>)
                            {
                                ExpandoObject iexpando = ConvertToExpando((IDictionary<string, object>)current);
                                iexpandolist.Add(iexpando);
                            }
                            else
                            {
                                // Nested arrays inside an array are kept as the serializer
                                // returned them and are not converted.
                                iexpandolist.Add(current);
                            }
                        }

                        dict.Add(item.Key, iexpandolist);
                    }
                    else
                    {
                        dict.Add(item);
                    }
                }

                return result;
            }
        }
    }

    /// <summary>
    /// Class to extend expando object
    /// </summary>
    public static class ExpandoObjectExtension
    {
        /// <summary>
        /// Get generic value out of Expando Object by key.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="e"></param>
        /// <param name="paramName"></param>
        /// <param name="value"></param>
        public static void TryGetValue<T>(this System.Dynamic.ExpandoObject e
            , string paramName
            , out T value)
        {
            object val;
            ((IDictionary<string, object>)e).TryGetValue(paramName, out val);

            // A missing key or a value of another type both give default(T), so the caller cannot
            // tell them apart; for example a stored int read as long returns 0.
            value = val is T ? (T)val : default(T);
        }
    }
}
