/*
 * Finds the user's signing certificate in the current user's personal store and turns a PIN into a
 * PKCS#7 signature key. The constructor runs ValidateCertificateInformation at once:
 * IdentifyDisCredential reuses or creates a CertificateInfo, CertificateManager.FindCertificate
 * searches by serial and then by issuer with a selection dialog, and the outcome sets
 * IsCertificateValid and WasActionCancelled. ExecuteSignatureKey then signs through
 * SignatureFactory and writes the user name and certificate info into the credential. These steps
 * share _certificateInformation and _x509Certificate2, so signing needs a certificate found by an
 * earlier validation.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Bilby.Utils;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Bilby.ExternalSystem.Security;
using Bilby.Data.ExternalSystem;

namespace Bilby.ExternalSystem;

public class UserCertificateManager
{
  private readonly string _patientExternalId;
  private string? _certificateSerialNumber;
  private CertificateInfo? _certificateInformation;
  private X509Certificate2? _x509Certificate2;
  private DisCredential? _activeDisCredential;
  private nint _mainWindowHandle;
  /// <summary>
  /// May hold several issuers separated by ';', which CertificateManager.GetUserCertificateList
  /// splits.
  /// </summary>
  public String _certificateIssuer { get; }
  public UserCertificateManager(string patientExternalId, string certificateSerialNumber, string certificateIssuer, 
    DisCredential activeDisCredential, nint mainWindowHandle)
  {
    _patientExternalId = patientExternalId;
    _certificateSerialNumber = certificateSerialNumber;
    _certificateIssuer = certificateIssuer;
    _activeDisCredential = activeDisCredential;

    IsCertificateValid = false;
    WasActionCancelled = false;
    _mainWindowHandle = mainWindowHandle;
    // Validation runs inside construction, so the caller can read the flags as soon as the object
    // exists.
    ValidateCertificateInformation();
  }

  public DisCredential? ActiveDisCredential => _activeDisCredential;
  public Boolean IsCertificateValid { get; private set; }
  public Boolean WasActionCancelled { get; private set; }

  /// <summary>
  /// Signing is skipped when cancelled, but SetCertificateInformation still runs, and in that case
  /// it blanks the name and password and clears the certificate info.
  /// </summary>
  public void ExecuteSignatureKey(DisCredential? disCredential)
  {

    if (!WasActionCancelled)
      ExecuteSignatureKeyEncryption(disCredential);

    SetCertificateInformation(disCredential);
  }

  private DisCredential? SetCertificateInformation(DisCredential? disCredential)
  {
    disCredential ??= new DisCredential();

    if (WasActionCancelled)
    {
      disCredential.UserName = string.Empty;
      disCredential.UserPassword = string.Empty;
      disCredential.CertificateInformation = null;
    }
    else
    {
      // Not cancelled means validation stored a certificate, which the null-forgiving access
      // relies on.
      disCredential.UserName = FormatSubjectNameAsUserName(_x509Certificate2!.SubjectName);
      disCredential.CertificateInformation = _certificateInformation;
    }

    return disCredential;
  }

  public void ValidateCertificateInformation()
  {
    IdentifyDisCredential();

    // True when no serial was supplied, meaning the found certificate's serial will be recorded.
    bool bAddSerialNumber = string.IsNullOrEmpty(_certificateSerialNumber);

    // A supplied serial overrides whatever serial the reused CertificateInfo carried.
    if (!bAddSerialNumber)
      _certificateInformation!.SerialNumber = _certificateSerialNumber;

    bool bRetVal = false;
    CertificateManager certManager = new(StoreName.My, StoreLocation.CurrentUser, _mainWindowHandle);
    // FindCertificate returns null (treated below as cancelled) when the issuer is empty or the
    // dialog is dismissed, and an empty certificate when nothing matches.
    _x509Certificate2 = certManager.FindCertificate(_certificateInformation, true);

    if (_x509Certificate2 != null)
    {
      try
      {
        // An empty certificate either throws CryptographicException on SerialNumber or yields an
        // empty one; both mark it invalid without setting WasActionCancelled.
        if (string.IsNullOrEmpty(_x509Certificate2.SerialNumber))
          throw new CryptographicException();
      }
      catch (CryptographicException)
      {
        IsCertificateValid = false;
        return;
      }

      try
      {
        // A supplied serial that differs from the found certificate's, as when the serial search
        // missed and issuer selection was used, is replaced by the certificate's serial.
        if (!bAddSerialNumber)
          bAddSerialNumber = !_certificateSerialNumber!.Equals(_x509Certificate2.SerialNumber);

        _certificateInformation!.UserCertificate = _x509Certificate2;
        if (bAddSerialNumber)
        {
          _certificateSerialNumber = _x509Certificate2.SerialNumber;
          _certificateInformation.SerialNumber = _x509Certificate2.SerialNumber;
        }

        bRetVal = true;
      }
      catch (CryptographicException exc)
      {
        // AddIssues does nothing, so the message is dropped and IsCertificateValid stays false.
        AddIssues(exc.Message);
      }
    }
    else
    {
      WasActionCancelled = true;
    }
    IsCertificateValid = bRetVal;
  }

  /// <summary>
  /// Reuses the credential's CertificateInfo only when it already has a serial; otherwise a fresh
  /// one with the configured issuer is made, so the search falls back to issuer and dialog.
  /// </summary>
  private void IdentifyDisCredential()
  {
    if (_activeDisCredential == null)
    {
      _activeDisCredential = new DisCredential();
      CreateNewCertificateInfo();
    }
    else
    {
      if (_activeDisCredential.CertificateInformation == null ||
          string.IsNullOrEmpty(_activeDisCredential.CertificateInformation.SerialNumber))
      {
        CreateNewCertificateInfo();
      }
      else
      {
        _certificateInformation = _activeDisCredential.CertificateInformation;
      }
    }
  }

  /// <summary>
  /// A null credential or empty password marks the certificate invalid without signing. When a
  /// patient external id exists, it is signed along with the password.
  /// </summary>
  private void ExecuteSignatureKeyEncryption(DisCredential? disCredentials)
  {
    if (disCredentials == null)
    {
      IsCertificateValid = false;
      return;
    }

    if (string.IsNullOrEmpty(disCredentials.UserPassword))
    {
      IsCertificateValid = false;
      return;
    }

    // Cleared first so a failed signature leaves an empty key rather than an earlier one.
    _certificateInformation!.SignatureKey = string.Empty;
    try
    {
      SignatureFactory signatureFactory = new(_x509Certificate2!);
      if (!string.IsNullOrEmpty(_patientExternalId))
        _certificateInformation.SignatureKey =
            signatureFactory.CreatePkcs7SignatureKey(_patientExternalId, disCredentials.UserPassword);
      else
        _certificateInformation.SignatureKey = signatureFactory.CreatePkcs7SignatureKey(disCredentials.UserPassword);

      // Validity now depends on the signature result, overriding what validation set.
      IsCertificateValid = !string.IsNullOrEmpty(_certificateInformation.SignatureKey);
    }
    catch (CryptographicException exc)
    {
      IsCertificateValid = false;
      AddIssues(exc.Message);
    }
  }

  /// <summary>
  /// Replaces the shared _certificateInformation, dropping any serial or key it held.
  /// </summary>
  public CertificateInfo CreateNewCertificateInfo()
  {
    _certificateInformation = new CertificateInfo
    {
      Issuer = _certificateIssuer,
      Location = StoreLocation.CurrentUser
    };
    return _certificateInformation;
  }

  /// <summary>
  /// Keeps each value after the first '=' and ends each with a newline; for "CN=A, O=B" the parts
  /// "CN=A" and " O=B" give "A\nB\n". A part without '=' is kept whole, because IndexOf returns -1,
  /// and a value containing a comma is split in two.
  /// </summary>
  private string FormatSubjectNameAsUserName(X500DistinguishedName certificateName)
  {
    var arSubject = certificateName.Format(false).Split(',');

    var userName = string.Empty;
    for (var i = 0; i < arSubject.Length; i++)
    {
      arSubject[i] = arSubject[i].Substring(arSubject[i].IndexOf('=') + 1);
      userName = userName + arSubject[i] + Environment.NewLine;
    }

    return userName;
  }

  /// <summary>
  /// Empty body: messages passed here are discarded.
  /// </summary>
  private void AddIssues(String issue)
  {
  }
}
