/*
 * Finds the single certificate in a chosen store whose subject distinguished name matches a given
 * string, ignoring case. GetCertificate opens the store read-only, scans every entry, and throws
 * when none or more than one matches. In every case it resets the enumerated certificates and
 * closes the store before returning or throwing.
 */
#region "Using"

using System.Security.Cryptography.X509Certificates;

#endregion

namespace Infrastructure.Common.Security
{
    /// <summary>
    /// Utility class to manage certificates.
    /// </summary>
    internal class CertificateUtil
    {
        public static X509Certificate2 GetCertificate(StoreName name, StoreLocation location, string subjectName)
        {
            var store = new X509Store(name, location);
            X509Certificate2Collection certificates = null;
            store.Open(OpenFlags.ReadOnly);

            try
            {
                X509Certificate2 result = null;
                certificates = store.Certificates;

                for (var i = 0; i < certificates.Count; i++)
                {
                    var certificate = certificates[i];
                    // Compares the whole subject distinguished name, not only a common name, after
                    // ToLower on both sides; a null subjectName throws here as soon as a
                    // certificate with a name is checked.
                    if (certificate.SubjectName.Name != null && certificate.SubjectName.Name.ToLower() == subjectName.ToLower())
                    {
                        // A second match ends the search with an exception rather than choosing
                        // one of them.
                        if (result != null)
                        {
                            throw new System.ApplicationException(string.Format("There are multiple certificate for subject Name {0}", subjectName));
                        }

                        // The returned object is a new instance, so the Reset calls in finally,
                        // which touch only the collection's entries, leave it untouched.
                        result = new X509Certificate2(certificate);
                    }
                }

                if (result == null)
                {
                    throw new System.ApplicationException(string.Format("No certificate was found for subject Name {0}", subjectName));
                }

                return result;
            }
            finally
            {
                // Releases all certificate resources
                if (certificates != null)
                {
                    // Runs on success and on both exception paths, releasing every enumerated
                    // certificate.
                    for (var i = 0; i < certificates.Count; i++)
                    {
                        certificates[i].Reset();
                    }
                }

                store.Close();
            }
        }
    }
}
