using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;

namespace Bilby.ExternalSystem.Security
{
    /// <summary>
    /// Classe de base d'une signature
    /// </summary>
    public abstract class Signature : ISignature
    {
        #region Champs protégés

        /// <summary>
        /// Type de la signature
        /// </summary>
        protected SignatureType _type;

        /// <summary>
        /// Certificat numérique d'identité
        /// </summary>
        protected X509Certificate2 _certificate;

        #endregion

        #region ISignature Membres

        /// <summary>
        /// Type de signature
        /// </summary>
        public SignatureType Type
        {
            get { return _type; }
        }

        #endregion

        #region Méthodes protégées

        /// <summary>
        /// Hash SHA1 (40 caractères hexadécimaux minuscules) de la forme canonique exclusive C14N du noeud
        /// </summary>
        /// <param name="input">Noeud Xml à hacher</param>
        /// <returns>Hash du noeud</returns>
        protected static string GetSHA1Hash(XmlNode input)
        {
            // The node is imported into its own document so the canonical form covers it alone.
            var doc = new XmlDocument();
            doc.AppendChild(doc.ImportNode(input, true));

            var transform = new XmlDsigExcC14NTransform();
            transform.LoadInput(doc);
            using (var sha1 = new SHA1CryptoServiceProvider())
            {
                return BitConverter.ToString(transform.GetDigestedOutput(sha1)).Replace("-", "").ToLower();
            }
        }

        #endregion
    }
}
