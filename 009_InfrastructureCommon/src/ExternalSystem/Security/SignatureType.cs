namespace Infrastructure.Common.ExternalSystem.Security
{
    /// <summary>
    /// Selects ISignatureXml or ISignaturePkcs7.
    /// </summary>
    public enum SignatureType
    {
        /// <summary>
        /// Signature is XML type.
        /// </summary>
        Xml,
        
        /// <summary>
        /// Signature is PKCS7 type.
        /// </summary>
        Pkcs7
    }
}
