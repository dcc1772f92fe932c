/*
 * Turns a fill request into one delimited dispenser message by appending fields to a
 * KirbyLesterKLSRFlatFile in a fixed order, so each field's meaning comes only from its position.
 * Values are drawn from the prescription, patient, prescriber, pharmacist, technician and product
 * on the request. Dates are reformatted to MMddyy, MMddyyyy or MMddyyHHmmss, and names are joined
 * as last,first. Unused slots get empty fields so later positions stay aligned. Refill counts come
 * from the RemainingRefill extension, and the container insert flag comes from
 * GetSnapCapDispensingOption. EndMessage closes the text, which Build then returns.
 */
namespace Pharmacy.Dispensing.KirbyLesterKLSR.Builders
{
    using System;
    using System.Globalization;
    using System.Linq;
    using Base;
    using DataContract.Dispenser;
    using DataContract.Patient;
    using Extension;
    using Infrastructure.Common;
    using Infrastructure.Common.Extension;
    using Infrastructure.DataContract;
    using Infrastructure.DataContract.Common;
    using Infrastructure.DataContract.Enum;
    using Infrastructure.DataContract.Formatter;
    using Pharmacy.Common.Helper;
    using Pharmacy.DataContract.Common;
    using Pharmacy.Dispensing.KirbyLesterKLSR.Constants;
    using Pharmacy.Dispensing.KirbyLesterKLSR.Utilities;

    /// <summary>
    /// Stateless: each Build call creates its own flat file, so one instance can be reused or
    /// created per request, as the dispenser does.
    /// </summary>
    public class KirbyLesterKLSRFillRequestBuilder : RequestBuilderBase<FillRequestDataContract>
    {
        /// <summary>
        /// Date patterns: 14 March 1980 at 09:30:00 renders as 03141980 with FullDateFormat, 031480
        /// with DateFormat and 031480093000 with DateTimeFormat.
        /// </summary>
        private const string FullDateFormat = "MMddyyyy";
        private const string DateFormat = "MMddyy";
        private const string DateTimeFormat = "MMddyyHHmmss";
        private const string ProcessTag = "P";
        private const string AddTag = "A";
        /// <summary>
        /// "1" and "0" act as yes/no flags and also as literal zero values in some fields.
        /// </summary>
        private const string YesTag = "1";
        private const string NoTag = "0";
        private const string ExtendedLabelSegment = "LBL";
        private const string FemaleTag = "F";
        private const string MaleTag = "M";

        /// <summary>
        /// Every field is appended in sequence, and a null value becomes an empty field through the
        /// flat file, so missing optional data never shifts positions. Required objects such as
        /// Patient, Prescriber, Pharmacist and PrintablePrescriptionService are dereferenced
        /// directly.
        /// </summary>
        public override string Build(Guid messageId, FillRequestDataContract param)
        {
            KirbyLesterKLSRFlatFile klSrFlatFile = new KirbyLesterKLSRFlatFile();
            // Fields carry no names, only their order, so inserting or removing any AddField call
            // shifts every field after it.
            klSrFlatFile.AddField(ProcessTag);//Action Code, 0
            // The prescription number fills both this field and the script serial field further
            // down.
            klSrFlatFile.AddField(param.PrescriptionService.PrescriptionSpecific.RxNumber.ToString(), 50);//Prescription ID, 1
            klSrFlatFile.AddField(AddTag); //Import Flag, 2
            klSrFlatFile.AddField(string.Empty); //Label Count, 3
            klSrFlatFile.AddField(string.Empty); //Container ID, 4
            klSrFlatFile.AddField(param.PrescriptionService.PrescriptionSpecific.RxNumber.ToString(), 50); //Script Serial Number, 5

            #region 6-13

            klSrFlatFile.AddField(param.Product.ProductIdentifier.Value, 30); // NDC Id, 6
            // The cast drops any fraction before the value is turned into text, so 30.5 is sent as
            // 30.
            klSrFlatFile.AddField(((int)param.PrescriptionService.PrescriptionServiceSpecific.QtyIssued.Value).ToString(), 4); //Qty, 7 
            // ServiceIndex counts this service, so the number already dispensed is one less; a
            // ServiceIndex of 3 sends "2".
            klSrFlatFile.AddField(((int)(param.PrescriptionService.PrescriptionServiceSpecific.ServiceIndex - 1)).ToString(), 20); //Number Dispensed, 8
            // Both refill fields take the result of RemainingRefill, which is "0", a yyyy-MM-dd
            // date, a leading count or empty.
            klSrFlatFile.AddField(param.PrescriptionService.RemainingRefill()); //Number of Refill Remaining, 9
            klSrFlatFile.AddField(param.PrescriptionService.RemainingRefill()); //Number of Refill Authorized, 10
            klSrFlatFile.AddField(string.Empty); //Refill Source Code, 11
            klSrFlatFile.AddField(NoTag); //Refill Quantity, 12

            #endregion

            klSrFlatFile.AddField(param.Patient.UniqueId.ToString(), 50); // VIP Patient ID, 14
            // Last name capped at 25 and first name at 24, joined by a comma, so the whole name
            // fits in 50 characters.
            klSrFlatFile.AddField(param.Patient.LastName.Take(25) + "," + param.Patient.FirstName.Take(24)); //15
            // Builds "unit-number street", e.g. unit 4B, number 12, street Main St gives "4B-12
            // Main St"; the unit and dash are left out when the unit is empty, and a missing home
            // address sends an empty field.
            klSrFlatFile.AddField(param.Patient.AddressHome == null ? string.Empty : $"{(!string.IsNullOrEmpty(param.Patient.AddressHome.UnitSuiteApt) ? param.Patient.AddressHome.UnitSuiteApt + "-" : string.Empty)}{param.Patient.AddressHome.StreetNumber} {param.Patient.AddressHome.StreetName}", 80); //Patient addressLine1, 16
            // City, province name and postal code joined by commas.
            klSrFlatFile.AddField(param.Patient.AddressHome == null ? string.Empty : $"{param.Patient.AddressHome.City},{param.Patient.AddressHome.Province.Name.Current},{param.Patient.AddressHome.PostalCode}", 80); //Patient addressLine2, 17
            // Takes the first contact entry marked as default phone that is also a cell number;
            // when none matches, a null value is handed to the formatter.
            var phoneNumber = param.Patient.ContactInfoCollection.FirstOrDefault(ci => ci.Entry.DefaultPhone == 1 && ci.Entry.TypePhone == TypePhoneContactInfo.Cell);
            klSrFlatFile.AddField(PhoneNumberFormatter.GetFormattedPhoneNumber(phoneNumber?.Entry.TypeValue, true)); //Patient phone number, 18
            klSrFlatFile.AddField(param.Patient.BirthDate?.ToString(FullDateFormat)); //Patient DOB, 19
            klSrFlatFile.AddField(param.Prescriber.LastName.Take(25) + "," + param.Prescriber.FirstName.Take(24));//Doctor Name, 20
            klSrFlatFile.AddField(param.Prescriber.Address ?? string.Empty, 80); //Address, 21
            // The commas are always written, so a prescriber with no city, province or postal code
            // sends ",,".
            klSrFlatFile.AddField((param.Prescriber.City ?? string.Empty) + "," + (param.Prescriber.Province.HasValue ? param.Prescriber.Province.Value.ToString() : string.Empty) + "," + (param.Prescriber.PostalCode ?? string.Empty)); //Address, 22
            klSrFlatFile.AddField(param.Prescriber.ProfessionalLicense ?? string.Empty); //Code, 23
            klSrFlatFile.AddField(PhoneNumberFormatter.GetFormattedPhoneNumber(param.Prescriber.PhoneNumber ?? string.Empty, true)); //SNU, 24
            // Falls back to the first letter of the first name followed by the first letter of the
            // last name when no initials are stored.
            klSrFlatFile.AddField(!string.IsNullOrEmpty(param.Pharmacist.Initials) ? param.Pharmacist.Initials : param.Pharmacist.FirstName.Take(1) + param.Pharmacist.LastName.Take(1)); //Pharmacist Initials, 25
            // The pickup date is formatted as stored, while the service dates below are first
            // moved to local time with ToLocalTime.
            klSrFlatFile.AddField(param.PrescriptionService.PrescriptionServiceSpecific.PickupDate == null ? string.Empty : param.PrescriptionService.PrescriptionServiceSpecific.PickupDate?.ToString(DateTimeFormat)); //Pickup date- Dispensing date, 26
            klSrFlatFile.AddField(param.PrescriptionService.PrescriptionServiceSpecific.ServiceDate?.ToLocalTime().ToString(DateTimeFormat)); //Date Refilled, 27
            // A request without a first prescription service sends an empty receipt date.
            klSrFlatFile.AddField(param.FirstPrescriptionService?.PrescriptionServiceSpecific.ServiceDate?.ToLocalTime().ToString(DateTimeFormat)); //Receipt Date, 28
            klSrFlatFile.AddField(param.PrescriptionService.PrescriptionSpecific.WrittenDate.ToString(DateFormat)); //Script Date, 29

            // The indication is appended after " - " only when one exists and the patient's
            // language is not non-Latin; otherwise the directions are sent alone.
            var sig = !string.IsNullOrEmpty(param.PrescriptionService.Common.IndicationDecoded) && !param.Patient.Language.IsNonLatin() ? $"{param.PrescriptionService.Common.SigDecoded} - {param.PrescriptionService.Common.IndicationDecoded}" : param.PrescriptionService.Common.SigDecoded;
            klSrFlatFile.AddField(sig, 255); //Directions, 30
            // "1" or "0" from GetSnapCapDispensingOption.
            klSrFlatFile.AddField(GetSnapCapDispensingOption(param)); //Container Insert Flag, 31
            klSrFlatFile.AddField(string.Empty); //Pharmacy Notes, 32

            klSrFlatFile.AddField(param.PrescriptionService.Common.DaysSupply.ToString()); //Days Supply, 33
            klSrFlatFile.AddField(string.Empty); //Quantity List, 34
            // Only the first patient group is used; with no group, the group name, location, room
            // and bed are all sent empty.
            var patientGroup = param.Patient.PatientGroups.FirstOrDefault();
            string groupName = string.Empty, floor = string.Empty, wing = string.Empty, room = string.Empty, bed = string.Empty;
            if (patientGroup != null)
            {
                groupName = patientGroup.Group.Name;
                floor = patientGroup.Floor ?? string.Empty;
                wing = patientGroup.Wing ?? string.Empty;
                room = patientGroup.Room ?? string.Empty;
                bed = patientGroup.Bed ?? string.Empty;
            }
            klSrFlatFile.AddField(groupName); //Name of Group/Home/Center, 35
            // Floor with the wing in parentheses, e.g. floor 2 and wing East give "2 (East)";
            // without a wing only the floor is sent.
            klSrFlatFile.AddField(floor + (!string.IsNullOrEmpty(wing) ? $" ({wing})" : string.Empty));//Location, 36
            klSrFlatFile.AddField(room); //Room, 37
            klSrFlatFile.AddField(bed); //Bed, 38
            klSrFlatFile.AddField(param.PrescriptionService.PrescriptionSpecific.RxExpiryDate?.ToString(DateFormat)); //mmddyy, 39
            klSrFlatFile.AddField(!string.IsNullOrEmpty(param.PrescriptionService.PrescriptionServiceSpecific.MedicationLot) ? param.PrescriptionService.PrescriptionServiceSpecific.MedicationLot : string.Empty); //Lot number, 40
            klSrFlatFile.AddField(ExtendedLabelSegment); //Extended Label Segment, 41
            klSrFlatFile.AddField(param.PrescriptionService.PrescriptionServiceSpecific.ServiceDate?.ToLocalTime().ToString(DateTimeFormat)); //Doctor approval date, 42
            // Left-padded with zeros to eight digits, so 1234 becomes "00001234"; longer numbers
            // pass through at full length.
            klSrFlatFile.AddField(param.PrescriptionService.PrescriptionServiceSpecific.TxNumber.ToString().PadLeft(8, '0')); //PharmacyTech_1_SSID, 43
            // The technician's initials are built from the first letter of each name.
            klSrFlatFile.AddField(param.PrintablePrescriptionService.PharmacyTechnicianFirstName.Take(1) + param.PrintablePrescriptionService.PharmacyTechnicianLastName.Take(1));//PharmacyTech_1_ Intials, 44

            #region 45-48

            // MMddyy text from GetDrugExpirationDate, which may be empty.
            klSrFlatFile.AddField(GetDrugExpirationDate(param)); //Lot Expiration Date, mmddyy,45
            klSrFlatFile.AddField(string.Empty); //NDC Detail, DISCONTINUED, 46
            klSrFlatFile.AddField(string.Empty); //NDC, 47
            // These placeholder fields keep the later fields at their expected positions, so their
            // count matters as much as their values.
            klSrFlatFile.AddField(NoTag); //Price, 49 
            klSrFlatFile.AddField(string.Empty); //Price Markup Code, 50
            klSrFlatFile.AddField(string.Empty); //You save, 51, DISCONTINUED
            klSrFlatFile.AddField(string.Empty);
            
            // Any gender other than Female is sent as the male tag.
            klSrFlatFile.AddField(param.Patient.Gender == PersonGender.Female ? FemaleTag : MaleTag); //SEX, 52
            klSrFlatFile.AddField(string.Empty); //Reader Instructions, 53
            klSrFlatFile.AddField(string.Empty); //Reader Warnings, 54
            klSrFlatFile.AddField(string.Empty); //Population, 55
            klSrFlatFile.AddField(string.Empty); //Print Drug Display Information?, 56
            klSrFlatFile.AddField(string.Empty); //Drug Label/Insert Flag, 57

            klSrFlatFile.AddField(string.Empty); //Do Not Print Miscellaneous Field, 58 - DISCONTINUED
            klSrFlatFile.AddField(string.Empty);
            klSrFlatFile.AddField(string.Empty);
            klSrFlatFile.AddField(string.Empty);

            #endregion

            // The same pharmacist name fills both the verified and the entry pharmacist fields.
            klSrFlatFile.AddField(param.Pharmacist.LastName.Take(25) + "," + param.Pharmacist.FirstName.Take(24)); //Verified Pharmacist, 59
            klSrFlatFile.AddField(param.Pharmacist.LastName.Take(25) + "," + param.Pharmacist.FirstName.Take(24)); //EntryPharmacist, 60

            // Ten fixed warning slots, each filled in the printable service's culture when a code
            // exists at that index; for example, three codes fill the first three slots and leave
            // seven empty, and codes past the tenth are not sent.
            klSrFlatFile.AddField(param.ProductWarningCodes.Length > 0 ? param.ProductWarningCodes[0].WarningCode.Name.GetCurrentString(param.PrintablePrescriptionService.CultureInfo) : string.Empty, 255);
            klSrFlatFile.AddField(param.ProductWarningCodes.Length > 1 ? param.ProductWarningCodes[1].WarningCode.Name.GetCurrentString(param.PrintablePrescriptionService.CultureInfo) : string.Empty, 255);
            klSrFlatFile.AddField(param.ProductWarningCodes.Length > 2 ? param.ProductWarningCodes[2].WarningCode.Name.GetCurrentString(param.PrintablePrescriptionService.CultureInfo) : string.Empty, 255);
            klSrFlatFile.AddField(param.ProductWarningCodes.Length > 3 ? param.ProductWarningCodes[3].WarningCode.Name.GetCurrentString(param.PrintablePrescriptionService.CultureInfo) : string.Empty, 255);
            klSrFlatFile.AddField(param.ProductWarningCodes.Length > 4 ? param.ProductWarningCodes[4].WarningCode.Name.GetCurrentString(param.PrintablePrescriptionService.CultureInfo) : string.Empty, 255);
            klSrFlatFile.AddField(param.ProductWarningCodes.Length > 5 ? param.ProductWarningCodes[5].WarningCode.Name.GetCurrentString(param.PrintablePrescriptionService.CultureInfo) : string.Empty, 255);
            klSrFlatFile.AddField(param.ProductWarningCodes.Length > 6 ? param.ProductWarningCodes[6].WarningCode.Name.GetCurrentString(param.PrintablePrescriptionService.CultureInfo) : string.Empty, 255);
            klSrFlatFile.AddField(param.ProductWarningCodes.Length > 7 ? param.ProductWarningCodes[7].WarningCode.Name.GetCurrentString(param.PrintablePrescriptionService.CultureInfo) : string.Empty, 255);
            klSrFlatFile.AddField(param.ProductWarningCodes.Length > 8 ? param.ProductWarningCodes[8].WarningCode.Name.GetCurrentString(param.PrintablePrescriptionService.CultureInfo) : string.Empty, 255);
            klSrFlatFile.AddField(param.ProductWarningCodes.Length > 9 ? param.ProductWarningCodes[9].WarningCode.Name.GetCurrentString(param.PrintablePrescriptionService.CultureInfo) : string.Empty, 255);

            
            // PRN Indicator TemplateLabel, 90        
            klSrFlatFile.AddField(string.Empty);

            // Repacked Warning , 91              
            klSrFlatFile.AddField(string.Empty);

            // Not Used, 92
            klSrFlatFile.AddField(string.Empty);

            // Delete after number of days, 93          
            klSrFlatFile.AddField(string.Empty);

            // Primary Pharmacy mst unit id, 94
            klSrFlatFile.AddField(string.Empty);

            // Backup Pharmacy mst unit id, 95
            klSrFlatFile.AddField(string.Empty);

            // CIT response code 96
            klSrFlatFile.AddField(string.Empty);

            // CIT response description97
            klSrFlatFile.AddField(string.Empty);

            // CIT primary therapist clear time in minutes98
            klSrFlatFile.AddField(string.Empty);

            // CIT backup therapist clear time in minutes99
            klSrFlatFile.AddField(string.Empty);

            // CIT therapist response code100
            klSrFlatFile.AddField(string.Empty);

            // CIT therapist response description101
            klSrFlatFile.AddField(string.Empty);

            // CIT primary pharmacy clear time in minutes102
            klSrFlatFile.AddField(string.Empty);

            // CIT backup pharmacy clear time in minutes103
            klSrFlatFile.AddField(string.Empty);

            // CIT pharmacy response code104
            klSrFlatFile.AddField(string.Empty);

            // CIT pharmacy response description105
            klSrFlatFile.AddField(string.Empty);

            // Formulary type code106
            klSrFlatFile.AddField(string.Empty);

            // Formulary type description107
            klSrFlatFile.AddField(string.Empty);

            // Warning Level Description108
            klSrFlatFile.AddField(string.Empty);

            // Warning Level Background Color109
            klSrFlatFile.AddField(string.Empty);

            // Warning Level Font Color110
            klSrFlatFile.AddField(string.Empty);

            // Warning Level Text color111
            klSrFlatFile.AddField(string.Empty);

            // Must come after the last field, because any AddField call after EndMessage throws.
            klSrFlatFile.EndMessage();

            return klSrFlatFile.MessageData;
        }

        /// <summary>
        /// Converts the product expiration to local MMddyy text. A missing date is sent empty, and
        /// so is a date whose MMddyy text matches that of DateTime.MaxValue.
        /// </summary>
        private string GetDrugExpirationDate(FillRequestDataContract param)
        {
            var currentDate = DateTime.MaxValue.ToUniversalTime().ToString(DateFormat);
            var estimatedExpirationDate = param.PrescriptionService.PrescriptionServiceSpecific.ProductExpirationDate?.ToLocalTime().ToString(DateFormat) ?? string.Empty;
            var expirationDate = currentDate != estimatedExpirationDate ? estimatedExpirationDate : string.Empty;
            return expirationDate;
        }

        /// <summary>
        /// Returns "1" only when the patient has a dispensing option with the SnapCap id, the
        /// service has a non-empty product pack id and a product id, and the product form is oral
        /// solid. Each missing piece returns "0" before later checks run, so null patient, service,
        /// product or form data never reaches the later checks.
        /// </summary>
        public string GetSnapCapDispensingOption(FillRequestDataContract param)
        {
            if (param.Patient == null || param.Patient.PharmacyDispensingOptionCollection == null || param.Patient.PharmacyDispensingOptionCollection.All(d => d.ItemCode.UniqueId != ConstantUniqueIds.SnapCapUniqueId))
            {
                return NoTag;
            }
            if (param.PrescriptionService == null || param.PrescriptionService.Common.ProductPackUniqueId == Guid.Empty)
            {
                return NoTag;
            }
            if (!param.PrescriptionService.Common.ProductUniqueId.HasValue || param.Product == null || param.Product.Form == null || !param.Product.Form.OralSolid)
            {
                return NoTag;
            }
            return YesTag;
        }

        /// <summary>
        /// Only the overload that takes a fill request produces a message.
        /// </summary>
        public override string Build(Guid messageId)
        {
            throw new NotSupportedException();
        }
    }
}
