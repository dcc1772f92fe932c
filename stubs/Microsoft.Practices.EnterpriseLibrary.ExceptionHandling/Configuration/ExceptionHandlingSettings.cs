// Stand-in for Enterprise Library 5 Exception Handling (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.Configuration),
// written from the callers in this project: the "exceptionHandling" configuration section and the
// custom handler entries it holds.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Linq;

namespace Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.Configuration
{
    /// <summary>
    /// The "exceptionHandling" section:
    /// exceptionPolicies / add name / exceptionTypes / add type postHandlingAction / exceptionHandlers / add type (+ attributes).
    /// </summary>
    public class ExceptionHandlingSettings : ConfigurationSection
    {
        public const string SectionName = "exceptionHandling";

        [ConfigurationProperty("exceptionPolicies")]
        [ConfigurationCollection(typeof(ExceptionPolicyData))]
        public NamedElementCollection<ExceptionPolicyData> ExceptionPolicies
        {
            get { return (NamedElementCollection<ExceptionPolicyData>)this["exceptionPolicies"]; }
        }

        /// <summary>
        /// The exception manager that the application configuration describes; with no section,
        /// one without policies.
        /// </summary>
        public static ExceptionManager CreateExceptionManager()
        {
            var settings = ConfigurationManager.GetSection(SectionName) as ExceptionHandlingSettings;
            if (settings == null)
            {
                return new ExceptionManager(Enumerable.Empty<ExceptionPolicyDefinition>());
            }

            return new ExceptionManager(settings.ExceptionPolicies.Select(p => new ExceptionPolicyDefinition(p.Name,
                p.ExceptionTypes.Select(t => new ExceptionPolicyEntry(LoadType(t.TypeName), t.PostHandlingAction,
                    t.ExceptionHandlers.Select(CreateHandler).ToList())).ToList())).ToList());
        }

        private static Type LoadType(string typeName)
        {
            var type = Type.GetType(typeName, false);
            if (type == null)
            {
                throw new ConfigurationErrorsException(string.Format("The type \"{0}\" named in the exception handling configuration cannot be loaded.", typeName));
            }

            return type;
        }

        private static IExceptionHandler CreateHandler(CustomHandlerData data)
        {
            var type = LoadType(data.TypeName);
            if (!typeof(IExceptionHandler).IsAssignableFrom(type))
            {
                throw new ConfigurationErrorsException(string.Format("The type \"{0}\" is not an exception handler.", data.TypeName));
            }

            // A custom handler takes the entry's other attributes; a plain one takes nothing.
            var withAttributes = type.GetConstructor(new[] { typeof(NameValueCollection) });
            return withAttributes != null
                ? (IExceptionHandler)withAttributes.Invoke(new object[] { data.Attributes })
                : (IExceptionHandler)Activator.CreateInstance(type);
        }
    }

    /// <summary>A configuration element with a name, the key of its collection.</summary>
    public class NamedConfigurationElement : ConfigurationElement
    {
        [ConfigurationProperty("name", IsKey = true, IsRequired = true)]
        public string Name
        {
            get { return (string)this["name"]; }
            set { this["name"] = value; }
        }
    }

    /// <summary>A collection of named elements, kept in file order.</summary>
    public class NamedElementCollection<T> : ConfigurationElementCollection, IEnumerable<T>
        where T : NamedConfigurationElement, new()
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new T();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((T)element).Name;
        }

        public new IEnumerator<T> GetEnumerator()
        {
            foreach (var element in (System.Collections.IEnumerable)this)
            {
                yield return (T)element;
            }
        }
    }

    /// <summary>A named policy and its exception types.</summary>
    public class ExceptionPolicyData : NamedConfigurationElement
    {
        [ConfigurationProperty("exceptionTypes")]
        [ConfigurationCollection(typeof(ExceptionTypeData))]
        public NamedElementCollection<ExceptionTypeData> ExceptionTypes
        {
            get { return (NamedElementCollection<ExceptionTypeData>)this["exceptionTypes"]; }
        }
    }

    /// <summary>An exception type of a policy, its handlers and its post-handling action.</summary>
    public class ExceptionTypeData : NamedConfigurationElement
    {
        [ConfigurationProperty("type", IsRequired = true)]
        public string TypeName
        {
            get { return (string)this["type"]; }
            set { this["type"] = value; }
        }

        [ConfigurationProperty("postHandlingAction", DefaultValue = PostHandlingAction.NotifyRethrow)]
        public PostHandlingAction PostHandlingAction
        {
            get { return (PostHandlingAction)this["postHandlingAction"]; }
            set { this["postHandlingAction"] = value; }
        }

        [ConfigurationProperty("exceptionHandlers")]
        [ConfigurationCollection(typeof(CustomHandlerData))]
        public NamedElementCollection<CustomHandlerData> ExceptionHandlers
        {
            get { return (NamedElementCollection<CustomHandlerData>)this["exceptionHandlers"]; }
        }
    }

    /// <summary>
    /// A custom exception handler entry: the handler type, and every other attribute of the entry,
    /// handed to the handler's constructor.
    /// </summary>
    public class CustomHandlerData : NamedConfigurationElement
    {
        private readonly NameValueCollection _attributes = new NameValueCollection();

        [ConfigurationProperty("type", IsRequired = true)]
        public string TypeName
        {
            get { return (string)this["type"]; }
            set { this["type"] = value; }
        }

        public NameValueCollection Attributes
        {
            get { return _attributes; }
        }

        protected override bool OnDeserializeUnrecognizedAttribute(string name, string value)
        {
            _attributes[name] = value;
            return true;
        }
    }
}
