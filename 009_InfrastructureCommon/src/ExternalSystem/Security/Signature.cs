#region

using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;

namespace Infrastructure.Common.ExternalSystem.Security
{
  using System;

  #endregion

  ///<summary>
  ///Classe d'une signature
  ///</summary>
  public abstract class Signature : ISignature
  {
    /// <summary>
    /// Type de la signature
    /// </summary>
    protected SignatureType _type;

    /// <summary>
    /// Certificat
    /// </summary>
    protected X509Certificate2 _certificate;

    /// <summary>
    /// Type de la signature
    /// </summary>
    public SignatureType Type
    {
      get { return _type; }
    }

    /// <summary>
    /// Calcul le hache du noeux XML avec l'algorithme C14N et SHA1
    /// </summary>
    /// <param name="input"> data à haché </param>
    /// <returns> return le hache du noeux Xml calculé avec l'algo SHA1 </returns>
    protected static string GetSHA1Hash(XmlNode input)
    {
      // Importing the node into a new document makes the canonical form cover only this node and
      // its descendants.
      var doc = new XmlDocument();
      doc.AppendChild(doc.ImportNode(input, true));
      // The SHA-1 digest of the exclusive C14N output is 20 bytes, returned as 40 lowercase hex
      // characters without separators.
      var t = new XmlDsigExcC14NTransform();
      t.LoadInput(doc);
      // Extraction de la valeur via l'algorithme SHA1
      var sha1 = System.BitConverter.ToString(t.GetDigestedOutput(new SHA1CryptoServiceProvider())).Replace("-", "").ToLower();
      return sha1;
    }
  }
}
