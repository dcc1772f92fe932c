/*
 * A list of patient identifiers with lookups by system type. Provincial health numbers use system
 * types made of PHN_ plus a two-character province description. GeneratePhnIdentifier builds such
 * identifiers, GetPatientPhns parses them back into pairs of number and province, and PhnNumber
 * returns the first one's number. Other lookups select identifiers of known external systems, and
 * ValidateAdd appends only pairs not already present.
 */
namespace Infrastructure.DataContract.Messaging.SecureMail
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;
    using Infrastructure.DataContract.Enum;
    using Infrastructure.DataContract.ExternalSystem.Enum;
    using Infrastructure.DataContract.Helper;

    [CollectionDataContract]
    public class SecureMailPatientIdentifiers : List<SecureMailPatientIdentifier>, ICloneable
    {
        public IEnumerable<SecureMailPatientIdentifier> GetIdentifiers(string systemType)
        {
            // Matching ignores case using the current culture. The result is evaluated lazily, so
            // it reflects the list as it stands at enumeration time.
            return this.Where(i => !string.IsNullOrWhiteSpace(i.SystemType) && i.SystemType.Equals(systemType, StringComparison.CurrentCultureIgnoreCase));
        }

        public string PhnNumber
        {
            get
            {
                var patientPhns = this.GetPatientPhns();

                // With no PHN identifiers the result is null; with several, the first in list
                // order wins.
                if (patientPhns != null && patientPhns.Any())
                {
                    return patientPhns.First().Item1;
                }

                return null;
            }
        }

        public static SecureMailPatientIdentifier GeneratePhnIdentifier(EnumCanadaProvince codeProvince, string phn)
        {
            // The province part is the text EnumHelper.GetEnumDescription returns, which
            // GetPatientPhns later maps back with GetEnumByDescription.
            return new SecureMailPatientIdentifier()
            {
                SystemType = "PHN_" + EnumHelper.GetEnumDescription(codeProvince),
                Identifier = phn
            };
        }

        public List<Tuple<ExternalSystems, string>> GetPatientKeys()
        {
            // Distinct uses Tuple equality. Identifiers typed pss and PSS with the same value
            // therefore collapse into one entry, because both map to PSSuite.
            return this.Where(i => i.ExternalSystemType != ExternalSystems.None && !string.IsNullOrWhiteSpace(i.Identifier))
                .Select(identifier => new Tuple<ExternalSystems, string>(identifier.ExternalSystemType, identifier.Identifier)).Distinct().ToList();
        }

        /// <summary>
        /// System types shorter than six characters are skipped. A
        /// matching one needs at least six, since the province code is read from characters four
        /// and five, after the underscore.
        /// </summary>
        public List<Tuple<string, EnumCanadaProvince>> GetPatientPhns()
        {
            // The prefix test ignores case and does not check the fourth character. Both PHN_XY
            // and phn-XY pass, and each looks up the province description XY.
            return this.Where(i =>
                        !string.IsNullOrWhiteSpace(i.SystemType) &&
                        i.SystemType.Length >= 6 &&
                        i.SystemType.Substring(0, 3).ToLower() == SystemTypeConst.SystemTypePhn.ToLower())
                    .Select(i =>
                        new Tuple<string, EnumCanadaProvince>(
                            i.Identifier,
                            EnumHelper<EnumCanadaProvince>.GetEnumByDescription(i.SystemType.Substring(4, 2))))
                    .ToList();
        }

        public List<SecureMailPatientIdentifier> GetCyvivexPatientKeys()
        {
            Guid cyvivexSystemKey;
            // The parsed Guid is discarded. Only identifiers whose value is a well-formed Guid are
            // kept, and the original objects are returned rather than clones.
            return this.Where(pk =>
                        pk.ExternalSystemType == ExternalSystems.OtherCyvivex &&
                        Guid.TryParse(pk.Identifier, out cyvivexSystemKey))
                    .ToList();
        }

        public static bool CompareInstance(SecureMailPatientIdentifiers a, SecureMailPatientIdentifiers b)
        {
            if ((a == null) && (b == null))
                return true;
            if ((a == null) || (b == null))
                return false;

            // Once the counts are equal, every item of a must have an equal item somewhere in b,
            // in any order.
            if (a.Count != b.Count)
                return false;

            return a.All(itemA => b.Any(itemB => SecureMailPatientIdentifier.CompareInstance(itemA, itemB)));
        }

        public object Clone()
        {
            var secureMailPatientIdentifiers = new SecureMailPatientIdentifiers();
            secureMailPatientIdentifiers.AddRange(this.Select(secureMailPatientIdentifier => (SecureMailPatientIdentifier)secureMailPatientIdentifier.Clone()));
            return secureMailPatientIdentifiers;
        }

        public void ValidateAdd(SecureMailPatientIdentifier patientIdentifier)
        {
            if (patientIdentifier == null) { return; }

            // The comparer checks SystemType and Identifier exactly, so a pair already in the list
            // is not added again.
            if (!this.Contains(patientIdentifier, new SecureMailPatientIdentifierComparer()))
            {
                this.Add(patientIdentifier);
            }
        }
    }
}
