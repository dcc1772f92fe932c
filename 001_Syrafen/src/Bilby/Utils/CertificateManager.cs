/*
 * Opens an X509 store and picks one certificate, showing the Windows certificate selection dialog,
 * owned by _mainWindowHandle, with the Global texts. FindCertificate tries an exact serial match,
 * then a list by issuer filtered by expiry; LocateCertificate narrows the whole store by time
 * validity; SelectCertificate searches by any find type. Each of them opens the store only if it
 * exists and closes it in finally. AcceptAllPolicy changes the process-wide ServicePointManager
 * validation callback.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Bilby.Data.ExternalSystem;
using Bilby.Resources;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace Bilby.Utils;
public sealed class CertificateManager
{
  private bool _bAcceptAllPolicy;
  private readonly StoreName _storeName;
  private readonly StoreLocation _storeLocation;
  private const int ProvRsaFull = 1;
  private const int PpClientHwnd = 1;
  private nint _mainWindowHandle;

  #region Constructors

  public CertificateManager(StoreName storeName, StoreLocation storeLocation, nint mainWindowHandle)
  {
    _storeName = storeName;
    _storeLocation = storeLocation;
    _mainWindowHandle = mainWindowHandle;
  }


  #endregion

  #region Property

  /// <summary>
  /// Write-only. True adds a handler to the static ServicePointManager callback, once per
  /// assignment; false sets the callback to null, removing every handler, including ones added
  /// elsewhere.
  /// </summary>
  internal bool AcceptAllPolicy
  {
    set
    {
      _bAcceptAllPolicy = value;

      if (_bAcceptAllPolicy)
      {
        ServicePointManager.ServerCertificateValidationCallback += AcceptAllCertificatePolicy;
      }
      else
      {
        ServicePointManager.ServerCertificateValidationCallback = null;
      }
    }
  }

  #endregion

  #region Private/Internal Methods

  /// <summary>
  /// Returns true only when there are no SSL policy errors.
  /// </summary>
  private static bool AcceptAllCertificatePolicy(object sender, X509Certificate certificate,
                                                 X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
  {
    return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
  }

  /// <summary>
  /// No dialog for zero or one certificate; with several, only time-valid ones are kept, and the
  /// dialog appears only if more than one remains.
  /// </summary>
  internal X509Certificate2? LocateCertificate()
  {
    X509Store store = new(_storeName, _storeLocation);
    try
    {
      // OpenExistingOnly makes opening fail instead of creating a missing store.
      store.Open(OpenFlags.OpenExistingOnly);
      X509Certificate2Collection collection = store.Certificates;
      if (collection.Count == 0)
        return null;

      if (collection.Count == 1)
        return collection[0];

      collection = store.Certificates.Find(
          X509FindType.FindByTimeValid, DateTime.Now, false);
      if (collection.Count == 0)
        return null;

      if (collection.Count == 1)
        return collection[0];

      collection = X509Certificate2UI.SelectFromCollection(
          collection, Global.CertificateSelection.Current,
          Global.SelectUserCertificate.Current, X509SelectionFlag.SingleSelection, this._mainWindowHandle);
      return collection.Count == 0 ? null : collection[0];
    }
    finally
    {
      store.Close();
    }
  }

  /// <summary>
  /// Returns null for a null keyValue, an empty issuer after a serial miss, or a dismissed dialog;
  /// returns an empty X509Certificate2 when the store is empty or no issuer match exists; otherwise
  /// returns the chosen certificate.
  /// </summary>
  public X509Certificate2? FindCertificate(CertificateInfo keyValue, bool validOnly)
  {
    if (keyValue == null)
      return null;

    X509Store store = new(_storeName, _storeLocation);
    try
    {
      store.Open(OpenFlags.OpenExistingOnly);
      if (store.Certificates.Count == 0)
        return new X509Certificate2();

      X509Certificate2Collection collection;

      String certSerial = string.IsNullOrEmpty(keyValue.SerialNumber) ? string.Empty : keyValue.SerialNumber;

      if (!string.IsNullOrEmpty(certSerial))
      {
        // Only a single serial match returns directly; zero or several fall through to the issuer
        // search.
        collection = store.Certificates.Find(X509FindType.FindBySerialNumber, certSerial, false);
        if (collection.Count == 1)
          return collection[0];
      }

      if (string.IsNullOrEmpty(keyValue.Issuer))
        return null;

      collection = GetUserCertificateList(store, keyValue.Issuer, validOnly);
      if (collection.Count == 0)
        return new X509Certificate2();

      // Always true here, so the dialog appears even for a single match.
      if (collection.Count > 0)
      {
        collection = X509Certificate2UI.SelectFromCollection(collection,
               Global.CertificateSelection.Current,
               Global.SelectUserCertificate.Current,
               X509SelectionFlag.SingleSelection, this._mainWindowHandle);
        if (collection.Count == 0)
          return (null);
      }

      return collection[0];
    }
    catch (CryptographicException exc)
    {
      // Both handlers rethrow a plain Exception with only the message, so the original type and
      // stack trace are lost.
      throw new Exception(exc.Message);
    }
    catch (Exception exc)
    {
      throw new Exception(exc.Message);
    }
    finally
    {
      store.Close();
    }
  }

  /// <summary>
  /// "A;;B" searches issuers A and B, skipping the empty entry. With validOnly, only certificates
  /// whose NotAfter is not before today are kept; NotBefore is not checked.
  /// </summary>
  private static X509Certificate2Collection GetUserCertificateList(X509Store store, String issuers, bool validOnly)
  {
    var arrayOfIssuer = issuers.Split(';');

    X509Certificate2Collection userCertificates = new();

    foreach (var issuer in arrayOfIssuer)
    {
      if (string.IsNullOrEmpty(issuer))
        continue;
      X509Certificate2Collection issuerCertificates = store.Certificates.Find(X509FindType.FindByIssuerName, issuer, false);

      if (issuerCertificates != null)
      {
        foreach (var cert in issuerCertificates)
        {
          // DateTime.Today is midnight, so a certificate expiring later today is still kept.
          if (!validOnly || cert.NotAfter >= DateTime.Today)
            userCertificates.Add(cert);
        }
      }
    }
    return userCertificates;
  }


  /// <summary>
  /// The dialog is shown for any match count, even zero or one; null when nothing is chosen.
  /// </summary>
  internal X509Certificate2? SelectCertificate(X509FindType searchType, object keyValue)
  {
    X509Store store = new(_storeName, _storeLocation);
    try
    {
      store.Open(OpenFlags.OpenExistingOnly);

      X509Certificate2Collection collection = store.Certificates.Find(searchType, keyValue, false);

      collection = X509Certificate2UI.SelectFromCollection(collection,
           Global.CertificateSelection.Current,
           Global.SelectUserCertificate.Current,
           X509SelectionFlag.SingleSelection, _mainWindowHandle);
      if (collection.Count == 0)
        return null;
      return collection[0];
    }
    catch (CryptographicException exc)
    {
      throw new Exception(exc.Message);
    }
    catch (Exception exc)
    {
      throw new Exception(exc.Message);
    }
    finally
    {
      store.Close();
    }
  }

  #endregion
}
