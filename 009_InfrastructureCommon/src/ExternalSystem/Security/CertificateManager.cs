#region

using System;
using System.Collections.Generic;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel.Configuration;
using Infrastructure.DataContract.Security;
using Infrastructure.Common.Resources;

#endregion

namespace Infrastructure.Common.ExternalSystem.Security
{
    using Exception = System.Exception;
  #region

  using System.Linq;

  #endregion

  ///<summary>
  ///  Gestionnaire des certificats
  ///</summary>
  public sealed class CertificateManager
  {


    private readonly StoreName _storeName;
    private readonly StoreLocation _storeLocation;

    /// <summary>
    /// Constructeur
    /// </summary>
    /// <param name="storeName">Nom du store de certificats</param>
    /// <param name="storeLocation">Emplacement du store de certificats</param>
    public CertificateManager(StoreName storeName, StoreLocation storeLocation)
    {
      _storeName = storeName;
      _storeLocation = storeLocation;
    }

    /// <summary>
    ///   Retourne le certificat correspondant à la clé donnée
    /// </summary>
    /// <param name="keyValue">Clé (numéro de série)</param>
    /// <returns>Retourne le certificat</returns>
    public X509Certificate2 FindCertificatesBySerialNumber(CertificateInfo keyValue)
    {
      // A null key or an empty serial number returns null without opening the store.
      if (keyValue == null || string.IsNullOrEmpty(keyValue.SerialNumber))
        return null;

      // Ouverture du store
      var store = new X509Store(_storeName, _storeLocation);
      // The finally block closes the store on every path, the early null returns included.
      try
      {
        // Ouverture du store existant uniquement
        store.Open(OpenFlags.OpenExistingOnly);
        // Vérification si le nombre de certificat
        if (store.Certificates.Count == 0)
          return null;
        // Récupération de la collection de certificat
        var found = store.Certificates.Find(X509FindType.FindBySerialNumber, keyValue.SerialNumber, false);
        // A serial number matching several certificates is treated like no match: both give null.
        // Expired certificates are not filtered out here.
        return (found.Count == 1) ? found[0] : null;
      }
      catch (CryptographicException ex)
      {
        // Problème lors de l'ouvertur du certificat
        throw new Exception(ex.Message);
      }
      catch (Exception ex)
      {
        throw new Exception(ex.Message);
      }
      finally
      {
        // Fermeture du store
        store.Close();
      }
    }

    /// <summary>
    ///   Retourne la liste des certificats valide d'un porteur
    /// </summary>
    /// <param name="keyValue">Clé du porteur (identité du porteur)</param>
    /// <returns>Retourne la liste des certificats</returns>
    public X509Certificate2[] FindAllValidCertificates(CertificateInfo keyValue)
    {
      if (keyValue == null)
        return null;

      // Ouverture du store
      var store = new X509Store(_storeName, _storeLocation);
      try
      {
        // Ouverture du store existant uniquement
        store.Open(OpenFlags.OpenExistingOnly);
        // Vérification si le nombre de certificat
        if (store.Certificates.Count == 0)
          return null;

        // An empty issuer list gives null, the same result as finding no certificate.
        if (string.IsNullOrEmpty(keyValue.Issuer))
          return null;

        var certificates = GetUserCertificateList(store, keyValue.Issuer);
        // Callers get null, never an empty array, when nothing matches.
        if (certificates.Count == 0)
          return null;

        var userCertificatesList = new List<X509Certificate2>();
        foreach (var cert in certificates)
        {
            userCertificatesList.Add(cert);
        }

        return userCertificatesList.ToArray();
      }
      catch (CryptographicException ex)
      {
        throw new Exception(ex.Message);
      }
      catch (Exception ex)
      {
        throw new Exception(ex.Message);
      }
      finally
      {
        store.Close();
      }
    }

    #region Private methods

    /// <summary>
    /// issuers is a semicolon-separated list, e.g. "CA1;CA2" runs one search per name. Empty
    /// entries, as in "CA1;;", are skipped. A certificate found under two entries is added twice.
    /// </summary>
    private static X509Certificate2Collection GetUserCertificateList(X509Store store, string issuers, bool validOnly = true)
    {
      var issuerslist = issuers.Split(System.Convert.ToChar(";"));
      var certList = new X509Certificate2Collection();
      foreach (var issuer in issuerslist)
      {
        if (!string.IsNullOrEmpty(issuer))
        {
          var found = store.Certificates.Find(X509FindType.FindByIssuerName, issuer, false);
          if (found != null)
          {
            foreach (var cert in found)
            {
              if (validOnly)
              {
                // Only the expiry date is checked, against midnight today, so a certificate
                // expiring later today is kept for the whole day. NotBefore is not checked.
                if (cert.NotAfter >= DateTime.Today)
                  certList.Add(cert);
              }
              else
                certList.Add(cert);
            }
          }
        }
      }
      return certList;
    }
    #endregion

  }
}
