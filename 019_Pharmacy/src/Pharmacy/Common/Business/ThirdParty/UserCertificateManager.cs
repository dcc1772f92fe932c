/*
 * Finds the user's signing certificate by serial number in the CurrentUser personal store and
 * creates signature keys from it for DIS credentials. The constructor runs validation at once.
 * Validation settles the shared CertificateInfo, looks up the certificate, writes its serial
 * number and subject name back to the user and the credential context, and lists the valid
 * certificates on the system. ExecuteSignatureKey then signs with the credential's password,
 * retries some cryptographic failures, and attaches the CertificateInfo to the credential it
 * returns. Failures become issues on the context's DisResponse, and Dispose releases the
 * certificates that were found.
 */
using Infrastructure.Common;
using Infrastructure.Common.ExternalSystem.Security;
using Infrastructure.Common.Extension;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.DIS;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using Infrastructure.DataContract.Security;
using Infrastructure.Proxy;
using Unity;
using Pharmacy.DataContract.DIS;
using Pharmacy.Common.Resources;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace Pharmacy.Common.Business.ThirdParty
{
    public class UserCertificateManager : IDisposable
    {
        private readonly IPharmacyCdmServiceSimpleClient _cdmClientFactory;
        private readonly DisCredentialContextDataContract _credentialContext;
        private ApplicationUserDataContract _applicationUserDataContract;
        /// <summary>
        /// Shared CertificateInfo. IdentifyDisCredential or CreateNewCertificateInfo sets it,
        /// validation and signing update it, and ExecuteSignatureKey attaches it to each credential
        /// it returns. When it comes from the active credential it is the same object, so those
        /// updates also appear on that credential.
        /// </summary>
        private CertificateInfo _certificateInformation;
        private DisCredential _activeDisCredential;
        private IUserContext _userContext;

        /// <summary>
        /// Filled at the end of ValidateCertificateInformation, unless the found certificate had no
        /// readable serial number. Dispose releases these certificates.
        /// </summary>
        public X509Certificate2[] X509CertificatesOnSystem { get; private set; }

        /// <summary>
        /// The certificate that matched the serial number, or null if none did. Dispose releases
        /// it.
        /// </summary>
        public X509Certificate2 X509Certificate { get; private set; }

        /// <summary>
        /// AddIssues sets this when a failure message reads as a cancelled operation in English or
        /// French. ExecuteSignatureKey resets it each time it starts.
        /// </summary>
        public bool UserCancelled { get; private set; }

        /// <summary>
        /// Validation runs inside the constructor, so the certificate lookup and any issues it
        /// raises happen before the object is returned, and IsCertificateValid already reflects
        /// that lookup.
        /// </summary>
        public UserCertificateManager(DisCredentialContextDataContract credentialContext, ApplicationUserDataContract applicationUserDataContract, DisCredential activeDisCredential, IPharmacyCdmServiceSimpleClient cdmClientFactory, IUserContext userContext)
        {
            _credentialContext = credentialContext;
            _applicationUserDataContract = applicationUserDataContract;
            _activeDisCredential = activeDisCredential;
            _cdmClientFactory = cdmClientFactory;
            IsCertificateValid = false;
            _userContext = userContext;
            ValidateCertificateInformation();
        }

        public DisCredential ActiveDisCredential => _activeDisCredential;

        /// <summary>
        /// If the certificate and signature is valid, return true
        /// </summary>
        public bool IsCertificateValid { get; private set; }

        /// <summary>
        /// Resets the cancel flag and attempts signing with a retry count of zero. It returns the
        /// given credential, or a new one if it was null, carrying the current CertificateInfo even
        /// when signing failed. Check IsCertificateValid and UserCancelled afterwards.
        /// </summary>
        public DisCredential ExecuteSignatureKey(DisCredential disCredential)
        {
            UserCancelled = false;
            ExecuteSignatureKeyEncryption(disCredential, 0);
            return SetCertificateInformation(disCredential);
        }

        private DisCredential SetCertificateInformation(DisCredential disCredential)
        {
            if (disCredential == null)
            {
                disCredential = new DisCredential();
            }

            disCredential.CertificateInformation = _certificateInformation;
            return disCredential;
        }

        /// <summary>
        /// Each call runs IdentifyDisCredential again before searching the store, so the shared
        /// CertificateInfo is settled anew.
        /// </summary>
        public void ValidateCertificateInformation()
        {
            IdentifyDisCredential();
            var isCertificatePropertiesEmpty = string.IsNullOrEmpty(_applicationUserDataContract.CertificateSerialNumber);

            // A serial number stored on the user overrides the serial number from the active
            // credential for the lookup.
            if (!isCertificatePropertiesEmpty)
            {
                _certificateInformation.SerialNumber = _applicationUserDataContract.CertificateSerialNumber;
            }

            var certificateManager = new CertificateManager(StoreName.My, StoreLocation.CurrentUser);
            X509Certificate = certificateManager.FindCertificatesBySerialNumber(_certificateInformation);

            if (X509Certificate != null)
            {
                string actualCertificateSerialNumber;
                try
                {
                    actualCertificateSerialNumber = X509Certificate.SerialNumber;
                    // An empty serial number goes to the same handler as a failed read. Both cases
                    // are reported as a missing certificate and skip the certificate listing at
                    // the end.
                    if (string.IsNullOrEmpty(actualCertificateSerialNumber))
                    {
                        throw new CryptographicException();
                    }
                }
                catch (CryptographicException)
                {
                    AddIssues(Global.MissingCertificate);
                    IsCertificateValid = false;
                    return;
                }

                try
                {
                    // From here the flag means the user's stored serial number must be replaced,
                    // either because it was empty or because Equals finds it differs from the
                    // certificate's, for example 01AB stored against 01AC actual.
                    if (!isCertificatePropertiesEmpty)
                    {
                        isCertificatePropertiesEmpty = !_applicationUserDataContract.CertificateSerialNumber.Equals(actualCertificateSerialNumber);
                    }

                    // The certificate's subject becomes both the context user name and the
                    // additional information on the CertificateInfo.
                    _credentialContext.UserName = FormatSubjectNameAsUserName(X509Certificate);
                    _certificateInformation.AdditionnalInformation = _credentialContext.UserName;
                    if (isCertificatePropertiesEmpty)
                    {
                        _applicationUserDataContract.CertificateSerialNumber = actualCertificateSerialNumber;
                        _certificateInformation.SerialNumber = actualCertificateSerialNumber;
                    }

                    IsCertificateValid = true;
                }
                catch (CryptographicException exception)
                {
                    // A cryptographic failure here leaves IsCertificateValid false but still lets
                    // the listing of valid certificates run.
                    AddIssues(exception.Message);
                    LogError(exception);
                }
            }

            X509CertificatesOnSystem = certificateManager.FindAllValidCertificates(_certificateInformation);
        }

        private void LogError(Exception ex)
        {
            // The logger is resolved from the global Unity container on every call. Every error is
            // logged under CertificateIsCorrupted, whatever its cause.
            var logger = GlobalContainer.Unity.Resolve<IApplicationLogger>();
            logger.LogError(ex, ErrorCode.CertificateIsCorrupted, _userContext);
        }

        private void IdentifyDisCredential()
        {
            // A missing credential is replaced by an empty one. A credential without a serial
            // number gets a fresh CertificateInfo. Otherwise the credential's existing
            // CertificateInfo is reused.
            if (_activeDisCredential == null)
            {
                _activeDisCredential = new DisCredential();
                CreateNewCertificateInfo();
                return;
            }

            if (_activeDisCredential.CertificateInformation == null || string.IsNullOrEmpty(_activeDisCredential.CertificateInformation.SerialNumber))
            {
                CreateNewCertificateInfo();
                return;
            }

            _certificateInformation = _activeDisCredential.CertificateInformation;
        }

        private void ExecuteSignatureKeyEncryption(DisCredential disCredentials, int retryCount)
        {
            // A missing credential, context or password marks the certificate invalid without
            // opening the store or adding an issue.
            if (disCredentials == null)
            {
                IsCertificateValid = false;
                return;
            }

            if (_credentialContext == null)
            {
                IsCertificateValid = false;
                return;
            }

            if (string.IsNullOrEmpty(disCredentials.UserPassword))
            {
                IsCertificateValid = false;
                return;
            }

            // Cleared first, so a key from an earlier call never remains after a failed attempt.
            _certificateInformation.SignatureKey = string.Empty;

            try
            {
                using (var storeCertificate = new X509Store(StoreName.My, StoreLocation.CurrentUser))
                {
                    storeCertificate.Open(OpenFlags.OpenExistingOnly);
                    // The certificate is looked up again by the serial number in CertificateInfo,
                    // and the first match is used.
                    using (var cert = storeCertificate.Certificates.Find(X509FindType.FindBySerialNumber, _certificateInformation.SerialNumber, false)[0])
                    {
                        var signatureFactory = new SignatureFactory(cert);
                        // With a patient external id, the key is made from that id and the
                        // password. Without one, it is made from the password alone.
                        if (!string.IsNullOrEmpty(_credentialContext.PatientExternalId))
                        {
                            _certificateInformation.SignatureKey = signatureFactory.CreatePkcs7SignatureKey(_credentialContext.PatientExternalId, disCredentials.UserPassword);
                        }
                        else
                        {
                            _certificateInformation.SignatureKey = signatureFactory.CreatePkcs7SignatureKey(disCredentials.UserPassword);
                        }

                        // Validity now depends on getting a non-empty signature key, and this
                        // replaces the result of the constructor's lookup.
                        IsCertificateValid = !string.IsNullOrEmpty(_certificateInformation.SignatureKey);
                    }

                    storeCertificate.Close();
                }
            }
            catch (CryptographicException cryptoEx)
            {
                // Retries recurse with the raised count. The first and second failures retry and
                // the third stops, so there are at most three attempts. A message containing " PIN
                // " or a user cancellation stops at once. A cancellation is recorded as an issue
                // but not logged.
                retryCount++;
                var isUserCancelled = Cryptography.IsExceptionUserCancelled(cryptoEx.Message);
                if ((retryCount >= 3 || cryptoEx.Message.Contains(" PIN ")) || isUserCancelled)
                {
                    IsCertificateValid = false;
                    AddIssues(cryptoEx.Message);
                    if (!isUserCancelled)
                    {
                        LogError(cryptoEx);
                    }
                    return;
                }

                // A failure that will be retried is logged before the next attempt.
                LogError(cryptoEx);
                ExecuteSignatureKeyEncryption(disCredentials, retryCount);
            }
        }

        /// <summary>
        /// Replaces the shared CertificateInfo. Issuer comes from the DisCertificateIssuer
        /// configuration and is null when there is no CDM client or no value is returned.
        /// SerialNumber comes from the user.
        /// </summary>
        public CertificateInfo CreateNewCertificateInfo()
        {
            _certificateInformation = new CertificateInfo
            {
                Issuer = _cdmClientFactory?.ReadConfiguration(new ReadConfigurationDataContract { UniqueId = ConfigurationProperty.DisCertificateIssuer })?.Value,
                Location = StoreLocation.CurrentUser,
                SerialNumber = _applicationUserDataContract.CertificateSerialNumber
            };

            return _certificateInformation;
        }

        /// <summary>
        /// Format(false) gives the distinguished name on one line with comma-separated parts. Each
        /// part keeps only the text after its first '=', and the parts are joined by new lines, so
        /// "CN=A, O=B" becomes "A" and "B" on two lines. A part without '=' is kept whole, because
        /// IndexOf returns -1.
        /// </summary>
        public static string FormatSubjectNameAsUserName(X509Certificate2 x509Certificate2)
        {
            if (x509Certificate2 == null || x509Certificate2.SubjectName == null)
            {
                return string.Empty;
            }

            string[] nameFormatted = x509Certificate2.SubjectName.Format(false).Split(',');
            var userName = string.Empty;

            for (var i = 0; i < nameFormatted.Length; i++)
            {
                nameFormatted[i] = nameFormatted[i].Substring(nameFormatted[i].IndexOf('=') + 1);
                userName += nameFormatted[i] + Environment.NewLine;
            }

            // Removes the separator added after the last part.
            if (userName.EndsWith(Environment.NewLine))
            {
                userName = userName.Substring(0, userName.Length - Environment.NewLine.Length);
            }

            return userName;
        }

        private void AddIssues(string issue)
        {
            // Cancellation is detected from the English or French message text. This happens
            // separately from the issue recording below.
            if (!string.IsNullOrEmpty(issue) && issue.Contains("action", StringComparison.InvariantCultureIgnoreCase) && issue.Contains("cancelled", StringComparison.InvariantCultureIgnoreCase))
            {
                UserCancelled = true;
            }

            if (!string.IsNullOrEmpty(issue) && issue.Contains("opération", StringComparison.InvariantCultureIgnoreCase) && issue.Contains("annulée", StringComparison.InvariantCultureIgnoreCase))
            {
                UserCancelled = true;
            }

            // Every call creates the response and its issue list if needed and marks the response
            // Failed, whatever the message says.
            _credentialContext.DisResponse ??= new DisResponse();
            _credentialContext.DisResponse.Issues ??= new List<DisIssue>();
            _credentialContext.DisResponse.Status = DisResponseStatus.Failed;

            // Known maximum-attempt and wrong-PIN messages, in English or French, are replaced by
            // the Global texts. The PIN checks need spaces around "PIN". Any other message is
            // stored as given, including a null or empty one.
            if (!string.IsNullOrEmpty(issue) && issue.Contains("maximum", StringComparison.InvariantCultureIgnoreCase) && issue.Contains("attempts", StringComparison.InvariantCultureIgnoreCase) && issue.Contains("reached", StringComparison.InvariantCultureIgnoreCase))
            {
                _credentialContext.DisResponse.Issues.Add(new DisIssue { Text = Global.DisMaxAttemptsReached });
                return;
            }

            if (!string.IsNullOrEmpty(issue) && issue.Contains("maximal", StringComparison.InvariantCultureIgnoreCase) && issue.Contains("tentatives", StringComparison.InvariantCultureIgnoreCase) && issue.Contains("atteint", StringComparison.InvariantCultureIgnoreCase))
            {
                _credentialContext.DisResponse.Issues.Add(new DisIssue { Text = Global.DisMaxAttemptsReached });
                return;
            }

            if (!string.IsNullOrEmpty(issue) && issue.Contains("wrong", StringComparison.InvariantCultureIgnoreCase) && issue.Contains(" PIN ", StringComparison.InvariantCultureIgnoreCase))
            {
                _credentialContext.DisResponse.Issues.Add(new DisIssue { Text = Global.DisWrongPin });
                return;
            }

            if (!string.IsNullOrEmpty(issue) && issue.Contains("incorrect", StringComparison.InvariantCultureIgnoreCase) && issue.Contains(" PIN ", StringComparison.InvariantCultureIgnoreCase))
            {
                _credentialContext.DisResponse.Issues.Add(new DisIssue { Text = Global.DisWrongPin });
                return;
            }

            _credentialContext.DisResponse.Issues.Add(new DisIssue { Text = issue});
        }

        /// <summary>
        /// Disposes the found certificate and every listed certificate. The properties still point
        /// to them afterwards.
        /// </summary>
        public void Dispose()
        {
            if (X509Certificate != null)
            {
                X509Certificate.Dispose();
            }

            if (X509CertificatesOnSystem != null)
            {
                foreach (var cert in X509CertificatesOnSystem)
                {
                    cert.Dispose();
                }
            }
        }
    }
}
