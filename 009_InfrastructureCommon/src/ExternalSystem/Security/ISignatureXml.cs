using System.Xml;

namespace Infrastructure.Common.ExternalSystem.Security
{
    /// <summary>
    /// Element, OuterXml and InnerXml give the signature made by the last Create.
    /// </summary>
    public interface ISignatureXml : ISignature
    {
        XmlElement Element { get; }

        string OuterXml { get; }

        string InnerXml { get; }

        /// <summary>
        /// Creates a signature.
        /// </summary>
        /// <param name="elementToSign">The element to sign.</param>
        void Create(XmlElement elementToSign);

        /// <summary>
        /// Creates a signature.
        /// </summary>
        /// <param name="reference">The reference.</param>
        /// <param name="elementToSign">The element to sign.</param>
        /// <param name="rawData">if set to <c>true</c> [raw data].</param>
        void Create(string reference, XmlElement elementToSign, bool rawData = false);

        /// <summary>
        /// Creates a signature.
        /// </summary>
        /// <param name="elementToSign">The element to sign.</param>
        /// <param name="pin">The PIN.</param>
        void Create(XmlElement elementToSign, string pin);
    }
}
