/*
 * Extension helpers for a vaccination record. They format and search its semicolon-separated
 * VaccineTypes text, work out a booster date from the administration date, pick the text to show
 * for the administration site, and copy vaccination details into a
 * PrescriptionServiceDataContract.
 */
using System;
using System.Linq;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Pharmacy.DataContract.Patient.Enum;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Prescription.Enum;

namespace Pharmacy.DataContract.Patient
{
    public static class VaccinationDataContractExtensions
    {
        /// <summary>
        /// Splits on ';', drops empty and blank entries, and joins the rest with ", ". For example,
        /// "A;;B; " becomes "A, B". Entries are not trimmed, so "A; B" becomes "A,  B". A null
        /// vaccination or blank text gives null.
        /// </summary>
        public static string DisplayVaccineTypes(this VaccinationDataContract vaccination)
        {
            if (vaccination == null || string.IsNullOrWhiteSpace(vaccination.VaccineTypes))
            {
                return null;
            }
            return string.Join(", ", vaccination.VaccineTypes.Split(';').Where(s => !string.IsNullOrWhiteSpace(s)));
        }

        /// <summary>
        /// Reads the vaccination without a null check, so the caller must pass a record.
        /// </summary>
        public static DateTime? GetBoosterDate(this VaccinationDataContract vaccination, OrdinalBooster ordinalBooster)
        {
            short? boosterPeriod = null;
            VaccineBoosterPeriodType? boosterPeriodType = null;

            // The ordinal selects which pair of booster fields is used. Any other value leaves
            // both null, so the method returns null.
            switch (ordinalBooster)
            {
                case OrdinalBooster.First:
                    boosterPeriod = vaccination.BoosterPeriod;
                    boosterPeriodType = vaccination.BoosterPeriodType;
                    break;
                case OrdinalBooster.Second:
                    boosterPeriod = vaccination.SecondBoosterPeriod;
                    boosterPeriodType = vaccination.SecondBoosterPeriodType;
                    break;
                case OrdinalBooster.Third:
                    boosterPeriod = vaccination.ThirdBoosterPeriod;
                    boosterPeriodType = vaccination.ThirdBoosterPeriodType;
                    break;
            }

            if (boosterPeriod == null || boosterPeriodType == null)
            {
                return null;
            }

            // The period is added in its own unit to AdministrationDate, and .Date then drops the
            // time of day. For example, 3 Weeks adds 21 days. AddMonths and AddYears land on the
            // last valid day of the month when the day does not exist, so day 31 plus one month
            // can fall on day 30 or earlier.
            switch (boosterPeriodType)
            {
                case VaccineBoosterPeriodType.Days:
                    return vaccination.AdministrationDate.AddDays(boosterPeriod.Value).Date;
                case VaccineBoosterPeriodType.Weeks:
                    return vaccination.AdministrationDate.AddDays(boosterPeriod.Value * 7).Date;
                case VaccineBoosterPeriodType.Months:
                    return vaccination.AdministrationDate.AddMonths(boosterPeriod.Value).Date;
                case VaccineBoosterPeriodType.Years:
                    return vaccination.AdministrationDate.AddYears(boosterPeriod.Value).Date;
                default:
                    return null;
            }
        }

        public static string AdministrationSiteText(this VaccinationDataContract vaccination)
        {
            if (vaccination == null)
            {
                return null;
            }

            // The current text of AdministrationSite is used whenever that object exists.
            // AdministrationSiteOldData is used only when AdministrationSite is null, so a site
            // whose Text is null gives null and not the old data.
            return vaccination.AdministrationSite != null
                ? vaccination.AdministrationSite.Text?.Current
                : vaccination.AdministrationSiteOldData;
        }

        public static bool IsOfType(this VaccinationDataContract vaccination, VaccineType type)
        {
            if (vaccination == null || string.IsNullOrEmpty(vaccination.VaccineTypes))
            {
                return false;
            }

            // A type matches only when one entry exactly equals the type's localized text. The
            // comparison is ordinal and case-sensitive, and entries are not trimmed, so " A" does
            // not match "A".
            return vaccination.VaccineTypes.Split(';')
                .Where(x => !string.IsNullOrEmpty(x))
                .Contains(type.GetLocalizedText());
        }

        /// <summary>
        /// Nothing happens if either argument is null. PrescriptionSpecific,
        /// PrescriptionServiceSpecific, Common and OriginalCommon are used without null checks, so
        /// they must already exist on prescriptionService.
        /// </summary>
        public static void CopyIntoPrescription(this VaccinationDataContract vaccine, PrescriptionServiceDataContract prescriptionService)
        {
            if (vaccine == null || prescriptionService == null)
            {
                return;
            }

            prescriptionService.PrescriptionSpecific.PrescriptionSource = PrescriptionSource.Vaccination;
            // The written date is the moment of copying in UTC, not the administration date.
            prescriptionService.PrescriptionSpecific.WrittenDate = DateTime.UtcNow;
            prescriptionService.PrescriptionSpecific.VaccinationUniqueId = vaccine.UniqueId;
            // A missing AdministeredQty becomes 0 for the prescribed, issued and total issued
            // quantities. Together with zero refills and a one-day supply, this marks the
            // prescription as a single completed dispense.
            prescriptionService.PrescriptionSpecific.QtyPrescribed = vaccine.AdministeredQty ?? 0;
            prescriptionService.PrescriptionServiceSpecific.QtyIssued = vaccine.AdministeredQty ?? 0;
            prescriptionService.PrescriptionServiceSpecific.QtyTotalIssued = vaccine.AdministeredQty ?? 0;
            prescriptionService.PrescriptionSpecific.NumberOfRefills = 0;
            prescriptionService.Common.DaysSupply = 1;
            prescriptionService.Common.Sig = vaccine.Sig;
            prescriptionService.Common.SigDecoded = vaccine.SigDecoded;
            // Sig and the product pack are written to both Common and OriginalCommon, so both
            // start out identical.
            prescriptionService.OriginalCommon.Sig = vaccine.Sig;
            prescriptionService.OriginalCommon.SigDecoded = vaccine.SigDecoded;
            prescriptionService.Common.ProductPackUniqueId = vaccine.ProductPackUniqueId ?? Guid.Empty;
            prescriptionService.OriginalCommon.ProductPackUniqueId = vaccine.ProductPackUniqueId ?? Guid.Empty;
            // Only the first space-separated word of ProductDescription is kept. For example, "X Y
            // Z" gives "X", and a null description gives null.
            prescriptionService.Common.ProductIdentifier = vaccine.ProductDescription?.Split(' ').FirstOrDefault();
            prescriptionService.PrescriptionServiceSpecific.AdministrationRouteUniqueId = vaccine.AdministrationRouteUniqueId ?? Guid.Empty;
            // If the route or its Text is missing, the name becomes an empty string rather than
            // null.
            prescriptionService.PrescriptionServiceSpecific.AdministrationRouteName = vaccine.AdministrationRoute != null && vaccine.AdministrationRoute.Text != null ? vaccine.AdministrationRoute.Text.Current : String.Empty;
            // ToUniversalTime treats a value whose Kind is Unspecified as local time, so the
            // result depends on the local time zone of the process.
            prescriptionService.PrescriptionServiceSpecific.ProductExpirationDate = vaccine.ProductExpirationDate?.ToUniversalTime();
            prescriptionService.PrescriptionServiceSpecific.MedicationLot = vaccine.LotNumber;
        }
    }
}
