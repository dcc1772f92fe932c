namespace Infrastructure.Common.ExternalSystem.Security
{
    public interface ISignaturePkcs7 : ISignature
    {
        /// <summary>
        /// Set by Create.
        /// </summary>
        string Hash { get; }

        /// <summary>
        /// Creates a signature.
        /// </summary>
        /// <param name="elementToSign">The element to sign.</param>
        /// <param name="pin">The PIN.</param>
        void Create(string elementToSign, string pin);
    }
}
