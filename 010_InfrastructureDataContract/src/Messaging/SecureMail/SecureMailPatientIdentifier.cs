/*
 * Defines one external patient identifier, a system type string paired with an identifier value,
 * and maps the system type to the ExternalSystems enum. SecureMailPatientIdentifierComparer
 * applies the same pairwise equality as CompareInstance. That lets collections such as
 * SecureMailPatientIdentifiers use it through LINQ calls like Contains.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract.ExternalSystem.Enum;
using Newtonsoft.Json;

namespace Infrastructure.DataContract.Messaging.SecureMail
{
    [DataContract]
    public class SecureMailPatientIdentifier : ICloneable
    {
        [DataMember]
        [JsonProperty(PropertyName = "systemType")]
        public string SystemType { get; set; }

        [DataMember]
        [JsonProperty(PropertyName = "identifier")]
        public string Identifier { get; set; }

        public ExternalSystems ExternalSystemType
        {
            get
            {
                // Matching ignores case using the current culture, so pss gives PSSuite. Blank
                // values, PHN types and any other text give None.
                if (string.IsNullOrWhiteSpace(SystemType))
                {
                    return ExternalSystems.None;
                }

                if (SystemType.Equals(SystemTypeConst.SystemTypeKinlogix, StringComparison.CurrentCultureIgnoreCase))
                {
                    return ExternalSystems.KinLogix;
                }
                if (SystemType.Equals(SystemTypeConst.SystemTypePss, StringComparison.CurrentCultureIgnoreCase))
                {
                    return ExternalSystems.PSSuite;
                }

                if (SystemType.Equals(SystemTypeConst.SystemTypeCyvivex, StringComparison.CurrentCultureIgnoreCase))
                {
                    return ExternalSystems.OtherCyvivex;
                }

                return ExternalSystems.None;
            }
        }

        public static bool CompareInstance(SecureMailPatientIdentifier a, SecureMailPatientIdentifier b)
        {
            if ((a == null) && (b == null))
                return true;
            if ((a == null) || (b == null))
                return false;

            // Unlike ExternalSystemType, this check is case-sensitive, so PSS and pss count as
            // different identifiers here.
            return a.SystemType == b.SystemType && a.Identifier == b.Identifier;
        }

        public object Clone()
        {
            return new SecureMailPatientIdentifier
            {
                SystemType = SystemType,
                Identifier = Identifier
            };
        }
    }

    public class SecureMailPatientIdentifierComparer : IEqualityComparer<SecureMailPatientIdentifier>
    {
        public bool Equals(SecureMailPatientIdentifier b1, SecureMailPatientIdentifier b2)
        {
            // Two identifiers are equal only when both SystemType and Identifier match exactly.
            return b1.SystemType == b2.SystemType && b1.Identifier == b2.Identifier;
        }

        public int GetHashCode(SecureMailPatientIdentifier bx)
        {
            // Summing the two string hashes gives equal pairs equal hash codes, which hash-based
            // collections require.
            return bx.SystemType.GetHashCode() + bx.Identifier.GetHashCode();
        }
    }
}
