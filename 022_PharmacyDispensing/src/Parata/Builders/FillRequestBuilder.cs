/*
 * Builds the Parata FillScript request XML for one prescription fill from a
 * FillRequestDataContract. Build writes a fixed header, then a DispenseData block with the patient
 * name and drug identity. It follows with a long FillData block of label, store, pharmacist,
 * patient, prescriber and facility fields. Elements are written in a fixed order, most with empty
 * text where no value is available. Dates meant for machines use MM/dd/yy in the invariant
 * culture, while the Text variants and warning labels follow a culture derived from the patient's
 * language. Helper methods decide the safety cap flag, the discard date and English or French
 * label text.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Xml;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Patient;
using Pharmacy.DataContract.Dispenser;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Dispensing.Parata.Builders
{
    /// <summary>
    /// The inherited Version constant goes into the message header.
    /// </summary>
    public class FillRequestBuilder : ParataBuilderBase<FillRequestDataContract>
    {
        /// <summary>
        /// Builds the specified request.
        /// </summary>
        /// <param name="messageId">The dispenser message id.</param>
        /// <param name="param">The param.</param>
        /// <returns></returns>
        public override string Build(Guid messageId, FillRequestDataContract param)
        {
            // The document is passed to every CreateNode call. The returned text is the OuterXml
            // of msg, which carries no XML declaration.
            var xmlDoc = new XmlDocument();
            var msg = CreateNode(xmlDoc, "ParataRds_Msg");

            var msgHeader = CreateNode(xmlDoc, "Msg_Header", msg);
            CreateNode(xmlDoc, "Version", msgHeader, Version);
            // Message id is written as 32 hex digits without hyphens.
            CreateNode(xmlDoc, "Msg_ID", msgHeader, messageId.ToString("N"));
            CreateNode(xmlDoc, "MsgType", msgHeader, "REQUEST");
            // FillScript marks a fill request, in contrast to the GetAllNdcStatus request built by
            // NdcListRequestBuilder.
            CreateNode(xmlDoc, "RequestType", msgHeader, "FillScript");

            var fillData = CreateNode(xmlDoc, "FillData", msg);
            var dispenseData = CreateNode(xmlDoc, "DispenseData", fillData);
            CreateNode(xmlDoc, "Action", dispenseData, "Fill");

            var name = CreateNode(xmlDoc, "PatientName", dispenseData);
            CreateNode(xmlDoc, "FirstName", name, param.Patient.FirstName);
            // Only the first letter of the middle name is sent, upper-cased; a null or empty
            // middle name gives an empty element.
            string middleInitial = string.IsNullOrEmpty(param.Patient.MiddleName) ? string.Empty : param.Patient.MiddleName.Substring(0, 1).ToUpper();
            CreateNode(xmlDoc, "MiddleInitial", name, middleInitial);
            CreateNode(xmlDoc, "LastName", name, param.Patient.LastName);

            // The transmission number is left-padded with zeros to ten characters, e.g. 1234
            // becomes 0000001234, and longer numbers are left as they are. The same value is
            // reused for WorkFlowBarcode.
            string rxId = param.PrescriptionService.PrescriptionServiceSpecific.DispenserTransmissionNumber.ToString().PadLeft(10, '0');

            CreateNode(xmlDoc, "RxId", dispenseData, rxId);
            CreateNode(xmlDoc, "RxNumber", dispenseData, param.PrescriptionService.PrescriptionSpecific.RxNumber.ToString());
            // The service index is sent as the refill number, in invariant format.
            CreateNode(xmlDoc, "RefillNumber", dispenseData, param.PrescriptionService.PrescriptionServiceSpecific.ServiceIndex.ToString(CultureInfo.InvariantCulture));
            CreateNode(xmlDoc, "DrugNDC", dispenseData, param.PrescriptionService.Common.ProductIdentifier);

            // Product name, strength and form joined by single spaces; a null part leaves a
            // doubled or trailing space.
            string dispensedDrugName = string.Format("{0} {1} {2}", param.PrescriptionService.Common.ProductName,
                                                     param.PrescriptionService.Common.MedicationStrength,
                                                     param.PrescriptionService.Common.MedicationForm);

            CreateNode(xmlDoc, "DispensedDrugName", dispenseData, dispensedDrugName);
            // Invariant formatting keeps the decimal separator a period; the element is empty when
            // no quantity has been issued.
            CreateNode(xmlDoc, "DispenseQuantity", dispenseData, param.PrescriptionService.PrescriptionServiceSpecific.QtyIssued.HasValue ? param.PrescriptionService.PrescriptionServiceSpecific.QtyIssued.Value.ToString(CultureInfo.InvariantCulture) : string.Empty);
            // Urgency is fixed at 1 for every fill.
            CreateNode(xmlDoc, "Urgency", dispenseData, "1");
            CreateNode(xmlDoc, "AltDispensedDrugName", dispenseData, param.PrescriptionService.Common.MedicationGenericName);

            CreateNode(xmlDoc, "WorkFlowBarcode", fillData, rxId);

            // With a non-empty end date text, RefillsRemaining is that text, a space and the
            // refills remaining text; otherwise it is the refills remaining text alone.
            string refillsRemaining = param.PrintablePrescriptionService.EndDate != string.Empty ? param.PrintablePrescriptionService.EndDate + " " + param.PrintablePrescriptionService.RefillsRemainingB : param.PrintablePrescriptionService.RefillsRemainingB;
            CreateNode(xmlDoc, "RefillsRemaining", fillData, refillsRemaining);
            CreateNode(xmlDoc, "RefillsAuthorized", fillData, param.PrescriptionService.PrescriptionSpecific.NumberOfRefills.HasValue ? param.PrescriptionService.PrescriptionSpecific.NumberOfRefills.ToString() : string.Empty);
            // Machine-read dates use MM/dd/yy with the invariant culture, so the separator stays a
            // slash whatever the thread culture.
            CreateNode(xmlDoc, "RxStartDate", fillData, param.PrescriptionService.PrescriptionSpecific.WrittenDate.ToString("MM/dd/yy", CultureInfo.InvariantCulture));

            // The patient's language and secondary language pick the culture used for the Text
            // date fields and for the warning label text.
            var cultureInfo = LanguageHelper.ConvertToCultureInfo(LanguageHelper.GetPatientLanguage(param.Patient.Language.ToString(), param.Patient.SecondaryLanguage));

            // FillDate and FillDateText are written only when a service date exists; otherwise the
            // elements are absent rather than empty.
            DateTime? fillDate = param.PrescriptionService.PrescriptionServiceSpecific.ServiceDate;
            if (fillDate.HasValue)
            {
                CreateNode(xmlDoc, "FillDate", fillData, fillDate.Value.ToString("MM/dd/yy", CultureInfo.InvariantCulture));
                // Same date in the patient culture's short date pattern, for printing.
                CreateNode(xmlDoc, "FillDateText", fillData, fillDate.Value.ToString(cultureInfo.DateTimeFormat.ShortDatePattern, cultureInfo));
            }

            DateTime? rxExpiryDate = param.PrescriptionService.PrescriptionSpecific.RxExpiryDate;
            // Expiration elements likewise appear only when an expiry date is set.
            if (rxExpiryDate.HasValue)
            {
                CreateNode(xmlDoc, "RxExpirationDate", fillData, rxExpiryDate.Value.ToString("MM/dd/yy", CultureInfo.InvariantCulture));
                CreateNode(xmlDoc, "RxExpirationDateText", fillData, rxExpiryDate.Value.ToString(cultureInfo.DateTimeFormat.ShortDatePattern, cultureInfo));
            }

            CreateNode(xmlDoc, "PrescribedDrugName", fillData, param.PrescriptionService.Common.ProductName);
            CreateNode(xmlDoc, "PrescribedDrugChemicalName", fillData, param.PrescriptionService.Common.MedicationGenericName);
            CreateNode(xmlDoc, "DrugClass", fillData, string.Empty);
            CreateNode(xmlDoc, "DrugMfg", fillData, param.PrescriptionService.Common.MedicationManufacturer);
            CreateNode(xmlDoc, "DrugImprint", fillData, string.Empty);
            CreateNode(xmlDoc, "DrugFormulation", fillData, param.PrescriptionService.Common.MedicationForm);
            CreateNode(xmlDoc, "DaysSupply", fillData, param.PrescriptionService.Common.DaysSupply.HasValue ? param.PrescriptionService.Common.DaysSupply.ToString() : string.Empty);

            // Warning labels are written only when the prescription has a product id and at least
            // one warning code. Otherwise no DrugWarningLabel elements appear at all.
            if (param.PrescriptionService.Common.ProductUniqueId.HasValue)
            {
                ProductWarningCodeDataContract[] warningLabels = param.ProductWarningCodes;

                if (warningLabels.Length >= 1)
                {
                    string[] labelTags = { "DrugWarningLabel1", "DrugWarningLabel2", "DrugWarningLabel3", "DrugWarningLabel4", "DrugWarningLabel5" };

                    // Once labels exist, exactly five elements are written: codes beyond the fifth
                    // are dropped and missing slots stay empty. For example, two codes fill labels
                    // 1 and 2 and leave 3 to 5 empty.
                    for (int i = 0; i < 5; i++)
                    {
                        if (i < warningLabels.Length)
                        {
                            // A null entry or a code whose name is null gives an empty label;
                            // otherwise the name is localized through GetLocalizedText.
                            CreateNode(xmlDoc, labelTags[i], fillData, warningLabels[i]?.WarningCode.Name == null ? string.Empty : GetLocalizedText(warningLabels[i].WarningCode.Name, cultureInfo));
                        }
                        else
                        {
                            CreateNode(xmlDoc, labelTags[i], fillData, string.Empty);
                        }
                    }
                }
            }

            CreateNode(xmlDoc, "Sig", fillData, param.PrescriptionService.Common.SigAndIndicationDecoded());
            CreateNode(xmlDoc, "UnicodeSig", fillData, string.Empty);
            // Y or empty, as decided by GetSnapCapDispensingOption.
            CreateNode(xmlDoc, "SafetyCap", fillData, GetSnapCapDispensingOption(param));
            CreateNode(xmlDoc, "StoreDEA", fillData, string.Empty);
            CreateNode(xmlDoc, "StoreName", fillData, param.Establishment.Name);
            CreateNode(xmlDoc, "StoreNumber", fillData, string.Empty);

            var storeAddress = CreateNode(xmlDoc, "StoreAddress", fillData);
            CreateNode(xmlDoc, "Address1", storeAddress, param.Establishment.Address);
            CreateNode(xmlDoc, "Address2", storeAddress, string.Empty);
            CreateNode(xmlDoc, "City", storeAddress, param.Establishment.City);
            CreateNode(xmlDoc, "State", storeAddress, param.Establishment.Province.ToString());
            CreateNode(xmlDoc, "Zip", storeAddress, param.Establishment.PostalCode);

            CreateNode(xmlDoc, "StorePhoneNumber", fillData, param.Establishment.PhoneNumber);

            var pharmacistName = CreateNode(xmlDoc, "PharmacistName", fillData);
            CreateNode(xmlDoc, "Title", pharmacistName, string.Empty);
            CreateNode(xmlDoc, "FirstName", pharmacistName, param.Pharmacist.FirstName);
            CreateNode(xmlDoc, "MiddleInitial", pharmacistName, string.Empty);
            CreateNode(xmlDoc, "LastName", pharmacistName, param.Pharmacist.LastName);

            CreateNode(xmlDoc, "RphLicenseNum", fillData, param.Pharmacist.ProfessionalLicense);
            CreateNode(xmlDoc, "RphInitials", fillData, param.Pharmacist.Initials);
            CreateNode(xmlDoc, "SourceTerminal", fillData, string.Empty);
            CreateNode(xmlDoc, "PatientID", fillData, string.Empty);

            var patientAddress = CreateNode(xmlDoc, "PatientAddress", fillData);
            // Each patient address field is empty when there is no home address; Address1 joins
            // the street number and street name with a space.
            CreateNode(xmlDoc, "Address1", patientAddress, (param.Patient.AddressHome == null) ? string.Empty : param.Patient.AddressHome.StreetNumber + " " + param.Patient.AddressHome.StreetName);
            CreateNode(xmlDoc, "Address2", patientAddress, (param.Patient.AddressHome == null) ? string.Empty : param.Patient.AddressHome.UnitSuiteApt);
            CreateNode(xmlDoc, "City", patientAddress, (param.Patient.AddressHome == null) ? string.Empty : param.Patient.AddressHome.City);
            CreateNode(xmlDoc, "State", patientAddress, (param.Patient.AddressHome == null) ? string.Empty : param.Patient.AddressHome.ProvinceName);
            CreateNode(xmlDoc, "Zip", patientAddress, (param.Patient.AddressHome == null) ? string.Empty : param.Patient.AddressHome.PostalCode);

            CreateNode(xmlDoc, "PatientSSN", fillData, string.Empty);
            // Birth date in year-month-day form, empty when unknown.
            CreateNode(xmlDoc, "PatientDOB", fillData, !param.Patient.BirthDate.HasValue ? string.Empty : param.Patient.BirthDate.Value.ToString("yyyy-MM-dd"));

            var prescriberName = CreateNode(xmlDoc, "PrescriberName", fillData);
            CreateNode(xmlDoc, "Title", prescriberName, param.Prescriber.Title);
            CreateNode(xmlDoc, "FirstName", prescriberName, param.Prescriber.FirstName);
            CreateNode(xmlDoc, "MiddleInital", prescriberName, string.Empty);
            CreateNode(xmlDoc, "LastName", prescriberName, param.Prescriber.LastName);

            CreateNode(xmlDoc, "PrescriberDea", fillData, string.Empty);

            var prescriberAddress = CreateNode(xmlDoc, "PrescriberAddress", fillData);
            CreateNode(xmlDoc, "Address1", prescriberAddress, string.Empty);
            CreateNode(xmlDoc, "Address2", prescriberAddress, string.Empty);
            CreateNode(xmlDoc, "City", prescriberAddress, string.Empty);
            CreateNode(xmlDoc, "State", prescriberAddress, string.Empty);
            CreateNode(xmlDoc, "Zip", prescriberAddress, string.Empty);

            CreateNode(xmlDoc, "PrescriberPhoneNumber", fillData, string.Empty);

            // The description of the prescriber's professional type; the next line reuses
            // ProfessionalLicense as the NPI value.
            CreateNode(xmlDoc, "PrescriberType", fillData, param.Prescriber.ProfessionalType.Description.ToString());
            CreateNode(xmlDoc, "PrescriberNPI", fillData, param.Prescriber.ProfessionalLicense);

            CreateNode(xmlDoc, "Affiliate", fillData, string.Empty);
            CreateNode(xmlDoc, "WarningMessage", fillData, string.Empty);
            CreateNode(xmlDoc, "ServiceCode", fillData, string.Empty);
            CreateNode(xmlDoc, "LanguageCode", fillData, param.Patient.Language.ToString());
            // The first patient group's bed, prefixed with "Bed:". With no groups the element
            // holds only "Bed:".
            CreateNode(xmlDoc, "BedNumber", fillData, "Bed:" + param.Patient.PatientGroups.Select(g => g.Bed).FirstOrDefault());
            CreateNode(xmlDoc, "CustomerID", fillData, string.Empty);

            CreateNode(xmlDoc, "DiscardDate", fillData, GetDrugExpirationDate(param));

            CreateNode(xmlDoc, "DrugStrength", fillData, param.PrescriptionService.Common.MedicationStrength);
            // The creation date is converted to local time before formatting, so the entry date
            // follows the local calendar day.
            CreateNode(xmlDoc, "EntryDate", fillData, param.PrescriptionService.Common.CreationDate.ToLocalTime().ToString("MM/dd/yy", CultureInfo.InvariantCulture));

            var stakeholders = param.PrescriptionService.PrescriptionServiceSpecific.Stakeholders;
            string initials = string.Empty;
            var entryInitials = string.Empty;
            if (stakeholders != null)
            {
                PrescriptionServiceSignatureDataContract technician = stakeholders.FirstOrDefault(sh => sh.Type == StakeholderType.TechnicianVerification);
                // Initials are the first character of each space-separated part of the technician
                // verifier's full name, with empty parts skipped and case kept. For example,
                // "first  middle last" gives "fml".
                if (technician != null && !string.IsNullOrEmpty(technician.UserFullName)) { entryInitials = technician.UserFullName.Split(' ').Where(name => !string.IsNullOrEmpty(name)).Aggregate(initials, (current, name) => current + name[0]); }
            }

            // The same initials fill both EntryInitials and TechInitials; both are empty without a
            // named technician verification stakeholder.
            CreateNode(xmlDoc, "EntryInitials", fillData, entryInitials);
            CreateNode(xmlDoc, "TechInitials", fillData, entryInitials);

            // The first patient group's group number, or null when the patient has no groups.
            CreateNode(xmlDoc, "FacilityID", fillData, param.Patient.PatientGroups.Select(g => g.Group.Number).FirstOrDefault());
            CreateNode(xmlDoc, "FamilyID", fillData, string.Empty);
            CreateNode(xmlDoc, "Liquid", fillData, string.Empty);
            CreateNode(xmlDoc, "Partial", fillData, string.Empty);

            // The first group with any location part set supplies PillLineGroup: its non-empty
            // wing, floor, room, bed and table joined by hyphens. For example, wing A, floor 2 and
            // bed 5 give A-2-5.
            var pillLineGroup = param.Patient.PatientGroups.FirstOrDefault(g => g.Wing != null || g.Floor != null || g.Room != null || g.Bed != null || g.Table != null);
            CreateNode(xmlDoc, "PillLineGroup", fillData, pillLineGroup == null ? string.Empty : string.Join("-", new[] { pillLineGroup.Wing, pillLineGroup.Floor, pillLineGroup.Room, pillLineGroup.Bed, pillLineGroup.Table }.Where(x => !string.IsNullOrEmpty(x))));
            CreateNode(xmlDoc, "Price", fillData, string.Empty);
            CreateNode(xmlDoc, "Refrigerated", fillData, string.Empty);
            CreateNode(xmlDoc, "TotalPillsPrescribed", fillData, param.PrescriptionService.PrescriptionSpecific.QtyPrescribed.ToString(CultureInfo.InvariantCulture));
            decimal? totalPillsRemaining = param.PrescriptionService.RemainingQty(false);
            // Empty when RemainingQty returns no value; otherwise in invariant format.
            CreateNode(xmlDoc, "TotalPillsRemaining", fillData, totalPillsRemaining.HasValue ? totalPillsRemaining.Value.ToString(CultureInfo.InvariantCulture) : string.Empty);

            return msg.OuterXml;
        }

        /// <summary>
        /// Gets the localized text.
        /// </summary>
        /// <param name="dataContract">The data contract.</param>
        /// <param name="cultureInfo">The culture info.</param>
        /// <returns></returns>
        protected string GetLocalizedText(StringDataContract dataContract, CultureInfo cultureInfo)
        {
            // A null contract gives an empty string. The French text is returned only when the
            // culture's two-letter language matches the French constant's; a null or any other
            // culture gives English.
            if (dataContract == null)
            {
                return string.Empty;
            }

            if (cultureInfo == null)
            {
                return dataContract.English;
            }

            if (cultureInfo.TwoLetterISOLanguageName != LanguageHelper.CultureConstant.CiFr.TwoLetterISOLanguageName)
            {
                return dataContract.English;
            }

            return dataContract.French;
        }

        /// <summary>
        /// Gets the Drug Expiration Date.
        /// </summary>
        private string GetDrugExpirationDate(FillRequestDataContract param)
        {
            // The formatted DateTime.MaxValue serves as the not-set marker. A missing expiration,
            // or one whose text matches that marker, yields an empty DiscardDate; other dates are
            // sent as local MM/dd/yy.
            string notSetDateString = DateTime.MaxValue.ToUniversalTime().ToString("MM/dd/yy", CultureInfo.InvariantCulture);
            string drugExpirationDateString = param.PrescriptionService.PrescriptionServiceSpecific.ProductExpirationDate.HasValue ? param.PrescriptionService.PrescriptionServiceSpecific.ProductExpirationDate.Value.ToLocalTime().ToString("MM/dd/yy", CultureInfo.InvariantCulture) : string.Empty;
            return (drugExpirationDateString != notSetDateString) ? drugExpirationDateString : string.Empty;
        }

        /// <summary>
        /// Determines whether [is using snap cap safety cap] [the specified param].
        /// </summary>
        /// <param name="param">The param.</param>
        /// <returns></returns>
        public string GetSnapCapDispensingOption(FillRequestDataContract param)
        {
            // There is no snap cap unless the patient has a dispensing option with the snap cap
            // item code. A null or empty option collection also yields empty, since All is true on
            // an empty sequence.
            if (param.Patient == null || param.Patient.PharmacyDispensingOptionCollection == null || param.Patient.PharmacyDispensingOptionCollection.All(d => d.ItemCode.UniqueId != ConstantUniqueIds.SnapCapUniqueId))
            {
                return string.Empty;
            }

            // A missing prescription service or an empty product pack id also means no snap cap.
            if (param.PrescriptionService == null || param.PrescriptionService.Common.ProductPackUniqueId == Guid.Empty)
            {
                return string.Empty;
            }

            // The packages will not be passed through here
            // Do not use SNAP cap for packages
            // The container unique id is null for packages
            if (param.PrescriptionService.Common.ProductUniqueId != null)
            {
                // The Parata FS50 handles most snap cap products with no issue, including oral solid (pills) and suppositories
                // The snap cap over the suppositories is too short, but the FS50 is able to use a regular pill cap

                // However it cannot handle discs, rings, patches, and liquids

                // Check the product form. If it is not oral solid - dont use snap cap
                if (param.Product != null && param.Product.Form != null && param.Product.Form.OralSolid)
                {
                    // Reached only when every check passes: snap cap option present, pack id set,
                    // product id set and an oral solid form.
                    return "Y";
                }
            }

            return string.Empty;
        }
    }
}
