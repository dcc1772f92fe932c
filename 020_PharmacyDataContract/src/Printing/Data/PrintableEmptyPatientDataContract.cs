/*
 * Gives a printable patient built on a new PatientDataContract and the
 * HardcodedCollections.Provinces list, in which age, gender, PHN, height, weight, creatinine
 * clearance, medical conditions, allergies and intolerances all return empty strings. A template
 * bound to a patient can therefore print with those fields blank. Any member not overridden here
 * keeps the base class's behaviour on that new patient object.
 */
using System;
using System.Globalization;
using Infrastructure.Common;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Printing;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Printing.Enum;

namespace Pharmacy.DataContract.Printing.Data
{
    public class PrintableEmptyPatientDataContract : PrintablePatientDataContract
    {
        public override string Age => string.Empty;

        public override string FormattedAge => string.Empty;

        public override string Gender => string.Empty;

        public override string GenderAbbreviation => string.Empty;

        public override string Phn => string.Empty;

        public override string FormattedHeight => string.Empty;

        public override string FormattedWeight => string.Empty;

        public override string CreatineClearance => string.Empty;

        public override string ListOfMedicalConditions => string.Empty;

        public override string FormattedListOfMedicalConditions => string.Empty;

        public override string ListOfAllergies => string.Empty;

        public override string ListOfMedicalIntolerances => string.Empty;

        public override string FormattedListOfMedicalIntolerances => string.Empty;

        /// <summary>
        /// Creates a fresh PatientDataContract for each instance, so no caller-supplied patient
        /// data reaches the base class.
        /// </summary>
        public PrintableEmptyPatientDataContract(CultureInfo cultureInfo, TimeZoneInfo timeZone) : base(new PatientDataContract(), HardcodedCollections.Provinces, cultureInfo, timeZone)
        {
        }
    }
}
