namespace Bilby.ExternalSystem.Security
{
    /// <summary>
    /// Interface pour objet de type ISignature
    /// </summary>
    public interface ISignature
    {
        /// <summary>
        /// Type de signature
        /// </summary>
        SignatureType Type { get; }
    }
}
