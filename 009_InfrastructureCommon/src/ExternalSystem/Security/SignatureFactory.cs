#region

using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace Infrastructure.Common.ExternalSystem.Security
{

  #endregion

  ///<summary>
  ///Classe de construction d'une signature
  ///</summary>
  public sealed class SignatureFactory
  {
    private readonly X509Certificate2 _certificate;

    /// <summary>
    /// Constructeur
    /// </summary>
    /// <param name="certificate"> Certificat </param>
    public SignatureFactory(X509Certificate2 certificate)
    {
      _certificate = certificate;
    }

    /// <summary>
    /// Création d'une signature du type demandé
    /// </summary>
    /// <param name="type"> Type de signature </param>
    /// <returns> Signature </returns>
    /// <exception cref="SignatureException"> Le type de signature est inconnu </exception>
    private ISignature CreateSignature(SignatureType type)
    {
      switch (type)
      {
        case SignatureType.Xml:
          return new SignatureXml(_certificate);
        case SignatureType.Pkcs7:
          return new SignaturePkcs7(_certificate);
        default:
          throw new SignatureException("Unknown signature type requested!");
      }
    }

    /// <summary>
    /// Création du hash de l'identification du patient WELVARIX avec la signature du praticien 
    /// </summary>
    /// <param name="pin"> Pin du praticien </param>
    /// <returns></returns>
    public string CreatePkcs7SignatureKey(string pin)
    {
      // With an empty identifier the signed token is the timestamp alone.
      return CreatePkcs7SignatureKey(string.Empty, pin);
    }

    /// <summary>
    /// Création du hash de l'identification du patient WELVARIX avec la signature du praticien 
    /// </summary>
    /// <param name="externalePatientId"> Identifiant externe du patient </param>
    /// <param name="pin"> Pin du praticien </param>
    /// <returns></returns>
    public string CreatePkcs7SignatureKey(string externalePatientId, string pin)
    {
      // The timestamp prefix is always 24 characters, so the identifier starts at index 24. Each
      // call gives a new token, so two signatures of the same patient differ.
      var patient = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fffZ") + externalePatientId;
      return SignPkcsToken(patient, pin);
    }

    private string SignPkcsToken(string token, string pin)
    {
      // Pas de certificat, pas de génération
      if (_certificate == null)
        return string.Empty;
      // Without a certificate the result is an empty string, not an exception.
      try
      {
        var factory = new SignatureFactory(_certificate);
        // The cast holds because CreateSignature returns a SignaturePkcs7 for this type.
        var signaturePkcs7 = (SignaturePkcs7)factory.CreateSignature(SignatureType.Pkcs7);
        signaturePkcs7.Create(token, pin);
        return signaturePkcs7.Hash;
      }
      catch (CryptographicException ex)
      {
        // Only CryptographicException is rewrapped, keeping its message and inner exception. Other
        // exceptions propagate unchanged.
        throw new CryptographicException(ex.Message, ex.InnerException);
      }
    }
  }
}
