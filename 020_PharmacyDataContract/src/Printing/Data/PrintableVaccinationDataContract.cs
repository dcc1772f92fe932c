/*
 * Wraps one vaccination record for printing. The constructor rejects a null record and hands the
 * culture and time zone to the PrintableDataContract base. Each tagged getter turns one field into
 * a string. Dates go through the base class's ToShortDateString helper, and the vaccine type and
 * administration site texts come from methods on the record. Optional values such as the route,
 * the quantity and the vaccinator print as null or empty instead of throwing.
 */
using System;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.DataContract.Printing.Data
{
    public class PrintableVaccinationDataContract : PrintableDataContract
    {

        public VaccinationDataContract VaccinationDataContract { get; private set; }

        /// <summary>
        /// A null record is rejected here so that every getter can read VaccinationDataContract
        /// without a null check.
        /// </summary>
        public PrintableVaccinationDataContract(VaccinationDataContract vaccinationDataContract, System.Globalization.CultureInfo cultureInfo, TimeZoneInfo timeZoneInfo) : base(cultureInfo, timeZoneInfo)
        {
            if (vaccinationDataContract == null)
            {
                throw new ArgumentNullException("vaccinationDataContract");
            }
            VaccinationDataContract = vaccinationDataContract; 
        }

        [PrintingMetaData(PrintingMetaDataItem.Vaccination_BVaccineTypes)]
        public string VaccineTypes
        {
            get { return VaccinationDataContract.DisplayVaccineTypes(); }
        }

        [PrintingMetaData(PrintingMetaDataItem.Vaccination_BProduct)]
        public string Product
        {
            get { return VaccinationDataContract.ProductDescription; }
        }

        [PrintingMetaData(PrintingMetaDataItem.Vaccination_BLotNumber)]
        public string LotNumber
        {
            get { return VaccinationDataContract.LotNumber; }
        }

        [PrintingMetaData(PrintingMetaDataItem.Vaccination_BProductExpirationDate)]
        public string ProductExpirationDate
        {
            get { return ToShortDateString(VaccinationDataContract.ProductExpirationDate, true); }
        }

        [PrintingMetaData(PrintingMetaDataItem.Vaccination_BAdministrationRoute)]
        public string AdministrationRoute
        {
            get
            {
                // The null-conditional chain returns null, not an empty string, when either the
                // route or its text is missing.
                return VaccinationDataContract.AdministrationRoute?.Text?.Current;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.Vaccination_BAdministrationSite)]
        public string AdministrationSite
        {
            get { return VaccinationDataContract.AdministrationSiteText(); }
        }

        [PrintingMetaData(PrintingMetaDataItem.Vaccination_BAdministeredQty)]
        public string AdministeredQty
        {
            // "0.##" keeps at most two decimals and drops trailing zeros, so 2 prints "2" and 0.5
            // prints "0.5". No culture is passed, so the decimal separator follows the current
            // thread culture rather than CultureInfo. A null quantity gives an empty string.
            get { return VaccinationDataContract.AdministeredQty == null ? string.Empty : VaccinationDataContract.AdministeredQty.Value.ToString("0.##"); }
        }

        [PrintingMetaData(PrintingMetaDataItem.Vaccination_BAdministrationDate)]
        public string AdministrationDate
        {
            get { return ToShortDateString(VaccinationDataContract.AdministrationDate, true); }
        }

        [PrintingMetaData(PrintingMetaDataItem.Vaccination_BVaccinator)]
        public string Vaccinator
        {
            // Produces "name with licence, professional type". string.Format renders a null type
            // description as empty, so in that case the text ends with ", ".
            get { return VaccinationDataContract.Vaccinator == null ? string.Empty : string.Format("{0}, {1}", VaccinationDataContract.Vaccinator.FullNameWithLicense(), VaccinationDataContract.Vaccinator.ProfessionalType?.Description?.Current); }
        }

        [PrintingMetaData(PrintingMetaDataItem.Vaccination_BPatientReaction)]
        public string PatientReaction
        {
            get { return VaccinationDataContract.PatientReaction; }
        }

        [PrintingMetaData(PrintingMetaDataItem.Vaccination_BComment)]
        public string Comment
        {
            get { return VaccinationDataContract.Comment; }
        }

        [PrintingMetaData(PrintingMetaDataItem.Vaccination_BDoseNumber)]
        public string DoseNumber
        {
            // The dose number is printed with the parameterless ToString, not through the
            // CultureInfo held by the base class.
            get { return VaccinationDataContract.DoseNumber.ToString(); }
        }
    }
}
