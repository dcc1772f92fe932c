using System.Xml;
using Infrastructure.DataContract;
using Infrastructure.Server;

namespace Pharmacy.Dispensing.Base
{
    /// <summary>
    /// RequestBuilderBase.
    /// </summary>
    public abstract class RequestBuilderBase : IRequestBuilder
    {
        /// <summary>
        /// Builds the specified message identifier.
        /// </summary>
        /// <param name="messageId">The message identifier.</param>
        /// <returns>Request</returns>
        public virtual string Build(System.Guid messageId)
        {
            // Builders whose message needs a request contract do not support the id-only form.
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Creates the node.
        /// </summary>
        /// <param name="xDoc">The x doc.</param>
        /// <param name="elementName">Name of the element.</param>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="nodeValue">The node value.</param>
        /// <param name="namespaceUri">The namespace URI.</param>
        /// <returns>XmlNode.</returns>
        protected XmlNode CreateNode(XmlDocument xDoc, string elementName, XmlNode parentNode = null, string nodeValue = null, string namespaceUri = "")
        {
            var node = xDoc.CreateNode(XmlNodeType.Element, elementName, namespaceUri);

            if (parentNode != null)
                parentNode.AppendChild(node);

            // A null value leaves the element empty, while an empty string sets its text to empty.
            if (nodeValue != null)
                node.InnerText = nodeValue;

            return node;
        }

        /// <summary>
        /// Creates the attribute.
        /// </summary>
        /// <param name="xDoc">The x doc.</param>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <param name="attributeValue">The attribute value.</param>
        /// <param name="node">The node.</param>
        protected void CreateAttribute(XmlDocument xDoc, string attributeName, string attributeValue, XmlNode node)
        {
            var attribute = xDoc.CreateAttribute(attributeName);
            attribute.Value = attributeValue;
            // Attributes is null for node types that cannot carry attributes, in which case the
            // attribute is silently dropped.
            if (node.Attributes != null) node.Attributes.Append(attribute);
        }
    }

    /// <summary>
    /// Builder whose message depends on one request contract.
    /// </summary>
    public abstract class RequestBuilderBase<TRequest> : RequestBuilderBase, IRequestBuilder<TRequest>
        where TRequest : DataContractBase
    {
        public abstract string Build(System.Guid messageId, TRequest request);

    }

    /// <summary>
    /// Builder that also returns a side result, created by the implementation through the out
    /// parameter.
    /// </summary>
    public abstract class RequestBuilderBase<TRequest, TOutput> : RequestBuilderBase, IRequestBuilder<TRequest, TOutput>
        where TRequest : DataContractBase
        where TOutput : new()
    {
        public abstract string Build(System.Guid messageId, TRequest param, out TOutput output);
    }

}
