#region

using System;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Infrastructure.Common.Resources;

namespace Infrastructure.Common.ExternalSystem.Security
{
  #endregion

  ///<summary>
  ///Classe de signature Pkcs7
  ///Cette classe est en accès interne
  ///Pour signé une signature il faut utilisé la classe SignatureFactory
  ///</summary>
  internal sealed class SignaturePkcs7 : Signature, ISignaturePkcs7
  {
    private string _hashSigne;

    /// <summary>
    /// Constructeur
    /// </summary>
    /// <param name="certificate"> Certificat </param>
    public SignaturePkcs7(X509Certificate2 certificate)
    {
      _type = SignatureType.Pkcs7;
      _certificate = certificate;
    }

    /// <summary>
    /// Signature du document XML
    /// </summary>
    public string Hash
    {
      get { return _hashSigne; }
    }

    /// <summary>
    /// Creation de la signature PKCS#7 du token en  Base64
    /// </summary>
    /// <param name="content"> Data à signé </param>
    /// <param name="certificate"> Certificat </param>
    /// <param name="pin"> Pin du porteur </param>
    /// <returns> Hash de la signature en Base 64</returns>
    private static string CreatePkcs7Signature(string content, X509Certificate2 certificate, string pin)
    {
      ContentInfo infos;
      string signature = null;
      // A null pin fails here, before any signing attempt.
      var securePin = new SecureString();
      foreach (char c in pin)
        securePin.AppendChar(c);

      try
      {
        // Recherche du cryptoservice provider du certificat
        var rsapriv = certificate.PrivateKey as RSACryptoServiceProvider;
        {
          // If the private key is not an RSACryptoServiceProvider, an exception is raised so that
          // the signature without the PIN below is attempted.
          if (rsapriv == null)
            throw new CryptographicException(ValidationMessages.CertificatePriveKeyNotFound);
          if (rsapriv != null)
          {
            // Pour les certificat qui sont stockés sur des cartes
            var parameters = new CspParameters(rsapriv.CspKeyContainerInfo.ProviderType, rsapriv.CspKeyContainerInfo.ProviderName, rsapriv.CspKeyContainerInfo.KeyContainerName);
            // The provider type, provider name and container are copied from the certificate's
            // key, so the PIN applies to that same key.
            parameters.KeyPassword = securePin;
            using (var privateCertUsage = new RSACryptoServiceProvider(parameters))
            {
              // privateCertUsage var in order to trigger PIN code entry
              // privateCertUsage is not used for anything else
              infos = new ContentInfo(Encoding.UTF8.GetBytes(content));
              var cms = new SignedCms(infos);
              var signer = new CmsSigner(certificate);
              // Only the signer certificate is embedded. The fallback keeps the default option, so
              // the two paths embed different certificates.
              signer.IncludeOption = X509IncludeOption.EndCertOnly;
              // false means not silent. The content is attached, so the Base64 output also carries
              // the token.
              cms.ComputeSignature(signer, false);
              signature = Convert.ToBase64String(cms.Encode());
            }
          }
        }
      }
      catch
      {
        // Any failure above, a wrong PIN included, leads to a second attempt without the PIN.
        try
        {
          // Pour les certificats faisant le lien entre la clé publique et privé sur le disque dur
          infos = new ContentInfo(Encoding.UTF8.GetBytes(content));
          var cms = new SignedCms(infos);
          var signer = new CmsSigner(certificate);
          cms.ComputeSignature(signer, false);
          signature = Convert.ToBase64String(cms.Encode());
        }
        catch (CryptographicException ex)
        {
          // A user cancellation is rethrown. Other cryptographic failures leave signature null and
          // end in the error below.
          if (Cryptography.IsExceptionUserCancelled(ex.Message))
            throw;
        }
      }

      if (string.IsNullOrEmpty(signature))
        throw new CryptographicException(ValidationMessages.CertificatePriveKeyNotFound);

      return signature;
    }

    /// <summary>
    /// Création de la signature
    /// </summary>
    /// <param name="elementToSign"> Data à signé </param>
    /// <param name="pin"> Pin du porteur </param>
    public void Create(string elementToSign, string pin)
    {
      var certificate = _certificate;
      _hashSigne = CreatePkcs7Signature(elementToSign, certificate, pin);
    }

  }
}
