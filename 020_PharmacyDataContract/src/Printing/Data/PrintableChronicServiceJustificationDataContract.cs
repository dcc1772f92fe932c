/*
 * Adapts one chronic service justification record for printing. The constructor takes the record,
 * a culture and a time zone, and hands the culture and time zone to the PrintableDataContract
 * base. Each getter then turns one part of the record into a string tagged with a
 * PrintingMetaDataItem. Dates are shifted into the given time zone and printed in the culture's
 * short date pattern, and missing optional dates print as empty strings. Many boolean flags and
 * optional texts are also exposed as "Auto" or "0" strings. When no requester (OnBehalf) is set,
 * the requester properties return empty strings; otherwise they join only the parts that are
 * present.
 */
using System;
using System.Linq;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Formatter;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Interface;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Patient.Enum;
using Pharmacy.DataContract.Printing.Enum;

namespace Pharmacy.DataContract.Printing.Data
{
    /// <summary>
    /// Nothing is cached: every getter recomputes its string from the wrapped record on each read,
    /// so changes made to that record after construction show up in the printed values.
    /// </summary>
    public class PrintableChronicServiceJustificationDataContract : PrintableDataContract
    {
        /// <summary>
        /// Set only by the constructor and never null afterwards, which is why most getters read it
        /// without a null check.
        /// </summary>
        public ChronicServiceJustificationDataContract ChronicServiceJustificationDataContract { get; private set; }

        public PrintableChronicServiceJustificationDataContract(ChronicServiceJustificationDataContract chronicServiceJustificationDataContract, System.Globalization.CultureInfo cultureInfo, TimeZoneInfo timeZoneInfo) : base(cultureInfo,timeZoneInfo)
        {
            // A null record is rejected here, before the base class state is used by any getter.
            if (chronicServiceJustificationDataContract == null)
            {
                throw new ArgumentNullException("chronicServiceJustificationDataContract");
            }

            ChronicServiceJustificationDataContract = chronicServiceJustificationDataContract;
        }

        /// <summary>
        /// ToLocalTime makes the value local first: a Utc or Unspecified kind is treated as UTC,
        /// and a Local kind is left as is. ConvertTime then moves it from the machine's zone into
        /// TimeZoneInfo, so the printed day can differ from the stored one. For example, 02:00 UTC
        /// printed for a zone five hours behind UTC shows the previous day.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.ChronicServiceJustification_BDateDeJustification)]
        public string JustificationDate
        {
            // The start date is shifted to the time zone passed in, and printed in the culture's
            // short date pattern.
            get { return TimeZoneInfo.ConvertTime(ChronicServiceJustificationDataContract.StartDate.ToLocalTime(), TimeZoneInfo).ToString(CultureInfo.DateTimeFormat.ShortDatePattern, CultureInfo); }
        }

        [PrintingMetaData(PrintingMetaDataItem.ChronicServiceJustification_BDateDeReevaluation)]
        public string ReEvaluationDate
        {
            get 
            {
                // Uses the same conversion and format as JustificationDate, but a null
                // ReminderDate prints as an empty string instead of throwing on Value.
                return ChronicServiceJustificationDataContract.ReminderDate.HasValue ?
                    TimeZoneInfo.ConvertTime(ChronicServiceJustificationDataContract.ReminderDate.Value.ToLocalTime(), TimeZoneInfo).ToString(CultureInfo.DateTimeFormat.ShortDatePattern, CultureInfo) : string.Empty; 
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.ChronicServiceJustification_BDateDeFin)]
        public string EndDate
        {
            get
            {
                // Same rule as ReEvaluationDate: a null EndDate gives an empty string, and
                // otherwise it is the converted short date.
                return ChronicServiceJustificationDataContract.EndDate.HasValue ?
                    TimeZoneInfo.ConvertTime(ChronicServiceJustificationDataContract.EndDate.Value.ToLocalTime(), TimeZoneInfo).ToString(CultureInfo.DateTimeFormat.ShortDatePattern, CultureInfo) : string.Empty;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.ChronicServiceJustification_BStatut)]
        public string Status
        {
            // The Status value is read as a PatientConsentStatus and turned into its localized
            // text for the print culture, not printed as the raw enum name.
            get { return EnumHelper<PatientConsentStatus>.GetLocalizedText(ChronicServiceJustificationDataContract.Status, CultureInfo); }
        }

        [PrintingMetaData(PrintingMetaDataItem.ChronicServiceJustification_BObjet)]
        public string Comment
        {
            get { return ChronicServiceJustificationDataContract.Comment;  }
        }

        [PrintingMetaData(PrintingMetaDataItem.ChronicServiceJustification_BPharmacien)]
        public string Pharmacist
        {
            // Delegates formatting of the professional's name and licence to FullNameWithLicense;
            // PharmacistFullName below prints the name alone through FullName.
            get { return ChronicServiceJustificationDataContract.HealthProfessional.FullNameWithLicense(); }
        }

        [PrintingMetaData(PrintingMetaDataItem.ChronicServiceJustification_BPharmacienNom)]
        public string PharmacistFullName
        {
            get { return ChronicServiceJustificationDataContract.HealthProfessional.FullName(); }
        }

        [PrintingMetaData(PrintingMetaDataItem.ChronicServiceJustification_BPharmacienNumero)]
        public string PharmacistLicense
        {
            // Returns an empty string when no health professional is attached, and otherwise
            // returns the licence text as stored.
            get { return ChronicServiceJustificationDataContract.HealthProfessional == null ? string.Empty : ChronicServiceJustificationDataContract.HealthProfessional.ProfessionalLicense; }
        }

        [PrintingMetaData(PrintingMetaDataItem.ChronicServiceJustification_DCaseAVisibility)]
        public string ProvenOverconsumptionVisibility
        {
            // Boolean visibility pattern used by the flag properties below: "Auto" when the flag
            // is true, "0" when it is false.
            get { return ChronicServiceJustificationDataContract.ProvenOverconsumption ? "Auto" : "0"; }
        }

        [PrintingMetaData(PrintingMetaDataItem.ChronicServiceJustification_DCaseAPrescriptionVisibility)]
        public string ProvenOverconsumptionLessThan7DaysPrescriptionVisibility
        {
            get { return ChronicServiceJustificationDataContract.ProvenOverconsumptionLessThan7DaysPrescription ? "Auto" : "0"; }
        }

        [PrintingMetaData(PrintingMetaDataItem.ChronicServiceJustification_DCaseAJustificationVisibility)]
        public string ProvenOverconsumptionServiceJustificationVisibility
        {
            // Text-driven visibility: null, empty or whitespace-only text counts as absent, so "
            // " gives "0" and any visible character gives "Auto".
            get { return string.IsNullOrWhiteSpace(ChronicServiceJustificationDataContract.ProvenOverconsumptionServiceJustification) ? "0" : "Auto"; }
        }

        [PrintingMetaData(PrintingMetaDataItem.ChronicServiceJustification_DCaseAJustification)]
        public string ProvenOverconsumptionServiceJustification
        {
            // Returns the text unchanged, so it can be null or whitespace; the matching visibility
            // property above reports that case as "0".
            get { return ChronicServiceJustificationDataContract.ProvenOverconsumptionServiceJustification; }
        }

        [PrintingMetaData(PrintingMetaDataItem.ChronicServiceJustification_DCaseBVisibility)]
        public string HivVisibility
        {
            get { return ChronicServiceJustificationDataContract.Hiv ? "Auto" : "0";  }
        }

        [PrintingMetaData(PrintingMetaDataItem.ChronicServiceJustification_DCaseBPrescriptionVisibility)]
        public string HivLessThan7DaysPrescriptionVisibility
        {
            get { return ChronicServiceJustificationDataContract.HivLessThan7DaysPrescription ? "Auto" : "0"; }
        }

        [PrintingMetaData(PrintingMetaDataItem.ChronicServiceJustification_DCaseCVisibility)]
        public string TuberculosisVisibility
        {
            get { return ChronicServiceJustificationDataContract.Tuberculosis ? "Auto" : "0"; }
        }

        [PrintingMetaData(PrintingMetaDataItem.ChronicServiceJustification_DCaseCPrescriptionVisibility)]
        public string TuberculosisLessThan7DaysPrescriptionVisibility
        {
            get { return ChronicServiceJustificationDataContract.TuberculosisLessThan7DaysPrescription ? "Auto" : "0"; }
        }

        [PrintingMetaData(PrintingMetaDataItem.ChronicServiceJustification_DCaseDVisibility)]
        public string OpioidDependenceVisibility
        {
            get { return ChronicServiceJustificationDataContract.OpioidDependence ? "Auto" : "0"; }
        }

        [PrintingMetaData(PrintingMetaDataItem.ChronicServiceJustification_DCaseDPrescriptionVisibility)]
        public string OpioidDependenceLessThan7DaysPrescriptionVisibility
        {
            get { return ChronicServiceJustificationDataContract.OpioidDependenceLessThan7DaysPrescription ? "Auto" : "0"; }
        }

        [PrintingMetaData(PrintingMetaDataItem.ChronicServiceJustification_DCaseEVisibility)]
        public string JudgmentOrderVisibility
        {
            get { return ChronicServiceJustificationDataContract.JudgmentOrder ? "Auto" : "0"; }
        }

        [PrintingMetaData(PrintingMetaDataItem.ChronicServiceJustification_DOrdonnanceCopieVisibility)]
        public string HasJudgmentCopyVisibility
        {
            get { return ChronicServiceJustificationDataContract.HasJudgmentCopy ? "Auto" : "0"; }
        }

        [PrintingMetaData(PrintingMetaDataItem.ChronicServiceJustification_PrincipaleVisibility)]
        public string WrittenRequestByPhysicianVisibility
        {
            get { return ChronicServiceJustificationDataContract.WrittenRequestByPhysician ? "Auto" : "0"; }
        }

        [PrintingMetaData(PrintingMetaDataItem.ChronicServiceJustification_ServicepilulierTestNonRecevable_RaionVisible)]
        public string PillboxTestCannotBeConsideredReasonVisibility
        {
            // Same whitespace rule as the other text-driven visibilities, applied to the pillbox
            // test reason returned by the next property.
            get { return string.IsNullOrWhiteSpace(ChronicServiceJustificationDataContract.PillboxTestCannotBeConsideredReason) ? "0" : "Auto"; }
        }

        [PrintingMetaData(PrintingMetaDataItem.ChronicServiceJustification_ServicepilulierTestNonRecevable_Raion)]
        public string PillboxTestCannotBeConsideredReason
        {
            get { return ChronicServiceJustificationDataContract.PillboxTestCannotBeConsideredReason; }
        }

        [PrintingMetaData(PrintingMetaDataItem.ChronicServiceJustification_ServicepilulierSeulVisible)]
        public string PatientLivesAloneVisibility
        {
            get { return ChronicServiceJustificationDataContract.PatientLivesAlone? "Auto" : "0"; }
        }

        [PrintingMetaData(PrintingMetaDataItem.ChronicServiceJustification_ServicepilulierImpossibiliteVisibility)]
        public string ReasonsNotAllowingTheUseOfThePillboxVisibility
        {
            get { return string.IsNullOrWhiteSpace(ChronicServiceJustificationDataContract.ReasonsNotAllowingTheUseOfThePillbox) ? "0" : "Auto"; }
        }

        [PrintingMetaData(PrintingMetaDataItem.ChronicServiceJustification_ServicepilulierImpossibilite)]
        public string ReasonsNotAllowingTheUseOfThePillbox
        {
            get { return ChronicServiceJustificationDataContract.ReasonsNotAllowingTheUseOfThePillbox; }
        }

        [PrintingMetaData(PrintingMetaDataItem.ChronicServiceJustification_ServicepilulierAccompagnantNomVisible)]
        public string CohabitingPersonNameVisibility
        {
            get { return string.IsNullOrWhiteSpace(ChronicServiceJustificationDataContract.CohabitingPersonName) ? "0" : "Auto"; }
        }

        [PrintingMetaData(PrintingMetaDataItem.ChronicServiceJustification_ServicepilulierAccompagnantNom)]
        public string CohabitingPersonName
        {
            get { return ChronicServiceJustificationDataContract.CohabitingPersonName; }
        }

        [PrintingMetaData(PrintingMetaDataItem.ChronicServiceJustification_ServicepilulierAccompagnantDissabilityVisible)]
        public string CohabitingPersonDisabilitiesVisibility
        {
            get { return string.IsNullOrWhiteSpace(ChronicServiceJustificationDataContract.CohabitingPersonDisabilities) ? "0" : "Auto"; }
        }

        [PrintingMetaData(PrintingMetaDataItem.ChronicServiceJustification_ServicepilulierAccompagnantDissability)]
        public string CohabitingPersonDisabilities
        {
            get { return ChronicServiceJustificationDataContract.CohabitingPersonDisabilities; }
        }

        [PrintingMetaData(PrintingMetaDataItem.ChronicServiceJustification_ServicepilulierrappelTelephoniqueVisible)]
        public string SocialWorkerOrNurseIsInContactVisibility
        {
            get { return ChronicServiceJustificationDataContract.SocialWorkerOrNurseIsInContact ? "Auto" : "0"; }
        }

        [PrintingMetaData(PrintingMetaDataItem.ChronicServiceJustification_ServicepilulierrappelMensuelVisible)]
        public string MonthlyReminderWithSocialWorkerOrNurseVisibility
        {
            get { return ChronicServiceJustificationDataContract.MonthlyReminderWithSocialWorkerOrNurse ? "Auto" : "0"; }
        }

        [PrintingMetaData(PrintingMetaDataItem.ChronicServiceJustification_BDemandeur)]
        public string OnBehalf
        {
            // Chooses between two template tags depending on whether a requester exists. The tag's
            // enum name is passed to GetLocalizedValue, so the printed wording comes from
            // localized resources, not from the record.
            get { return GetLocalizedValue(ChronicServiceJustificationDataContract.OnBehalf == null ? PrintingTemplateTag.ChronicServiceJustificationNotOnBehalfText.ToString() : PrintingTemplateTag.ChronicServiceJustificationOnBehalfText.ToString()); }
        }

        [PrintingMetaData(PrintingMetaDataItem.ChronicServiceJustification_BDemandeurNom)]
        public string OnBehalfName
        {
            // Joins first and last name with one space and trims the result. A null part formats
            // as empty, so FirstName null and LastName "Roy" gives "Roy", not " Roy".
            get { return ChronicServiceJustificationDataContract.OnBehalf == null ? string.Empty : string.Format("{0} {1}", ChronicServiceJustificationDataContract.OnBehalf.FirstName, ChronicServiceJustificationDataContract.OnBehalf.LastName).Trim(); }
        }

        [PrintingMetaData(PrintingMetaDataItem.ChronicServiceJustification_BDemandeurLien)]
        public string OnBehalfLink
        {
            get { return ChronicServiceJustificationDataContract.OnBehalf == null ? string.Empty : ChronicServiceJustificationDataContract.OnBehalf.Link; }
        }

        [PrintingMetaData(PrintingMetaDataItem.ChronicServiceJustification_BDemandeurRue)]
        public string OnBehalfStreet
        {
            get
            {
                if (ChronicServiceJustificationDataContract.OnBehalf == null)
                {
                    return string.Empty;
                }

                // Builds the street line from up to three optional parts, adding each one only
                // when present and trimming so no stray separator is left at the start.
                var street = string.Empty;
                if (ChronicServiceJustificationDataContract.OnBehalf.StreetNumber != null)
                {
                    // The street number is formatted with InvariantCulture, so it does not depend
                    // on the print culture.
                    street = ChronicServiceJustificationDataContract.OnBehalf.StreetNumber.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
                }
                if (!string.IsNullOrEmpty(ChronicServiceJustificationDataContract.OnBehalf.StreetName))
                {
                    // For example, number 12 with name "Main" gives "12 Main"; with no number, "
                    // Main" is trimmed to "Main".
                    street = string.Format("{0} {1}", street, ChronicServiceJustificationDataContract.OnBehalf.StreetName).Trim();
                }
                if (!string.IsNullOrEmpty(ChronicServiceJustificationDataContract.OnBehalf.StreetApp))
                {
                    // The unit is prefixed with "#": "12 Main" with unit "4" becomes "12 Main #4",
                    // and a unit alone gives "#4".
                    street = string.Format("{0} #{1}", street, ChronicServiceJustificationDataContract.OnBehalf.StreetApp).Trim();
                }
                return street;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.ChronicServiceJustification_BDemandeurVille)]
        public string OnBehalfCity
        {
            get
            {
                if (ChronicServiceJustificationDataContract.OnBehalf == null)
                {
                    return string.Empty;
                }
                
                // Builds "City, Province". Either part can be missing, and the comma appears only
                // when both are present.
                var city = string.Empty;
                if (!string.IsNullOrEmpty(ChronicServiceJustificationDataContract.OnBehalf.City))
                {
                    city = ChronicServiceJustificationDataContract.OnBehalf.City;
                }

                // EnumCanadaProvince.None means no province is added. Otherwise the
                // ProvinceFormatter description is appended after ", ", or on its own when the
                // city is empty.
                if (ChronicServiceJustificationDataContract.OnBehalf.Province != EnumCanadaProvince.None)
                {
                    city += string.Format("{0}{1}", string.IsNullOrEmpty(city) ? string.Empty : ", ", ProvinceFormatter.GetDescription(ChronicServiceJustificationDataContract.OnBehalf.Province));
                }
                return city;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.ChronicServiceJustification_BDemandeurPays)]
        public string OnBehalfCountry
        {
            get
            {
                if (ChronicServiceJustificationDataContract.OnBehalf == null)
                {
                    return string.Empty;
                }

                // Despite its name, this line holds the postal code followed by the country name,
                // for example "A1A 1A1, " plus the localized name.
                var country = string.Empty;
                if (!string.IsNullOrEmpty(ChronicServiceJustificationDataContract.OnBehalf.PostalCode))
                {
                    country = ChronicServiceJustificationDataContract.OnBehalf.PostalCode;
                }

                // An empty Guid skips the country lookup, so only the postal code (or an empty
                // string) is printed.
                if (ChronicServiceJustificationDataContract.OnBehalf.Country != Guid.Empty)
                {
                    // The country is looked up by UniqueId in HardcodedCollections.Countries.
                    // SingleOrDefault returns null when no entry matches, and then nothing is
                    // appended; it throws if more than one entry shares the id.
                    var countryDataContract = HardcodedCollections.Countries.SingleOrDefault(c => c.UniqueId == ChronicServiceJustificationDataContract.OnBehalf.Country);
                    if (countryDataContract != null)
                    {
                        // The country name is taken in the print culture's language through
                        // GetLanguage, and the comma is added only when a postal code came before
                        // it.
                        country += string.Format("{0}{1}", string.IsNullOrEmpty(country) ? string.Empty : ", ", countryDataContract.Name.GetLanguage(CultureInfo));
                    }
                }
                return country;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.ChronicServiceJustification_BDemandeurVisibility)]
        public string OnBehalfVisibility
        {
            get 
            {
                // Uses the same "Auto"/"0" convention, driven only by whether a requester exists;
                // it decides nothing about the requester's individual fields.
                return ChronicServiceJustificationDataContract.OnBehalf == null ? "0" : "Auto"; 
            }
        }
    }
}
