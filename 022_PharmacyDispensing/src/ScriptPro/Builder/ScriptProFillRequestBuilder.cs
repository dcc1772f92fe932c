/*
 * Turns a fill request into XML text for a ScriptPro dispenser: a Message element holding a
 * MessageHeader and a Data element, all made through the base class CreateNode helper, with the
 * text of the Message element returned. The header carries the message id, New or Refill depending
 * on whether this is the first service, and the request type FILL. The Data fields come from the
 * request's prescription service, patient, prescriber, pharmacist and establishment. Private
 * helpers work out the fields that need rules (refill text, fill priority, drug expiry, safety
 * cap, double count, addresses), and dates are written as yyyy-MM-dd. Only the two-argument Build
 * is usable, because the one-argument overload throws.
 */
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Dispenser;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.TaskItem;
using Infrastructure.Common.Extension;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Formatter;
using Infrastructure.DataContract.Helper;
using System;
using System.Globalization;
using System.Linq;
using System.Xml;

namespace Pharmacy.Dispensing.ScriptPro.Builder
{
    public class ScriptProFillRequestBuilder : Base.RequestBuilderBase<FillRequestDataContract>
    {
        private const string DateFormat = "yyyy-MM-dd";

        public override string Build(Guid messageId, FillRequestDataContract request)
        {
            var doc = new XmlDocument();
            var msg = CreateNode(doc, "Message");
            var header = CreateNode(doc, "MessageHeader", msg);
            // The "N" format gives 32 hex digits with no hyphens.
            CreateNode(doc, "MessageId", header, messageId.ToString("N"));
            CreateNode(doc, "MessageType", header, request.PrescriptionService.IsFirstService() ? "New" : "Refill");
            CreateNode(doc, "RequestType", header, "FILL");

            var data = CreateNode(doc, "Data", msg);
            CreateNode(doc, "DispensedDrugNdc", data, request.PrescriptionService.Common.ProductIdentifier);
            CreateNode(doc, "Instructions", data, request.PrescriptionService.Common.SigAndIndicationDecoded());
            // A missing issued quantity is sent as "0", and the invariant culture keeps a period
            // as the decimal separator whatever the machine culture.
            CreateNode(doc, "DispensedQuantity", data, (request.PrescriptionService.PrescriptionServiceSpecific.QtyIssued ?? 0).ToString(CultureInfo.InvariantCulture));
            // The patient file number is used when present, otherwise the patient Id.
            CreateNode(doc, "PatientId", data, request.Patient.PatientFileNumber == null ? request.Patient.Id.ToString() : request.Patient.PatientFileNumber.Value.ToString());
            CreateNode(doc, "PatientName", data, string.Format("{0}, {1}", request.Patient.LastName, request.Patient.FirstName));
            CreateNode(doc, "ScriptNumber", data, request.PrescriptionService.PrescriptionSpecific.RxNumber.To8DigitsString());
            CreateNode(doc, "DispensedDrugName", data, request.PrescriptionService.Common.ProductName);
            CreateNode(doc, "BrandDrugName", data, request.PrescriptionService.Common.ProductName);
            CreateNode(doc, "GenericDrugName", data, request.PrescriptionService.Common.MedicationGenericName);
            CreateNode(doc, "DrugExpirationDate", data, GetDrugExpirationDate(request));
            // A missing service date passes null as the node value, and the same holds for the
            // other nullable dates below.
            CreateNode(doc, "FillDate", data, request.PrescriptionService.PrescriptionServiceSpecific.ServiceDate?.ToString(DateFormat));
            CreateNode(doc, "Manufacturer", data, request.PrescriptionService.Common.MedicationManufacturer);
            CreateNode(doc, "PatientDateOfBirth", data, request.Patient.BirthDate?.Date.ToString(DateFormat));
            CreateNode(doc, "PharmacistInitials", data, $"{request.Pharmacist.FirstName?.Take(1)}{request.Pharmacist.LastName?.Take(1)}");
            // Refill text has four cases. A non-renewable prescription gives "0". With a stop
            // date, an unknown refill count gives the stop date alone, and a known count gives
            // "count unit stopDate". Without a stop date, it gives the count, or "NI" when the
            // count is unknown.
            var refillInformation = default(string);
            if (request.PrescriptionService.IsNonRenewable())
            {               
                refillInformation = "0";
            }
            else if (request.PrescriptionService.PrescriptionSpecific.StopDate != null)
            {
                var refillRemaining = request.PrescriptionService.RefillsRemaining();
                if (refillRemaining == null)
                {
                    refillInformation = request.PrescriptionService.PrescriptionSpecific.StopDate.Value.ToString(DateFormat);
                }
                else                
                {
                    var refillNumber = refillRemaining.Value.ToString();
                    // The singular resource text is chosen only when exactly one refill remains,
                    // so 0 and 3 both use the plural text. Both are looked up in the patient's
                    // language, so 3 refills give "3 " then the localized plural text, a space and
                    // the stop date.
                    var refillUnit = refillRemaining.Value == 1 ? Resources.Dispenser.ResourceManager.GetString("RefillUntil", LanguageHelper.ConvertToCultureInfo(request.Patient.Language)) : Resources.Dispenser.ResourceManager.GetString("RefillsUntil", LanguageHelper.ConvertToCultureInfo(request.Patient.Language));
                    var untilDate = request.PrescriptionService.PrescriptionSpecific.StopDate.Value.ToString(DateFormat);
                    refillInformation = $"{refillNumber} {refillUnit} {untilDate}";
                }
            }
            else
            {
                var refillsRemaining = request.PrescriptionService.RefillsRemaining();
                refillInformation = refillsRemaining != null ? refillsRemaining.Value.ToString() : "NI";
            }

            CreateNode(doc, "RefillInformation", data, refillInformation);

            CreateNode(doc, "SafetyCapIndicator", data, GetSnapCapDispensingOption(request));
            CreateNode(doc, "PatientAddress", data, GetPatientAddress(request));
            // Only the first cell-type contact is used. A null collection or no cell entry passes
            // null to the formatter.
            var contactInfoDataContract = request.Patient.ContactInfoCollection?.FirstOrDefault(ci => ci.Entry.TypePhone == TypePhoneContactInfo.Cell);
            CreateNode(doc, "PatientPhoneNumber", data, PhoneNumberFormatter.GetFormattedPhoneNumber(contactInfoDataContract?.Entry.TypeValue, true));
            CreateNode(doc, "PhysicianName", data, $"{request.Prescriber.LastName}, {request.Prescriber.FirstName}");
            CreateNode(doc, "PharmacyAddress", data, GetPharmacyAddress(request));
            CreateNode(doc, "PharmacyName", data, request.Establishment.Name);
            CreateNode(doc, "PharmacyPhoneNumber", data, PhoneNumberFormatter.GetFormattedPhoneNumber(request.Establishment.PhoneNumber, true));
            // Without a first prescription service, this and WrittenDate are sent as null.
            CreateNode(doc, "OriginalFillDate", data, request.FirstPrescriptionService?.PrescriptionServiceSpecific.ServiceDate?.ToString(DateFormat));
            CreateNode(doc, "MedicalRecordCode", data, request.Patient.UniqueId.ToString());
            CreateNode(doc, "FillPriorityIndicator", data, GetFillPriorityIndicator(request));
            CreateNode(doc, "ScriptExpirationDate", data, request.PrescriptionService.PrescriptionSpecific.RxExpiryDate?.ToString(DateFormat));
            CreateNode(doc, "WrittenDate", data, request.FirstPrescriptionService?.PrescriptionSpecific.WrittenDate.ToString(DateFormat));
            CreateNode(doc, "WrittenDrugName", data, request.PrescriptionService.Common.ProductName);
            CreateNode(doc, "DoubleCountIndicator", data, GetCountTwiceDispensingOption(request));
            CreateNode(doc, "CompoundDrugIndicator", data, bool.FalseString);
            // The timestamp is in UTC and uses a 24-hour clock.
            CreateNode(doc, "MessageDateTime", data, DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss"));
            // The first patient group's name is sent, or an empty string when the groups are null
            // or empty, since null?.Length > 0 is false.
            CreateNode(doc, "NursingHomeName", data, request.Patient.PatientGroups?.Length > 0 ? request.Patient.PatientGroups.First().Group.Name : string.Empty);
            CreateNode(doc, "PhysicianNpi", data, request.Prescriber.ProfessionalLicense);

            return msg.OuterXml;
        }

        private string GetFillPriorityIndicator(FillRequestDataContract request)
        {
            // A missing request, service or service detail gives priority "0" and skips all other
            // logic.
            if (request == null || request.PrescriptionService == null || request.PrescriptionService.PrescriptionServiceSpecific == null)
            {
                return "0";
            }
            int? result = null;
            bool multipleDeliveryExist, deliverResidual;
            var finalReleaseMode = request.PrescriptionService.PrescriptionServiceSpecific.FinalReleaseMode(out multipleDeliveryExist, out deliverResidual);
            // While a balance owing is in progress and has items, the release mode of the item
            // with the highest DeliveryIndex replaces the service-level mode, even if that item's
            // mode is null.
            if (request.PrescriptionService.PrescriptionServiceSpecific.BalanceOwingStatus == BalanceOwingStatus.InProgress && request.PrescriptionService.PrescriptionServiceSpecific.BalanceOwing != null && request.PrescriptionService.PrescriptionServiceSpecific.BalanceOwing.Items != null && request.PrescriptionService.PrescriptionServiceSpecific.BalanceOwing.Items.Any())
            {
                var balanceOwingItem = request.PrescriptionService.PrescriptionServiceSpecific.BalanceOwing.Items.OrderByDescending(i => i.DeliveryIndex).FirstOrDefault();
                if (balanceOwingItem != null)
                {
                    finalReleaseMode = balanceOwingItem.FinalReleaseMode(out multipleDeliveryExist);
                }
            }

            if (finalReleaseMode != null)
            {
                // result is always null when the switch is reached, so each case yields its
                // constant: Pickup gives 2, Mail 3, Courier 4. Any other mode, or no mode, gives
                // "0".
                switch (finalReleaseMode.Value)
                {
                    case DeliveryRouteType.Pickup:
                        result = Math.Min(result ?? 2, 2);
                        break;
                    case DeliveryRouteType.Mail:
                        result = Math.Min(result ?? 3, 3);
                        break;
                    case DeliveryRouteType.Courier:
                        result = Math.Min(result ?? 4, 4);
                        break;
                }
            }
            return !result.HasValue ? "0" : result.Value.ToString();
        }

        public override string Build(Guid messageId)
        {
            throw new NotSupportedException();
        }

        private string GetDrugExpirationDate(FillRequestDataContract param)
        {
            // A product expiration whose yyyy-MM-dd text equals that of DateTime.MaxValue
            // converted to UTC stands for no expiry and is sent as an empty string. A null
            // expiration is also sent as an empty string.
            var computedDefaultExpirationRxDate = DateTime.MaxValue.ToUniversalTime().ToString(DateFormat);
            var requestExpirationRxDate = param.PrescriptionService.PrescriptionServiceSpecific.ProductExpirationDate == null ? string.Empty : param.PrescriptionService.PrescriptionServiceSpecific.ProductExpirationDate?.ToString(DateFormat);

            var drugExpirationDate = requestExpirationRxDate;

            if (drugExpirationDate == computedDefaultExpirationRxDate)
            {
                return string.Empty;
            }

            return drugExpirationDate;
        }

        private string GetSnapCapDispensingOption(FillRequestDataContract param)
        {
            // "Y" is returned only when every condition holds: the patient has the snap-cap
            // dispensing option, a product pack is set, a product id is set, and the product's
            // form is oral solid. Each failed check gives "N".
            if (param.Patient == null || param.Patient.PharmacyDispensingOptionCollection == null || param.Patient.PharmacyDispensingOptionCollection.All(d => d.ItemCode.UniqueId != ConstantUniqueIds.SnapCapUniqueId))
            {
                return "N";
            }

            if (param.PrescriptionService == null || param.PrescriptionService.Common.ProductPackUniqueId == Guid.Empty)
            {
                return "N";
            }

            if (param.PrescriptionService.Common.ProductUniqueId.HasValue)
            {
                return param.Product != null && param.Product.Form != null && param.Product.Form.OralSolid ? "Y" : "N";
            }

            return "N";
        }

        private string GetCountTwiceDispensingOption(FillRequestDataContract request)
        {
            // The option is looked up on the patient and on the prescription, both by the
            // CountTabletsTwice id.
            var patientCountTwiceDispensingOption = request.Patient.PharmacyDispensingOptionCollection?.FirstOrDefault(pdo => pdo.ItemCode.UniqueId == ConstantUniqueIds.CountTabletsTwice);
            var prescriptionCountTwiceDispensingOption = request.PrescriptionService.PrescriptionSpecific.DispensingOptions?.FirstOrDefault(pdo => pdo.ItemCode.UniqueId == ConstantUniqueIds.CountTabletsTwice);
            // "True" requires the patient option. When the dispensing options come from the
            // prescription, the prescription must also have it, so a patient-only option on such a
            // prescription gives "False".
            return patientCountTwiceDispensingOption != null && (!request.PrescriptionService.PrescriptionSpecific.IsDispensingOptionsFromPrescription || prescriptionCountTwiceDispensingOption != null) ? bool.TrueString : bool.FalseString;
        }

        private string GetPatientAddress(FillRequestDataContract param)
        {
            // The first non-null address is taken, in the order home, delivery, billing, other.
            var address = param.Patient.AddressHome ?? param.Patient.AddressDelivery ?? param.Patient.AddressBilling ?? param.Patient.AddressOther;
            if (address == null)
                return string.Empty;

            // Each part after the street number carries its own separator. Number 12, street S,
            // city C and postal code P give "12 S, C, P". Without a number, the result starts with
            // " S".
            return string.Empty
                  + (address.StreetNumber.HasValue ? address.StreetNumber.Value.ToString() : string.Empty)
                  + (!string.IsNullOrEmpty(address.StreetName) ? " " + address.StreetName : string.Empty)
                  + (!string.IsNullOrEmpty(address.City) ? ", " + address.City : string.Empty)
                  + (address.Province != null && address.Province.Province.HasValue ? ", " + EnumHelper<EnumCanadaProvince>.GetLocalizedText(address.Province.Province.Value, null) : string.Empty)
                  + (!string.IsNullOrEmpty(address.PostalCode) ? ", " + address.PostalCode : string.Empty);
        }

        private string GetPharmacyAddress(FillRequestDataContract request)
        {
            var establishment = request.Establishment;
            if (establishment == null)
                return string.Empty;

            // Every part carries a leading separator, so the text starts with a space when Address
            // is set, and with ", " when it is not.
            return string.Empty
                  + (!string.IsNullOrEmpty(establishment.Address) ? " " + establishment.Address : string.Empty)
                  + (!string.IsNullOrEmpty(establishment.City) ? ", " + establishment.City : string.Empty)
                  + (establishment.Province.HasValue && establishment.Province.HasValue ? ", " + EnumHelper.GetLocalizedText(establishment.Province, null) : string.Empty)
                  + (!string.IsNullOrEmpty(establishment.PostalCode) ? ", " + establishment.PostalCode : string.Empty);
        }       
    }
}
