/*
 * Translates between substance-administration reason codes, their enum values and OID strings.
 * GetSubstanceAdministrationReason first matches a reason code string exactly.
 * GetSubstanceAdministrationReasonTypeOID then sorts that reason into one of five reason-type
 * OIDs, and GetSubstanceAdministrationReasonTypeFromOID maps those same OIDs back to a reason-type
 * enum. The two methods therefore round-trip at the group level, for example Renew reasons to
 * RenewOID and back to Renew. GetSubstanceAdministrationTypeFromOID separately tells the
 * authorization-codes OID apart from every other OID. The reason lookups signal unknown input with
 * null rather than an exception.
 */
using System;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.Common.Helpers
{
    public static class SubstanceAdministrationHelper
    {
        /// <summary>
        /// Each reason OID is both a return value of GetSubstanceAdministrationReasonTypeOID and a
        /// case label in GetSubstanceAdministrationReasonTypeFromOID, so changing one value changes
        /// both directions together. They must stay const because switch case labels require
        /// constants.
        /// </summary>
        private const string RenewOID = "2.16.124.10.101.1.60.7.502.1";
        private const string AdjustOID = "2.16.124.10.101.1.60.7.502.2";
        private const string TherapeuticSubstitutionOID = "2.16.124.10.101.1.60.7.502.3";
        private const string NoDiagnosticRequiredOID =  "2.16.124.10.101.1.60.7.502.4";
        private const string MinorAilmentOID = "2.16.124.10.101.1.60.7.502.5";
        
        /// <summary>
        /// Public, unlike the reason OIDs. It is compared with the ordinal, case-sensitive string
        /// Equals below.
        /// </summary>
        public const string AuthorizationCodesOID = "2.16.124.10.101.1.60.7.300";
	
        public static SubstanceAdministrationType GetSubstanceAdministrationTypeFromOID(string OID)
        {
            // OID must not be null, since Equals is called on it. Any other value, including an
            // empty string, one of the reason-type OIDs or an unknown OID, falls through to
            // RxReasons.
            if (OID.Equals(AuthorizationCodesOID) )
            {
                return SubstanceAdministrationType.AuthorizationCodes;
            
            }
            return SubstanceAdministrationType.RxReasons;
        }

        public static SubstanceAdministrationReasonType? GetSubstanceAdministrationReasonTypeFromOID(string OID)
        {
            // A string switch compares exactly and case-sensitively; a null or unmatched OID
            // matches no case and reaches the null return.
            switch (OID)
            {
                case RenewOID:
                    return SubstanceAdministrationReasonType.Renew;
                case AdjustOID:
                    return SubstanceAdministrationReasonType.Adjust;
                case TherapeuticSubstitutionOID:
                    return SubstanceAdministrationReasonType.TherapeuticSubstitution;
                case NoDiagnosticRequiredOID:
                    return SubstanceAdministrationReasonType.NoDiagnosticRequired;
                case MinorAilmentOID:
                    return SubstanceAdministrationReasonType.MinorAilment;
            }

            // The nullable return lets callers tell an unrecognized OID apart from every real
            // reason type.
            return null;
        }

        public static string GetSubstanceAdministrationReasonTypeOID(string reasonCode)
        {
            // This is a two-step lookup in which the code becomes a reason and the reason becomes
            // a group OID. "DOSEPOID" becomes ConsiderPatientWeight and then AdjustOID.
            // "SUBSRUPTAPPRV" becomes SupplyDisruption and then TherapeuticSubstitutionOID.
            var substanceAdministrationReason = GetSubstanceAdministrationReason(reasonCode);

            // A null or unknown code skips the switch and ends at the null return below.
            if (substanceAdministrationReason.HasValue)
            {
                // Reasons are grouped many-to-one: two renew, eight adjust, one therapeutic
                // substitution, eleven no-diagnostic-required and twelve minor ailment, which is
                // all 34 reasons the code lookup can produce. Any other enum value would fall
                // through to null.
                switch (substanceAdministrationReason)
                {
                    case SubstanceAdministrationReason.UpcomingAppointmentPhysician:
                    case SubstanceAdministrationReason.LossAttendingPhysician:
                        return RenewOID;
                    case SubstanceAdministrationReason.ConsiderPatientWeight:
                    case SubstanceAdministrationReason.ReduceSideEfftects:
                    case SubstanceAdministrationReason.PreventOrganFailure:
                    case SubstanceAdministrationReason.TakeIntoAccountKidneyFunctionsHepatitis:
                    case SubstanceAdministrationReason.ImproveTolerance:
                    case SubstanceAdministrationReason.ManageDrugInteraction:
                    case SubstanceAdministrationReason.EnsureReachTherapeuticTarget:
                    case SubstanceAdministrationReason.RectifyDosageError:
                        return AdjustOID;
                    case SubstanceAdministrationReason.SupplyDisruption:
                        return TherapeuticSubstitutionOID;
                    case SubstanceAdministrationReason.TravelerDiarrhea:
                    case SubstanceAdministrationReason.MalariaProphylaxis:
                    case SubstanceAdministrationReason.VitaminFolicAcidSupplementDuringPerinatalPeriod:
                    case SubstanceAdministrationReason.NauseaVomitingPregnancy:
                    case SubstanceAdministrationReason.SmokingCessation:
                    case SubstanceAdministrationReason.EmergencyOralContraception:
                    case SubstanceAdministrationReason.HormonalContraceptionAfterConsultationEOC:
                    case SubstanceAdministrationReason.Pediculosis:
                    case SubstanceAdministrationReason.AntibioticProphylaxisValveProsthesisPatients:
                    case SubstanceAdministrationReason.ProphylacticCytoprotectiveAtriskPatients:
                    case SubstanceAdministrationReason.ProphylaxisAcuteMountainSickness:
                        return NoDiagnosticRequiredOID;
                    case SubstanceAdministrationReason.AllergicRhinitis:
                    case SubstanceAdministrationReason.HerpesLabialis:
                    case SubstanceAdministrationReason.MinorAcne:
                    case SubstanceAdministrationReason.YeastVaginitis:
                    case SubstanceAdministrationReason.DiaperRash:
                    case SubstanceAdministrationReason.AtopicDermatitisCorticosteroid:
                    case SubstanceAdministrationReason.AllergicConjunctivitis:
                    case SubstanceAdministrationReason.ConsecutiveThrushInhalingCorticosteroid:
                    case SubstanceAdministrationReason.MouthUlcers:
                    case SubstanceAdministrationReason.PrimaryDysmenorrhea:
                    case SubstanceAdministrationReason.Hemorrhoids:
                    case SubstanceAdministrationReason.UrinaryTractInfectionWomen:
                        return MinorAilmentOID;
                }
            }

            return null;
        }

        public static SubstanceAdministrationReason? GetSubstanceAdministrationReason(string reasonCode)
        {
            // Matching is exact and case-sensitive, so "dosepoid" or a code with surrounding
            // spaces gives null. Each of the 34 codes maps to a distinct reason.
            switch (reasonCode)
            {
                // The codes follow the same order as the groups in
                // GetSubstanceAdministrationReasonTypeOID: the first two are renew reasons, the
                // next eight adjust, then one substitution, eleven no-diagnostic and twelve
                // minor-ailment reasons.
                case "PROCRENDVOUS":
                    return SubstanceAdministrationReason.UpcomingAppointmentPhysician;
                case "PERTMEDCTRAT":
                    return SubstanceAdministrationReason.LossAttendingPhysician;
                case "DOSEPOID":
                    return SubstanceAdministrationReason.ConsiderPatientWeight;
                case "DOSEEFFTINDS":
                    return SubstanceAdministrationReason.ReduceSideEfftects;
                case "DOSEDEFLORGN":
                    return SubstanceAdministrationReason.PreventOrganFailure;
                case "DOSEFONCRENLHEPT":
                    return SubstanceAdministrationReason.TakeIntoAccountKidneyFunctionsHepatitis;
                case "DOSETOLR":
                    return SubstanceAdministrationReason.ImproveTolerance;
                case "DOSEINTRMEDC":
                    return SubstanceAdministrationReason.ManageDrugInteraction;
                case "DOSECIBLTHER":
                    return SubstanceAdministrationReason.EnsureReachTherapeuticTarget;
                case "ERRRDOSG":
                    return SubstanceAdministrationReason.RectifyDosageError;
                case "SUBSRUPTAPPRV":
                    return SubstanceAdministrationReason.SupplyDisruption;
                case "DIARVOYG":
                    return SubstanceAdministrationReason.TravelerDiarrhea;
                case "PROPPALD":
                    return SubstanceAdministrationReason.MalariaProphylaxis;
                case "SUPLVITMACIDFOLQ":
                    return SubstanceAdministrationReason.VitaminFolicAcidSupplementDuringPerinatalPeriod;
                case "NAUSVOMSGROS":
                    return SubstanceAdministrationReason.NauseaVomitingPregnancy;
                case "CESSTABG":
                    return SubstanceAdministrationReason.SmokingCessation;
                case "CONTORALURGN":
                    return SubstanceAdministrationReason.EmergencyOralContraception;
                case "CONTHORMURGN":
                    return SubstanceAdministrationReason.HormonalContraceptionAfterConsultationEOC;
                case "PEDC":
                    return SubstanceAdministrationReason.Pediculosis;
                case "PROPANTBPORTVALV":
                    return SubstanceAdministrationReason.AntibioticProphylaxisValveProsthesisPatients;
                case "PROPCYTOPATNRISQ":
                    return SubstanceAdministrationReason.ProphylacticCytoprotectiveAtriskPatients;
                case "PROPMALAIGUMONT":
                    return SubstanceAdministrationReason.ProphylaxisAcuteMountainSickness;
                case "RHINALLR":
                    return SubstanceAdministrationReason.AllergicRhinitis;
                case "HERPLABL":
                    return SubstanceAdministrationReason.HerpesLabialis;
                case "ACNEMINR":
                    return SubstanceAdministrationReason.MinorAcne;
                case "VAGNLEVR":
                    return SubstanceAdministrationReason.YeastVaginitis;
                case "ERYTFESS":
                    return SubstanceAdministrationReason.DiaperRash;
                case "DERMATOPCORTFAIB":
                    return SubstanceAdministrationReason.AtopicDermatitisCorticosteroid;
                case "CONJALLR":
                    return SubstanceAdministrationReason.AllergicConjunctivitis;
                case "MUGTCONSINHLCORT":
                    return SubstanceAdministrationReason.ConsecutiveThrushInhalingCorticosteroid;
                case "APHTBUCC":
                    return SubstanceAdministrationReason.MouthUlcers;
                case "DYSMPRIM":
                    return SubstanceAdministrationReason.PrimaryDysmenorrhea;
                case "HEMR":
                    return SubstanceAdministrationReason.Hemorrhoids;
                // The last code traces through every method: "INFCURINFEMM" becomes
                // UrinaryTractInfectionWomen, then MinorAilmentOID, and that OID maps back to
                // MinorAilment.
                case "INFCURINFEMM":
                    return SubstanceAdministrationReason.UrinaryTractInfectionWomen;
            }

            // Null is the only signal for an unknown code; GetSubstanceAdministrationReasonTypeOID
            // detects it through HasValue.
            return null;
        }
    }
}
