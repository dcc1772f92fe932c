// Stand-in for Unity 2/3's XML configuration (Microsoft.Practices.Unity.Configuration), written from
// the callers in this project, on Unity 5: the "unity" section's aliases, namespaces, assemblies and
// containers of type registrations, applied to a container.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Unity;
using Unity.Lifetime;

namespace Microsoft.Practices.Unity.Configuration
{
    /// <summary>
    /// The "unity" configuration section:
    /// &lt;alias alias type/&gt;, &lt;namespace name/&gt;, &lt;assembly name/&gt; and
    /// &lt;container name&gt; holding &lt;register type mapTo name&gt; with an optional &lt;lifetime type/&gt;.
    /// </summary>
    public class UnityConfigurationSection : ConfigurationSection
    {
        private static readonly Dictionary<string, Type> LifetimeAliases = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase)
        {
            { "singleton", typeof(ContainerControlledLifetimeManager) },
            { "transient", typeof(TransientLifetimeManager) },
            { "perthread", typeof(PerThreadLifetimeManager) },
            { "hierarchical", typeof(HierarchicalLifetimeManager) },
            { "external", typeof(ExternallyControlledLifetimeManager) },
            { "perresolve", typeof(PerResolveLifetimeManager) }
        };

        private readonly Dictionary<string, string> _aliases = new Dictionary<string, string>(StringComparer.Ordinal);
        private readonly List<string> _namespaces = new List<string>();
        private readonly List<string> _assemblies = new List<string>();
        private readonly ContainerElementCollection _containers = new ContainerElementCollection();

        /// <summary>The containers the section describes.</summary>
        public ContainerElementCollection Containers
        {
            get { return _containers; }
        }

        protected override void DeserializeSection(XmlReader reader)
        {
            var section = XElement.Load(reader);
            foreach (var element in section.Elements())
            {
                switch (element.Name.LocalName)
                {
                    case "alias":
                        _aliases[Required(element, "alias")] = Required(element, "type");
                        break;
                    case "namespace":
                        _namespaces.Add(Required(element, "name"));
                        break;
                    case "assembly":
                        _assemblies.Add(Required(element, "name"));
                        break;
                    case "container":
                        _containers.Add(new ContainerElement((string)element.Attribute("name") ?? string.Empty,
                            element.Elements().Where(e => e.Name.LocalName == "register").ToList()));
                        break;
                }
            }
        }

        /// <summary>Applies the registrations of the container named <paramref name="containerName"/> ("" for the unnamed one).</summary>
        public IUnityContainer Configure(IUnityContainer container, string containerName)
        {
            if (container == null)
            {
                throw new ArgumentNullException("container");
            }

            var containerElement = _containers.FirstOrDefault(c => c.Name == (containerName ?? string.Empty));
            if (containerElement == null)
            {
                throw new ArgumentException(string.Format("The configuration section has no container named \"{0}\".", containerName), "containerName");
            }

            foreach (var register in containerElement.Registrations)
            {
                var from = ResolveType(Required(register, "type"));
                var mapTo = (string)register.Attribute("mapTo");
                var to = mapTo != null ? ResolveType(mapTo) : from;
                var name = (string)register.Attribute("name");
                var lifetime = register.Elements().FirstOrDefault(e => e.Name.LocalName == "lifetime");
                container.RegisterType(from, to, string.IsNullOrEmpty(name) ? null : name,
                    lifetime != null ? CreateLifetimeManager(Required(lifetime, "type")) : null);
            }

            return container;
        }

        private ITypeLifetimeManager CreateLifetimeManager(string typeName)
        {
            Type lifetimeType;
            if (!LifetimeAliases.TryGetValue(typeName, out lifetimeType))
            {
                lifetimeType = ResolveType(typeName);
            }

            return (ITypeLifetimeManager)Activator.CreateInstance(lifetimeType);
        }

        /// <summary>
        /// A type by alias, by assembly-qualified name, or by short name in one of the section's
        /// namespaces and assemblies.
        /// </summary>
        private Type ResolveType(string typeName)
        {
            string aliased;
            if (_aliases.TryGetValue(typeName, out aliased))
            {
                typeName = aliased;
            }

            var type = Type.GetType(typeName, false);
            if (type != null)
            {
                return type;
            }

            foreach (var assembly in _assemblies)
            {
                type = Type.GetType(typeName + ", " + assembly, false)
                       ?? _namespaces.Select(ns => Type.GetType(ns + "." + typeName + ", " + assembly, false)).FirstOrDefault(t => t != null);
                if (type != null)
                {
                    return type;
                }
            }

            throw new ConfigurationErrorsException(string.Format("The type \"{0}\" of the unity configuration cannot be loaded.", typeName));
        }

        private static string Required(XElement element, string attributeName)
        {
            var value = (string)element.Attribute(attributeName);
            if (string.IsNullOrEmpty(value))
            {
                throw new ConfigurationErrorsException(string.Format("The element <{0}> of the unity configuration needs the attribute \"{1}\".",
                    element.Name.LocalName, attributeName));
            }

            return value;
        }
    }

    /// <summary>A container of the section and its registrations.</summary>
    public class ContainerElement
    {
        internal ContainerElement(string name, List<XElement> registrations)
        {
            Name = name;
            Registrations = registrations;
        }

        public string Name { get; private set; }

        internal List<XElement> Registrations { get; private set; }
    }

    /// <summary>The containers of the section.</summary>
    public class ContainerElementCollection : IEnumerable<ContainerElement>
    {
        private readonly List<ContainerElement> _containers = new List<ContainerElement>();

        public int Count
        {
            get { return _containers.Count; }
        }

        internal void Add(ContainerElement container)
        {
            _containers.Add(container);
        }

        public IEnumerator<ContainerElement> GetEnumerator()
        {
            return _containers.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
