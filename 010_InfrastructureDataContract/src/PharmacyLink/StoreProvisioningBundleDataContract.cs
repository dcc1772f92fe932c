/*
 * Flat bag of store provisioning settings: network and endpoint ids, bundle identity and expiry,
 * URLs, store details, and per-direction encryption and signature key material. Collections are
 * get-only and created at construction, so callers fill them in place rather than replace them;
 * most store text fields start as empty strings, and SharedDBStoreId starts at 1.
 */
using System;
using System.Collections.Generic;

namespace Infrastructure.DataContract.PharmacyLink
{
    public class StoreProvisioningBundleDataContract
    {
        public int Version { get; set; }

        public string BearerToken { get; set; }

        public Guid NetworkId { get; set; }

        public string NetworkDescription { get; set; }

        public Guid EndpointGuid { get; set; }

        public string MessageOrigin { get; set; }

        public string SeedStoreVerificationKey { get; set; }

        public Guid BundleId { get; set; }

        public int BundleSequence { get; set; }

        public DateTime BundleExpiryDateTimeUtc { get; set; }

        /// <summary>
        /// Cannot be replaced through the property, so each list starts non-null and is filled in
        /// place.
        /// </summary>
        public List<string> Urls { get; } = new List<string>();

        public List<string> BaseWebUrls { get; } = new List<string>();

        public string StoreId { get; set; }

        public string StoreName { get; set; }

        public string StoreType { get; set; }

        public string WeltadexId { get; set; }

        /// <summary>
        /// Each encryption direction has a key id, an algorithm number and four byte-array key
        /// slots: a secret key, its own private and public keys, and the remote public key.
        /// </summary>
        public string InboundEncryptionKeyId { get; set; }

        public int InboundEncryptionAlgorithm { get; set; }

        public byte[] InboundEncryptionSecretKey { get; set; }

        public byte[] InboundEncryptionMyPrivateKey { get; set; }

        public byte[] InboundEncryptionMyPublicKey { get; set; }

        public byte[] InboundEncryptionRemotePublicKey { get; set; }

        public string OutboundEncryptionKeyId { get; set; }

        public int OutboundEncryptionAlgorithm { get; set; }

        public byte[] OutboundEncryptionSecretKey { get; set; }

        public byte[] OutboundEncryptionMyPrivateKey { get; set; }

        public byte[] OutboundEncryptionMyPublicKey { get; set; }

        public byte[] OutboundEncryptionRemotePublicKey { get; set; }

        /// <summary>
        /// Signature groups differ from encryption: inbound has a secret key and remote public key
        /// only, outbound a secret key and its own key pair but no remote public key.
        /// </summary>
        public string InboundSignatureKeyId { get; set; }

        public int InboundSignatureAlgorithm { get; set; }

        public byte[] InboundSignatureSecretKey { get; set; }

        public byte[] InboundSignatureRemotePublicKey { get; set; }

        public string OutboundSignatureKeyId { get; set; }

        public int OutboundSignatureAlgorithm { get; set; }

        public byte[] OutboundSignatureSecretKey { get; set; }

        public byte[] OutboundSignatureMyPrivateKey { get; set; }

        public byte[] OutboundSignatureMyPublicKey { get; set; }

        /// <summary>
        /// Keys compare with OrdinalIgnoreCase, so "Foo" and "FOO" are one entry: Add with both
        /// throws, while the indexer overwrites.
        /// </summary>
        public Dictionary<string, string> AdditionalProperties { get; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Store text fields default to string.Empty, so unset values read as empty, though setters
        /// still accept null.
        /// </summary>
        public string StoreAddress1 { get; set; } = string.Empty;

        public string StoreAddress2 { get; set; } = string.Empty;

        public string StoreCity { get; set; } = string.Empty;

        public string StoreProv { get; set; } = string.Empty;

        public string StorePostal { get; set; } = string.Empty;

        public string StorePhone1 { get; set; } = string.Empty;

        public string StorePhone2 { get; set; } = string.Empty;

        public string StoreFax1 { get; set; } = string.Empty;

        public string StoreFax2 { get; set; } = string.Empty;

        public string StoreEmail { get; set; } = string.Empty;

        public string StoreWebsite { get; set; } = string.Empty;

        public string StoreNumber { get; set; } = string.Empty;

        public string StoreCorporateId { get; set; } = string.Empty;

        public string StoreWindowsTimeZone { get; set; } = string.Empty;

        public string StoreLabelPrefix { get; set; } = string.Empty;

        public string StoreDefaultStoreLanguage { get; set; } = string.Empty;

        public string StoreDownUserMessage { get; set; } = string.Empty;

        public int StoreVisibility { get; set; }

        public DateTime? StoreDownUserMessageValidUntil { get; set; }

        public string StoreDownUserContactInformation { get; set; } = string.Empty;

        public bool StoreIsDIS { get; set; }

        public string StoreDatabaseLocale { get; set; } = string.Empty;

        public int StoreChainId { get; set; }

        /// <summary>
        /// Defaults to 1, unlike StoreChainId and the other ints, which start at 0.
        /// </summary>
        public int SharedDBStoreId { get; set; } = 1;

        public List<string> NetworkFeatures { get; } = new List<string>();
    }
}
