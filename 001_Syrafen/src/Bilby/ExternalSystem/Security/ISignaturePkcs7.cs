namespace Bilby.ExternalSystem.Security
{
    /// <summary>
    /// Interface pour objet de type ISignaturePkcs7
    /// </summary>
    public interface ISignaturePkcs7 : ISignature
    {
        /// <summary>
        /// Retourne le hash sur le contenu pkcs7
        /// </summary>
        string Hash { get; }

        /// <summary>
        /// Créé une signature Pkcs7
        /// </summary>
        /// <param name="elementToSign">Information du message</param>
        /// <param name="pin">Mot de passe de la clé</param>
        void Create(string elementToSign, string pin);
    }
}
