using System;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.Common.Helpers
{
    public static class SubstanceAdministrationHelper
    {
        private const string RenewOID = "2.16.124.10.101.1.60.7.502.1";
        private const string AdjustOID = "2.16.124.10.101.1.60.7.502.2";
        private const string TherapeuticSubstitutionOID = "2.16.124.10.101.1.60.7.502.3";
        private const string NoDiagnosticRequiredOID =  "2.16.124.10.101.1.60.7.502.4";
        private const string MinorAilmentOID = "2.16.124.10.101.1.60.7.502.5";
        
        public const string AuthorizationCodesOID = "2.16.124.10.101.1.60.7.300";
	
        /// <summary>
        /// Only the authorization codes OID maps to Commercial; any other value, including unknown
        /// ones, gives Traditionnal; null throws.
        /// </summary>
        public static SubstanceAdministrationType GetSubstanceAdministrationTypeFromOID(string OID)
        {
            if (OID.Equals(AuthorizationCodesOID) )
            {
                return SubstanceAdministrationType.Commercial;
            
            }
            return SubstanceAdministrationType.Traditionnal;
        }

        /// <summary>
        /// Unknown or null OIDs return null rather than throwing.
        /// </summary>
        public static SubstanceAdministrationReasonType? GetSubstanceAdministrationReasonTypeFromOID(string OID)
        {
            switch (OID)
            {
                case RenewOID:
                    return SubstanceAdministrationReasonType.Renewal;
                case AdjustOID:
                    return SubstanceAdministrationReasonType.Adjust;
                case TherapeuticSubstitutionOID:
                    return SubstanceAdministrationReasonType.TherapeuticSubstitution;
                case NoDiagnosticRequiredOID:
                    return SubstanceAdministrationReasonType.NoDiagnosticRequired;
                case MinorAilmentOID:
                    return SubstanceAdministrationReasonType.MinorAilment;
            }

            return null;
        }

        /// <summary>
        /// Maps a reason code to its OID in two steps; codes not known to
        /// GetSubstanceAdministrationReason, or reasons not listed here, return null.
        /// </summary>
        public static string GetSubstanceAdministrationReasonTypeOID(string reasonCode)
        {
            var substanceAdministrationReason = GetSubstanceAdministrationReason(reasonCode);

            if (substanceAdministrationReason.HasValue)
            {
                switch (substanceAdministrationReason)
                {
                    case SubstanceAdministrationReason.PROCRENDVOUS:
                    case SubstanceAdministrationReason.PERTMEDCTRAT:
                        return RenewOID;
                    case SubstanceAdministrationReason.DOSEPOID:
                    case SubstanceAdministrationReason.DOSEEFFTINDS:
                    case SubstanceAdministrationReason.DOSEDEFLORGN:
                    case SubstanceAdministrationReason.DOSEFONCRENLHEPT:
                    case SubstanceAdministrationReason.DOSETOLR:
                    case SubstanceAdministrationReason.DOSEINTRMEDC:
                    case SubstanceAdministrationReason.DOSECIBLTHER:
                    case SubstanceAdministrationReason.ERRRDOSG:
                        return AdjustOID;
                    case SubstanceAdministrationReason.SUBSRUPTAPPRV:
                        return TherapeuticSubstitutionOID;
                    case SubstanceAdministrationReason.DIARVOYG:
                    case SubstanceAdministrationReason.PROPPALD:
                    case SubstanceAdministrationReason.SUPLVITMACIDFOLQ:
                    case SubstanceAdministrationReason.NAUSVOMSGROS:
                    case SubstanceAdministrationReason.CESSTABG:
                    case SubstanceAdministrationReason.CONTORALURGN:
                    case SubstanceAdministrationReason.CONTHORMURGN:
                    case SubstanceAdministrationReason.PEDC:
                    case SubstanceAdministrationReason.PROPANTBPORTVALV:
                    case SubstanceAdministrationReason.PROPCYTOPATNRISQ:
                    case SubstanceAdministrationReason.PROPMALAIGUMONT:
                        return NoDiagnosticRequiredOID;
                    case SubstanceAdministrationReason.RHINALLR:
                    case SubstanceAdministrationReason.HERPLABL:
                    case SubstanceAdministrationReason.ACNEMINR:
                    case SubstanceAdministrationReason.VAGNLEVR:
                    case SubstanceAdministrationReason.ERYTFESS:
                    case SubstanceAdministrationReason.DERMATOPCORTFAIB:
                    case SubstanceAdministrationReason.CONJALLR:
                    case SubstanceAdministrationReason.MUGTCONSINHLCORT:
                    case SubstanceAdministrationReason.APHTBUCC:
                    case SubstanceAdministrationReason.DYSMPRIM:
                    case SubstanceAdministrationReason.HEMR:
                    case SubstanceAdministrationReason.INFCURINFEMM:
                        return MinorAilmentOID;
                }
            }

            return null;
        }

        /// <summary>
        /// Matching is exact and case-sensitive, so lowercase or padded codes return null.
        /// </summary>
        public static SubstanceAdministrationReason? GetSubstanceAdministrationReason(string reasonCode)
        {
            switch (reasonCode)
            {
                case "PROCRENDVOUS":
                    return SubstanceAdministrationReason.PROCRENDVOUS;
                case "PERTMEDCTRAT":
                    return SubstanceAdministrationReason.PERTMEDCTRAT;
                case "DOSEPOID":
                    return SubstanceAdministrationReason.DOSEPOID;
                case "DOSEEFFTINDS":
                    return SubstanceAdministrationReason.DOSEEFFTINDS;
                case "DOSEDEFLORGN":
                    return SubstanceAdministrationReason.DOSEDEFLORGN;
                case "DOSEFONCRENLHEPT":
                    return SubstanceAdministrationReason.DOSEFONCRENLHEPT;
                case "DOSETOLR":
                    return SubstanceAdministrationReason.DOSETOLR;
                case "DOSEINTRMEDC":
                    return SubstanceAdministrationReason.DOSEINTRMEDC;
                case "DOSECIBLTHER":
                    return SubstanceAdministrationReason.DOSECIBLTHER;
                case "ERRRDOSG":
                    return SubstanceAdministrationReason.ERRRDOSG;
                case "SUBSRUPTAPPRV":
                    return SubstanceAdministrationReason.SUBSRUPTAPPRV;
                case "DIARVOYG":
                    return SubstanceAdministrationReason.DIARVOYG;
                case "PROPPALD":
                    return SubstanceAdministrationReason.PROPPALD;
                case "SUPLVITMACIDFOLQ":
                    return SubstanceAdministrationReason.SUPLVITMACIDFOLQ;
                case "NAUSVOMSGROS":
                    return SubstanceAdministrationReason.NAUSVOMSGROS;
                case "CESSTABG":
                    return SubstanceAdministrationReason.CESSTABG;
                case "CONTORALURGN":
                    return SubstanceAdministrationReason.CONTORALURGN;
                case "CONTHORMURGN":
                    return SubstanceAdministrationReason.CONTHORMURGN;
                case "PEDC":
                    return SubstanceAdministrationReason.PEDC;
                case "PROPANTBPORTVALV":
                    return SubstanceAdministrationReason.PROPANTBPORTVALV;
                case "PROPCYTOPATNRISQ":
                    return SubstanceAdministrationReason.PROPCYTOPATNRISQ;
                case "PROPMALAIGUMONT":
                    return SubstanceAdministrationReason.PROPMALAIGUMONT;
                case "RHINALLR":
                    return SubstanceAdministrationReason.RHINALLR;
                case "HERPLABL":
                    return SubstanceAdministrationReason.HERPLABL;
                case "ACNEMINR":
                    return SubstanceAdministrationReason.ACNEMINR;
                case "VAGNLEVR":
                    return SubstanceAdministrationReason.VAGNLEVR;
                case "ERYTFESS":
                    return SubstanceAdministrationReason.ERYTFESS;
                case "DERMATOPCORTFAIB":
                    return SubstanceAdministrationReason.DERMATOPCORTFAIB;
                case "CONJALLR":
                    return SubstanceAdministrationReason.CONJALLR;
                case "MUGTCONSINHLCORT":
                    return SubstanceAdministrationReason.MUGTCONSINHLCORT;
                case "APHTBUCC":
                    return SubstanceAdministrationReason.APHTBUCC;
                case "DYSMPRIM":
                    return SubstanceAdministrationReason.DYSMPRIM;
                case "HEMR":
                    return SubstanceAdministrationReason.HEMR;
                case "INFCURINFEMM":
                    return SubstanceAdministrationReason.INFCURINFEMM;
            }

            return null;
        }
    }
}
