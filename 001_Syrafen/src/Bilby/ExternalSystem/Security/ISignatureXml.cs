using System.Xml;

namespace Bilby.ExternalSystem.Security
{
    /// <summary>
    /// Interface pour objet de type ISignatureXml
    /// </summary>
    public interface ISignatureXml : ISignature
    {
        /// <summary>
        /// Retourne l'élément signé
        /// </summary>
        XmlElement Element { get; }

        /// <summary>
        /// Retourne le OuterXml sur l'élément signé si sa valeur est différente de null sinon null
        /// </summary>
        string OuterXml { get; }

        /// <summary>
        /// Retourne le InnerXml sur l'élément signé si sa valeur est différente de null sinon null
        /// </summary>
        string InnerXml { get; }

        /// <summary>
        /// Créé une signature Xml
        /// </summary>
        /// <param name="elementToSign">Xml Element à signer (ex : XmlPatientInformation)</param>
        void Create(XmlElement elementToSign);

        /// <summary>
        /// Créé une signature Xml
        /// </summary>
        /// <param name="reference">Référence de la signature</param>
        /// <param name="elementToSign">Xml Element à signer (ex : XmlPatientInformation)</param>
        /// <param name="rawData">Permet de savoir si RAW data</param>
        void Create(string reference, XmlElement elementToSign, bool rawData = false);

        /// <summary>
        /// Créé une signature Xml signé
        /// </summary>
        /// <param name="elementToSign">Xml Element à signer (ex : XmlPatientInformation)</param>
        /// <param name="pin">Mot de passe de la clé</param>
        void Create(XmlElement elementToSign, string pin);
    }

    #region Enum util

    /// <summary>
    /// Enumeration des valeur de la segmentation 
    /// </summary>
    public enum SignatureSegment
    {
        /// <summary>
        /// Le message en version courante
        /// </summary>
        Current = 0,
        /// <summary>
        /// Le message en versio d'origine
        /// </summary>
        Original,
        /// <summary>
        /// Le message en versio mult
        /// </summary>
        Multi
    }

    /// <summary>
    /// Enumeration pour les types de signature disponibles
    /// </summary>
    public enum SignatureType
    {
        /// <summary>
        /// Type de signature = XML
        /// </summary>
        Xml = 0,
        /// <summary>
        /// Type de signature = PKCS7
        /// </summary>
        Pkcs7
    }
    #endregion
}
