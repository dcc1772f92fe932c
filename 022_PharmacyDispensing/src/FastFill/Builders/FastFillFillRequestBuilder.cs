/*
 * Turns a fill request into the text that the FastFill dispenser reads, in one of two layouts.
 * BuildLegacyFile writes a short fixed-width record, and BuildStandardFile writes a long
 * pipe-delimited record carrying patient, prescriber, label and warning data. Both build a
 * FastFillFlatFile field by field in strict column order, close it with EndMessage and return its
 * MessageData. The standard layout calls GetDrugExpirationDate and GetSnapCapDispensingOption for
 * two of its columns, and it formats dates with the culture of PrintablePrescriptionService. The
 * inherited Build overloads only throw NotSupportedException, so callers pick a layout method
 * directly.
 */
using System;
using System.Globalization;
using System.Linq;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Printing.Data;
using Pharmacy.DataContract.Dispenser;
using Pharmacy.DataContract.Common;
using Pharmacy.Common.Constants;
using Infrastructure.Common.Helpers;
using Infrastructure.Common.Extension;
using Infrastructure.DataContract.Enum;
using Pharmacy.Dispensing.Extension;
using Pharmacy.Dispensing.Base;
using Pharmacy.DataContract.Prescription;
using System.Collections.Generic;

namespace Pharmacy.Dispensing.FastFill.Builders
{
    public class FastFillFillRequestBuilder : RequestBuilderBase<FillRequestDataContract>
    {        
        /// <summary>
        /// These are literal column values. NormalPriority and PrnTag share the text "P" but fill
        /// different columns, so changing one must not change the other.
        /// </summary>
        private const string Normal = "Normal";        
        private const string NormalPriority = "P";        
        private const string PrnTag = "P";
        private const string NewTag = "N";
        private const string RefillTag = "R";

        public override string Build(Guid messageId, FillRequestDataContract param)
        {
           throw new NotSupportedException();
        }

        public override string Build(Guid messageId)
        {
           throw new NotSupportedException();
        }

        public string BuildLegacyFile(FillRequestDataContract param)
        {
            // The legacy record has no delimiters. Its widths 25+5+2+1+7+15+15+3 add up to 73
            // characters between the start and end markers, and the dispenser finds each column by
            // offset, so no width may change.
            Utilities.FastFillFlatFile legacyFile = new Utilities.FastFillFlatFile();
            // Accents are stripped from each part, and the joined name is cut or space-padded to
            // exactly 25 characters.
            legacyFile.AddFixedLengthField(param.Patient.LastName.RemoveAccents() + " " + param.Patient.FirstName.RemoveAccents(), 25); //[25] Patient Name: Last, First
            // Only the first five letters survive the width, e.g. "Johnson" becomes "JOHNS"; a
            // shorter name is padded with spaces.
            legacyFile.AddFixedLengthField(param.Patient.LastName.ToUpper().RemoveAccents(), 5);// [05] Patient First 5 letters of last name
            legacyFile.AddFixedLengthField(param.Patient.FirstName.ToUpper().RemoveAccents(), 2);// [02] Patient First 2 letters of first name
            // Any gender other than male or female, including an unset one, is written as U.
            if (param.Patient.Gender == Infrastructure.DataContract.Enum.PersonGender.Male)
            {
                legacyFile.AddFixedLengthField("M", 1);
            }
            else if (param.Patient.Gender == Infrastructure.DataContract.Enum.PersonGender.Female)
            {
                legacyFile.AddFixedLengthField("F", 1);
            }
            else
            {
                legacyFile.AddFixedLengthField("U", 1);
            }
            legacyFile.AddFixedLengthField("", 7); // [07] birthdate YYYY/MM -We don't have the date during import
            legacyFile.AddFixedLengthField(param.Product.ProductIdentifier.Value, 15); // [15] UPC                        
            // The number is zero-padded to at least eight digits, e.g. 123 becomes "00000123", and
            // the 15-character field then pads it with seven trailing spaces.
            string rxNumber = param.PrescriptionService.RxNumber().Value.ToString(CultureInfo.InvariantCulture).PadLeft(8,'0');
            legacyFile.AddFixedLengthField(rxNumber, 15); // [15] RxNumber
            // A missing quantity is written as 0, and the cast drops any fraction, e.g. 30.75
            // becomes "30". The invariant culture keeps the digits free of local formatting.
            string quantity = ((int)param.PrescriptionService.PrescriptionServiceSpecific.QtyIssued.GetValueOrDefault(0)).ToString(CultureInfo.InvariantCulture);
            legacyFile.AddFixedLengthField(quantity, 3); // [03] Quantity Issued
            legacyFile.EndMessage();
            return legacyFile.MessageData;
        }

        /// <summary>
        /// Each AddDelimitedField call is one column, ended by '|'. The dispenser reads columns by
        /// position, so the empty placeholder fields must stay and no field may be inserted or
        /// removed without shifting every later column.
        /// </summary>
        public string BuildStandardFile(FillRequestDataContract param)
        {
            Utilities.FastFillFlatFile standardFile = new Utilities.FastFillFlatFile();
            // The last name, up to 25 characters, and the first name, up to 24, are joined by a
            // comma, which keeps the column within 50 characters.
            standardFile.AddDelimitedField(param.Patient.LastName.Take(25) + "," + param.Patient.FirstName.Take(24));
            standardFile.AddDelimitedField(param.Patient.UniqueId.ToString(), 50); //Patient unique Id
            standardFile.AddDelimitedField(param.Product.ProductIdentifier.Value, 50);// Product Upc code
            standardFile.AddDelimitedField(param.PrescriptionService.PrescriptionSpecific.RxNumber.ToString(), 50); //Rx number
            // Unlike the legacy layout, this needs a quantity: Nullable.Value throws
            // InvalidOperationException when QtyIssued is null.
            standardFile.AddDelimitedField(param.PrescriptionService.PrescriptionServiceSpecific.QtyIssued.Value.ToString(CultureInfo.InvariantCulture), 8); //Quantity issued
            standardFile.AddDelimitedField(Normal); //Nature of Request
            // The service date is converted to local time before formatting. It gives an
            // eight-digit date here and a four-digit 24-hour time in the next column.
            standardFile.AddDelimitedField(param.PrescriptionService.PrescriptionServiceSpecific.ServiceDate.Value.ToLocalTime().ToString("yyyyMMdd"), 8); //Priority Date
            standardFile.AddDelimitedField(param.PrescriptionService.PrescriptionServiceSpecific.ServiceDate.Value.ToLocalTime().ToString("HHmm"), 4); // Priority Time
            // Only the patient's first group is used. With none, the location columns stay empty
            // and the floor column becomes " ()".
            PatientGroupDataContract patientGroup = param.Patient.PatientGroups.FirstOrDefault();
            string patientGroupName = string.Empty;
            string floor = string.Empty;
            string wing = string.Empty;
            string room = string.Empty;
            string bed = string.Empty;
            if (patientGroup != null)
            {
                patientGroupName = patientGroup.Group.Name;
                floor = patientGroup.Floor ?? string.Empty;
                wing = patientGroup.Wing ?? string.Empty;
                room = patientGroup.Room ?? string.Empty;
                bed = patientGroup.Bed ?? string.Empty;
            }

            standardFile.AddDelimitedField(patientGroupName); //Care unit
            standardFile.AddDelimitedField(floor + " (" + wing + ")"); //Floor (wing)
            standardFile.AddDelimitedField(room); //Room
            standardFile.AddDelimitedField(bed); //Bed Number
            // A unit, when present, is prefixed with a dash, e.g. unit 4, number 120 and street
            // Main give "4-120 Main". With no home address the column is empty.
            standardFile.AddDelimitedField(param.Patient.AddressHome == null ? string.Empty : (!string.IsNullOrEmpty(param.Patient.AddressHome.UnitSuiteApt) ? param.Patient.AddressHome.UnitSuiteApt + "-" : string.Empty) + param.Patient.AddressHome.StreetNumber + " " + param.Patient.AddressHome.StreetName); //Street name
            standardFile.AddDelimitedField(param.Patient.AddressHome == null ? string.Empty : param.Patient.AddressHome.City + "," + param.Patient.AddressHome.Province.Name.Current + "," + param.Patient.AddressHome.PostalCode); //City, province, postal code
            // The home phone is the first contact entry that is both flagged as the default phone
            // and typed Home. When none matches, the column is empty.
            ContactInfoDataContract contactInfo = param.Patient.ContactInfoCollection.FirstOrDefault(ci => ci.Entry.DefaultPhone == (int)BooleanQuestion.Yes && ci.Entry.TypePhone == TypePhoneContactInfo.Home);
            standardFile.AddDelimitedField(contactInfo == null ? string.Empty : contactInfo.Entry.TypeValue); //Patient home phone number
            // A service index above 1 marks a refill in the tag column, so index 3 reports 2
            // refills issued and index 1 reports 0.
            standardFile.AddDelimitedField((param.PrescriptionService.PrescriptionServiceSpecific.ServiceIndex - 1).ToString()); //Refills issued
            standardFile.AddDelimitedField(param.PrescriptionService.RemainingRefill()); // Refill remaining
            standardFile.AddDelimitedField(param.Prescriber.LastName + "," + param.Prescriber.FirstName); // Prescriber Name
            standardFile.AddDelimitedField(param.Prescriber.Address ?? string.Empty); //Prescriber street number + name
            standardFile.AddDelimitedField((param.Prescriber.City ?? string.Empty) + "," + (param.Prescriber.Province.HasValue ? param.Prescriber.Province.Value.ToString() : string.Empty) + "," + (param.Prescriber.PostalCode ?? string.Empty));//Prescriber city, province, postal code
            standardFile.AddDelimitedField(param.Prescriber.ProfessionalLicense ?? string.Empty); // Prescriber license number
            standardFile.AddDelimitedField(param.Prescriber.PhoneNumber ?? string.Empty); // Prescriber phone number
            standardFile.AddDelimitedField(param.Pharmacist.FirstName.Take(1) + param.Pharmacist.LastName.Take(1)); // Pharmacist first and last initial
            standardFile.AddDelimitedField(param.PrintablePrescriptionService.PharmacyTechnicianFirstName.Take(1) + param.PrintablePrescriptionService.PharmacyTechnicianLastName.Take(1)); // Technician initials
            // "d" is the short date pattern of the print culture, so the same date renders
            // differently per language.
            standardFile.AddDelimitedField(param.PrescriptionService.PrescriptionServiceSpecific.ServiceDate.Value.ToString("d", param.PrintablePrescriptionService.CultureInfo));// Dispensed date
            standardFile.AddDelimitedField(param.PrescriptionService.PrescriptionSpecific.WrittenDate.ToString("d", param.PrintablePrescriptionService.CultureInfo));// Prescription Writing Date
            standardFile.AddDelimitedField(param.PrescriptionService.PrescriptionSpecific.RxExpiryDate.HasValue ? param.PrescriptionService.PrescriptionSpecific.RxExpiryDate.Value.ToString("d", param.PrintablePrescriptionService.CultureInfo) : string.Empty);//Prescription Expiry Date
            standardFile.AddDelimitedField(GetDrugExpirationDate(param)); // Drug Expiry date
            standardFile.AddDelimitedField(string.Empty);// Clinician Note
            standardFile.AddDelimitedField(GetSnapCapDispensingOption(param));// Priority Field
            // The indication is appended after the directions only when it exists and the
            // patient's language is not non-Latin, e.g. "Take 1 tablet daily - Blood pressure".
            // Either way, the column is cut to 250 characters.
            string sigAndIndication = !string.IsNullOrEmpty(param.PrescriptionService.Common.IndicationDecoded) && !param.Patient.Language.IsNonLatin() ? string.Format("{0} - {1}", param.PrescriptionService.Common.SigDecoded, param.PrescriptionService.Common.IndicationDecoded) : param.PrescriptionService.Common.SigDecoded;
            standardFile.AddDelimitedField(sigAndIndication, 250); // Patient Instructions
            standardFile.AddDelimitedField(NormalPriority); // Product Cartout Priority & PRN Priority
            // PRN wins over refill status. A PRN service is tagged P; otherwise an index above 1
            // is R and index 1 is N.
            standardFile.AddDelimitedField(param.PrescriptionService.Common.IsPrn ? PrnTag : (param.PrescriptionService.PrescriptionServiceSpecific.ServiceIndex > 1 ? RefillTag : NewTag));// PRN beside medication, New & Refill
            standardFile.AddDelimitedField(string.Empty); // Product Cartout Priority
            standardFile.AddDelimitedField(param.PrintablePrescriptionService.RefillsRemainingO);// Refill remaining
            standardFile.AddDelimitedField(string.Empty); // Patient Gender
            standardFile.AddDelimitedField(string.Empty); // SNAP & FILL
            standardFile.AddDelimitedField(param.Patient.BirthDate.Value.ToString("d", param.PrintablePrescriptionService.CultureInfo)); // Patient Birthdate
            standardFile.AddDelimitedField(param.PrescriptionService.Common.DaysSupply.ToString()); // Days Supply
            standardFile.AddDelimitedField(string.Empty); // Empty
            standardFile.AddDelimitedField(string.Empty); // Empty
            standardFile.AddDelimitedField(string.Empty); // Empty
            standardFile.AddDelimitedField(param.Product.Appearance.GetCurrentString(param.PrintablePrescriptionService.CultureInfo) ?? string.Empty, 200); // Appearance
            // Up to five warning codes fill five fixed columns in array order. Missing ones stay
            // empty, so the column count does not shift.
            standardFile.AddDelimitedField(param.ProductWarningCodes.Length > 0 ? param.ProductWarningCodes[0].WarningCode.Name.GetCurrentString(param.PrintablePrescriptionService.CultureInfo) : string.Empty, 200);// Warning1
            standardFile.AddDelimitedField(param.ProductWarningCodes.Length > 1 ? param.ProductWarningCodes[1].WarningCode.Name.GetCurrentString(param.PrintablePrescriptionService.CultureInfo) : string.Empty, 200);// Warning2
            standardFile.AddDelimitedField(param.ProductWarningCodes.Length > 2 ? param.ProductWarningCodes[2].WarningCode.Name.GetCurrentString(param.PrintablePrescriptionService.CultureInfo) : string.Empty, 200);// Warning3
            standardFile.AddDelimitedField(param.ProductWarningCodes.Length > 3 ? param.ProductWarningCodes[3].WarningCode.Name.GetCurrentString(param.PrintablePrescriptionService.CultureInfo) : string.Empty, 200);// Warning4
            standardFile.AddDelimitedField(param.ProductWarningCodes.Length > 4 ? param.ProductWarningCodes[4].WarningCode.Name.GetCurrentString(param.PrintablePrescriptionService.CultureInfo) : string.Empty, 200);// Warning5
            standardFile.AddDelimitedField(string.Empty); //Empty
            // TxNumber is zero-padded to eight digits, e.g. 4521 becomes "00004521", and it must
            // have a value.
            standardFile.AddDelimitedField(param.PrescriptionService.PrescriptionServiceSpecific.TxNumber.Value.ToString("D8")); // Clinical Notification Number
            standardFile.AddDelimitedField(string.Empty); //Empty
            standardFile.EndMessage();
            return standardFile.MessageData;            
        }

        /// <summary>
        /// Picks the French text only when the culture's two-letter language matches the French
        /// constant. A null culture or any other language gives English, and a null contract gives
        /// an empty string.
        /// </summary>
        protected string GetLocalizedText(Infrastructure.DataContract.Common.StringDataContract dataContract, CultureInfo cultureInfo)
        {
            if (dataContract == null)
            {
                return string.Empty;
            }

            return cultureInfo == null
                       ? dataContract.English
                       : cultureInfo.TwoLetterISOLanguageName ==
                         LanguageHelper.CultureConstant.CiFr.TwoLetterISOLanguageName
                             ? dataContract.French
                             : dataContract.English;
        }

        private string GetDrugExpirationDate(FillRequestDataContract param)
        {
            // The short date of DateTime.MaxValue serves as the no-expiry marker. Because the
            // strings are compared in the same culture, a stored maximum date prints as an empty
            // column, as does a null date.
            string noExpiryDateString = DateTime.MaxValue.ToUniversalTime().ToString("d", param.PrintablePrescriptionService.CultureInfo);
            var expirationDateString = param.PrescriptionService.PrescriptionServiceSpecific.ProductExpirationDate == null ? string.Empty : param.PrescriptionService.PrescriptionServiceSpecific.ProductExpirationDate.Value.ToString("d", param.PrintablePrescriptionService.CultureInfo);
            return expirationDateString != noExpiryDateString ? expirationDateString : string.Empty;
        }

        public string GetSnapCapDispensingOption(FillRequestDataContract param)
        {
            // Returns "Y" only when the patient has the SnapCap dispensing option, the service
            // names a product pack, the service has a product id and the product's form is oral
            // solid. Every other case, including a null patient, service or product, returns an
            // empty string.
            if (param.Patient == null ||
                param.Patient.PharmacyDispensingOptionCollection == null ||
                param.Patient.PharmacyDispensingOptionCollection.All(d => d.ItemCode.UniqueId != Infrastructure.DataContract.Common.ConstantUniqueIds.SnapCapUniqueId))
            {
                return string.Empty;
            }

            if (param.PrescriptionService == null ||
                param.PrescriptionService.Common.ProductPackUniqueId == Guid.Empty)
            {
                return string.Empty;
            }

            if (param.PrescriptionService.Common.ProductUniqueId != null && param.Product != null && 
                param.Product.Form != null && param.Product.Form.OralSolid)
            {
                return "Y";
            }

            return string.Empty;
        }
    }
}
