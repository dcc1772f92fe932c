/*
 * Loads and saves credentials in the executable's appSettings under the CredentialToken key.
 * Retrieve decrypts the stored value with Triple DES and deserializes the JSON into Credentials,
 * returning null when the setting is missing or empty. Persist stores an already encrypted string
 * as given.
 */
using System;
using System.Configuration;
using System.Linq;
using Newtonsoft.Json;
using Infrastructure.Common;
using Infrastructure.DataContract.Data;

namespace Infrastructure.Client.Security
{
    public class CredentialManager : ICredentialManager
    {
        private const string CredentialTokenKey = "CredentialToken";

        public Credentials Retrieve()
        {
            var value = ConfigurationManager.AppSettings[CredentialTokenKey];
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }

            // Decryption uses the key and IV of the algorithm built from a constant passphrase.
            var symmetricAlgorithm = Cryptography.Instance.CreateTripleDesAlgorithm("<CREDENTIAL_TOKEN_PASSPHRASE>");
            return JsonConvert.DeserializeObject<Credentials>(Cryptography.Instance.DecryptUsingTripleDes(value, symmetricAlgorithm.Key, symmetricAlgorithm.IV));
        }

        public void Persist(string cryptedSerializedCredentials)
        {
            var configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            if (configuration.AppSettings.Settings.AllKeys.Contains(CredentialTokenKey))
            {
                configuration.AppSettings.Settings[CredentialTokenKey].Value = cryptedSerializedCredentials;
            }
            else
            {
                configuration.AppSettings.Settings.Add(new KeyValueConfigurationElement(CredentialTokenKey, cryptedSerializedCredentials));
            }

            configuration.Save(ConfigurationSaveMode.Modified);
            BackupHelper.BackupConfiguration(configuration);
            // Refreshing appSettings makes the next Retrieve read the new value instead of the
            // cached section.
            ConfigurationManager.RefreshSection("appSettings");
        }
    }
}
