/*
 * Turns a pillbox justification record into the strings a print template reads through
 * PrintingMetaData tags. Dates are shifted into the TimeZoneInfo given to the base constructor and
 * formatted with the short date pattern of its CultureInfo. Each checkbox or reason in the record
 * drives a visibility value, "0" when unchecked or empty and "Auto" or "20" otherwise, paired with
 * a text property that carries the detail. The on-behalf properties build name, street, city and
 * country lines from the optional OnBehalf person, and all of them return empty strings when there
 * is none.
 */
using System;
using System.Globalization;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Interface;
using Pharmacy.DataContract.Printing.Enum;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Formatter;
using Infrastructure.DataContract.Helper;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Patient.Enum;
using Pharmacy.DataContract.Ressource.Printing;
using System.Linq;

namespace Pharmacy.DataContract.Printing.Data
{
    /// <summary>
    /// Données pour impression de l'évaluation pour l'utilisation du pilulier
    /// </summary>
    public class PrintablePillboxJustificationDataContract : PrintableDataContract
    {
        /// <summary>
        /// Set only by the constructor, which rejects null, so every getter below reads it without
        /// a null test.
        /// </summary>
        public PillboxJustificationDataContract PillboxJustificationDataContract { get; private set; }

        public PrintablePillboxJustificationDataContract(PillboxJustificationDataContract pillboxJustificationDataContract, CultureInfo cultureInfo, TimeZoneInfo timeZoneInfo)
            : base(cultureInfo, timeZoneInfo)
        {
            // A null record is rejected up front, so the failure surfaces at construction rather
            // than on the first property read.
            if (pillboxJustificationDataContract == null)
                throw new ArgumentNullException("pillboxJustificationDataContract");

            PillboxJustificationDataContract = pillboxJustificationDataContract;
        }

        [PrintingMetaData(PrintingMetaDataItem.EvalPilulierADateEvaluation)]
        public string JustificationDate
        {
            get
            {
                // StartDate is the value printed as the evaluation date, shown in the TimeZoneInfo
                // given to the constructor and using the culture's short date pattern.
                var endDateLocalTime = TimeZoneInfo.ConvertTime(PillboxJustificationDataContract.StartDate.ToLocalTime(), TimeZoneInfo);
                return endDateLocalTime.ToString(CultureInfo.DateTimeFormat.ShortDatePattern, CultureInfo);
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.EvalPilulierARéévaluationPrévue_Date)]
        public string ReEvaluationDate
        {
            get
            {
                // Without a reminder date the value is blank instead of a default date.
                if (!PillboxJustificationDataContract.ReminderDate.HasValue)
                {
                    return string.Empty;
                }

                // ToLocalTime treats a Utc or Unspecified value as UTC and moves it to the
                // machine's zone, and ConvertTime then moves that instant into the print zone. So
                // 03:00 UTC on the 5th prints as the 4th in a zone at UTC-5.
                var endDateLocalTime = TimeZoneInfo.ConvertTime(PillboxJustificationDataContract.ReminderDate.Value.ToLocalTime(), TimeZoneInfo);
                return endDateLocalTime.ToString(CultureInfo.DateTimeFormat.ShortDatePattern, CultureInfo);
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.EvalPilulierADateFin)]
        public string EndDate
        {
            get
            {
                if (!PillboxJustificationDataContract.EndDate.HasValue)
                {
                    return string.Empty;
                }

                // Same conversion as the re-evaluation date, applied to the optional end date; an
                // absent end date gives a blank.
                var endDateLocalTime = TimeZoneInfo.ConvertTime(PillboxJustificationDataContract.EndDate.Value.ToLocalTime(), TimeZoneInfo);
                return endDateLocalTime.ToString(CultureInfo.DateTimeFormat.ShortDatePattern, CultureInfo);
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.EvalPilulierAStatut)]
        public string Status
        {
            get
            {
                // The enum value is rendered through EnumHelper as its localized text for the
                // print culture.
                return EnumHelper<PatientConsentStatus>.GetLocalizedText(PillboxJustificationDataContract.Status, CultureInfo);
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.ProfessionnelComplet)]
        public string Pharmacist
        {
            get { return PillboxJustificationDataContract.HealthProfessional.FullNameWithLicense(); }
        }

        [PrintingMetaData(PrintingMetaDataItem.ProfessionnelNom)]
        public string PharmacistFullName
        {
            get { return PillboxJustificationDataContract.HealthProfessional.FullName(); }
        }

        [PrintingMetaData(PrintingMetaDataItem.ProfessionnelNoPermis)]
        public string PharmacistLicense
        {
            get
            {
                // An empty string is returned when no health professional is attached, instead of
                // reading the license.
                if (PillboxJustificationDataContract.HealthProfessional == null)
                {
                    return string.Empty;
                }

                return PillboxJustificationDataContract.HealthProfessional.ProfessionalLicense;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.EvalPilulierA1)]
        public string PatientInabilityVisibility
        {
            get
            {
                // The A1 reasons and the A2 compliance flag follow this same shape: the
                // Is...Checked flag alone decides between "0" and "Auto", whatever the matching
                // text holds.
                if (!PillboxJustificationDataContract.IsPatientInabilityChecked)
                {
                    return "0";
                }

                return "Auto";
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.EvalPilulierA1AProblemesCognitifsVisibility)]
        public string CognitiveProblemsVisibility
        {
            get
            {
                if (!PillboxJustificationDataContract.IsCognitiveProblemsChecked)
                {
                    return "0";
                }

                return "Auto";
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.EvalPilulierA1AProblemesCognitifs)]
        public string CognitiveProblems
        {
            get
            {
                // Non-blank detail is returned as PrintingTemplate.ColonText, a space, then the
                // text. Null, empty or whitespace-only detail gives an empty string even when its
                // box is checked.
                if (!string.IsNullOrWhiteSpace(PillboxJustificationDataContract.CognitiveProblems))
                {
                    return $"{PrintingTemplate.ColonText} {PillboxJustificationDataContract.CognitiveProblems}";
                }

                return string.Empty;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.EvalPilulierA1BHandicapPhysiqueOuSensorielVisibility)]
        public string PillboxPhysicalOrSensorialHandicapVisibility
        {
            get
            {
                if (!PillboxJustificationDataContract.IsPhysicalOrSensorialHandicapChecked)
                {
                    return "0";
                }

                return "Auto";
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.EvalPilulierA1BHandicapPhysiqueOuSensoriel)]
        public string PhysicalOrSensorialHandicap
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(PillboxJustificationDataContract.PhysicalOrSensorialHandicap))
                {
                    return $"{PrintingTemplate.ColonText} {PillboxJustificationDataContract.PhysicalOrSensorialHandicap}";
                }

                return string.Empty;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.EvalPilulierA1CSchemaPosologiqueCompliqueVisibility)]
        public string ComplicatedDosageRegimenVisibility
        {
            get
            {
                if (!PillboxJustificationDataContract.IsComplicatedDosageRegimenChecked)
                {
                    return "0";
                }

                return "Auto";
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.EvalPilulierA1CSchemaPosologiqueCompliqué)]
        public string ComplicatedDosageRegimen
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(PillboxJustificationDataContract.ComplicatedDosageRegimen))
                {
                    return $"{PrintingTemplate.ColonText} {PillboxJustificationDataContract.ComplicatedDosageRegimen}";
                }

                return string.Empty;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.EvalPilulierA1DAutreVisibility)]
        public string OtherReasonVisibility
        {
            get
            {
                if (!PillboxJustificationDataContract.IsOtherReasonChecked)
                {
                    return "0";
                }

                return "Auto";
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.EvalPilulierA1DAutre)]
        public string OtherReason
        {
            get
            {
                // Unlike the other reasons, this text is returned as stored, with no ColonText
                // prefix and no blank check, so null passes through.
                return PillboxJustificationDataContract.OtherReason;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.EvalPilulierA1CSituationDangerVisibility)]
        public string ClinicalSituationDangerVisibility
        {
            get
            {
                if (!PillboxJustificationDataContract.IsClinicalSituationDangerChecked)
                {
                    return "0";
                }
                return "Auto";
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.EvalPilulierA1CSituationDanger)]
        public string ClinicalSituationDanger
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(PillboxJustificationDataContract.ClinicalSituationDanger))
                {
                    return $"{PrintingTemplate.ColonText} {PillboxJustificationDataContract.ClinicalSituationDanger}";
                }

                return string.Empty;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.EvalPilulierA1EPatientPeutUtiliserPilulierVisibility)]
        public string PatientCanUsePillboxHimselfVisibility
        {
            get
            {
                // This one is decided by PatientCanUsePillboxHimself rather than an Is...Checked
                // flag, with the same "0" and "Auto" values.
                if (!PillboxJustificationDataContract.PatientCanUsePillboxHimself)
                {
                    return "0";
                }

                return "Auto";
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.EvalPilulierA2)]
        public string InComplianceWithLawsVisibility
        {
            get
            {
                if (!PillboxJustificationDataContract.IsInComplianceWithLawsChecked)
                {
                    return "0";
                }

                return "Auto";
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.EvalPilulierBServiceMultipleDe7JoursVisibility)]
        public string ServiceForMultiplesOf7DaysVisibility
        {
            get
            {
                // Section B gives "0" only when no long-service reason is chosen and the
                // explanation is blank. Either one alone switches it to "20": reason Undefined
                // with an explanation still gives "20".
                if (PillboxJustificationDataContract.LongServiceReason == PillboxJustificationLongServiceReason.Undefined && String.IsNullOrWhiteSpace(PillboxJustificationDataContract.LongServiceReasonExplanation))
                {
                    return "0";
                }

                return "20";
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.EvalPilulierBRaisonVisibility)]
        public string SituationVisibility
        {
            get
            {
                // Depends on the reason alone, so an explanation without a reason keeps this at
                // "0" while the section visibility is "20".
                if (PillboxJustificationDataContract.LongServiceReason == PillboxJustificationLongServiceReason.Undefined)
                {
                    return "0";
                }

                return "20";
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.EvalPilulierBRaison)]
        public string Situation
        {
            get
            {
                // Text is produced for every value, Undefined included; no check on the reason is
                // made here.
                return EnumHelper<PillboxJustificationLongServiceReason>.GetLocalizedText(PillboxJustificationDataContract.LongServiceReason, CultureInfo);
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.EvalPilulierBExplicationsVisibility)]
        public string ExplanationVisibility
        {
            get
            {
                // A blank or whitespace-only explanation gives "0". Explanation itself returns the
                // raw text, null included.
                if (String.IsNullOrWhiteSpace(PillboxJustificationDataContract.LongServiceReasonExplanation))
                {
                    return "0";
                }

                return "Auto";
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.EvalPilulierBExplications)]
        public string Explanation
        {
            get
            {
                return PillboxJustificationDataContract.LongServiceReasonExplanation;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.IMAGERIE_PrserviceAu)]
        public string OnBehalf
        {
            // The choice between the two template tags depends only on whether OnBehalf is set;
            // the tag's name as a string is handed to GetLocalizedValue.
            get { return GetLocalizedValue(PillboxJustificationDataContract.OnBehalf == null ? PrintingTemplateTag.PillboxJustificationNotOnBehalfText.ToString() : PrintingTemplateTag.PillboxJustificationOnBehalfText.ToString()); }
        }

        [PrintingMetaData(PrintingMetaDataItem.EvalPilulierPrenomEtNom)]
        public string OnBehalfName
        {
            // Trim removes the stray space when one of the names is empty, so a first name alone
            // has no trailing blank.
            get { return PillboxJustificationDataContract.OnBehalf != null ? $"{PillboxJustificationDataContract.OnBehalf.FirstName} {PillboxJustificationDataContract.OnBehalf.LastName}".Trim() : string.Empty; }
        }

        [PrintingMetaData(PrintingMetaDataItem.EvalPilulierLienAvecPatient)]
        public string OnBehalfLink
        {
            get { return PillboxJustificationDataContract.OnBehalf != null ? PillboxJustificationDataContract.OnBehalf.Link : string.Empty; }
        }

        [PrintingMetaData(PrintingMetaDataItem.EvalPilulierAdresseportantOuRue)]
        public string OnBehalfStreet
        {
            get
            {
                if (PillboxJustificationDataContract.OnBehalf != null)
                {
                    string street = string.Empty;

                    // Parts are added in order: number, name, apartment, each joined with a space
                    // and trimmed so a missing part leaves no extra space. Number 12, name "A" and
                    // apartment "3" give "12 A #3", and without the number, "A #3". The number is
                    // formatted with the invariant culture.
                    if (PillboxJustificationDataContract.OnBehalf.StreetNumber.HasValue)
                    {
                        street = PillboxJustificationDataContract.OnBehalf.StreetNumber.Value.ToString(CultureInfo.InvariantCulture);
                    }

                    if (!string.IsNullOrEmpty(PillboxJustificationDataContract.OnBehalf.StreetName))
                    {
                        street = $"{street} {PillboxJustificationDataContract.OnBehalf.StreetName}".Trim();
                    }

                    if (!string.IsNullOrEmpty(PillboxJustificationDataContract.OnBehalf.StreetApp))
                    {
                        street = $"{street} #{PillboxJustificationDataContract.OnBehalf.StreetApp}".Trim();
                    }

                    return street;
                }

                // Without an on-behalf person the street line is an empty string rather than null.
                return string.Empty;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.EvalPilulierADresseMunicipaliteEtprovince)]
        public string OnBehalfCity
        {
            get
            {
                if (PillboxJustificationDataContract.OnBehalf != null)
                {
                    string city = string.Empty;

                    if (!string.IsNullOrEmpty(PillboxJustificationDataContract.OnBehalf.City))
                    {
                        city = PillboxJustificationDataContract.OnBehalf.City;
                    }

                    // The province is added after ", " only when a city precedes it, so a province
                    // alone has no leading comma. EnumCanadaProvince.None adds nothing.
                    if (PillboxJustificationDataContract.OnBehalf.Province != EnumCanadaProvince.None)
                    {
                        city += $"{(string.IsNullOrEmpty(city) ? string.Empty : ", ")}{ProvinceFormatter.GetDescription(PillboxJustificationDataContract.OnBehalf.Province)}";
                    }

                    return city;
                }

                return string.Empty;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.EvalPilulierAPaysEtocp)]
        public string OnBehalfCountry
        {
            get
            {
                if (PillboxJustificationDataContract.OnBehalf != null)
                {
                    string country = string.Empty;

                    // The postal code comes first; the country name follows after ", " the same
                    // way the province does in OnBehalfCity.
                    if (!string.IsNullOrEmpty(PillboxJustificationDataContract.OnBehalf.PostalCode))
                    {
                        country = PillboxJustificationDataContract.OnBehalf.PostalCode;
                    }

                    // Guid.Empty means no country. Otherwise the id is looked up in
                    // HardcodedCollections.Countries. An unknown id adds nothing, and
                    // SingleOrDefault throws if two countries share the id. The name is taken in
                    // the language of the print culture.
                    if (PillboxJustificationDataContract.OnBehalf.Country != Guid.Empty)
                    {
                        CountryDataContract countryDataContract = HardcodedCollections.Countries.SingleOrDefault(c => c.UniqueId == PillboxJustificationDataContract.OnBehalf.Country);

                        if (countryDataContract != null)
                        {
                            country += $"{(string.IsNullOrEmpty(country) ? string.Empty : ", ")}{countryDataContract.Name.GetLanguage(CultureInfo)}";
                        }
                    }

                    return country;
                }

                return string.Empty;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.EvalPilulierAPharmacieVisibility)]
        public string OnBehalfVisibility
        {
            // Gives "0" without an on-behalf person and "Auto" with one, matching the empty
            // strings the other on-behalf properties return in that case.
            get { return PillboxJustificationDataContract.OnBehalf == null ? "0" : "Auto"; }
        }
    }
}
