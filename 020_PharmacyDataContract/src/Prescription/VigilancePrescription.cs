/*
 * Builds flat, in-memory snapshots of a prescription for vigilance checks from three source
 * shapes: a full prescription service, a service summary, or a vigilance prescription service.
 * Each constructor returns early on null, leaving defaults. Otherwise it copies dates, quantities,
 * sig, status and identifiers, and passes the product identifier through FormatDin so that
 * IsDinSpecified can recognise an absent one by its placeholder. Compound ingredients become
 * VigilanceCompound entries, with a description joined by FormatCompoundDescription. IsTransferOut
 * is raised when the source is an outgoing transfer. Neither class carries data-contract
 * attributes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Prescription.Enum;
using Pharmacy.DataContract.ProfessionalService;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// One compound ingredient. The constructors below fill only ProductIdentifier and QtyPrepared,
    /// so PrescriptionServiceId stays zero for the entries they build.
    /// </summary>
    public class VigilanceCompound
    {
        /// <summary>
        /// Prescription service ID of the ingredient of the compound
        /// </summary>
        public long PrescriptionServiceId { get; set; }

        /// <summary>
        /// DIN Number of the product
        /// </summary>
        public string ProductIdentifier { get; set; }

        /// <summary>
        /// Whole or Partial quantity of the compound
        /// </summary>
        public decimal QtyPrepared { get; set; }

        /// <summary>
        /// Ingredient identifiers are stored raw, not through FormatDin. So only null, empty or the
        /// exact eight-zero placeholder count as unspecified; "0" or "123" count as specified.
        /// </summary>
        public bool IsDinSpecified()
        {
            return !string.IsNullOrEmpty(ProductIdentifier) && ProductIdentifier != "00000000";
        }
    }

    public class VigilancePrescription
    {
         /// <summary>
         /// Leaves every property at its default; Compounds stays null, so IsCompound is false.
         /// </summary>
         public VigilancePrescription()
        {

        }

        /// <summary>
        /// This CTOR initializes the VigilancePrescription with prescritpion service
        /// </summary>
        /// <param name="prescriptionService"></param>
        public VigilancePrescription(PrescriptionServiceDataContract prescriptionService)
        {
            // On null the object stays as the default constructor leaves it.
            if(prescriptionService == null)
            { return; }
            // Requires PrescriptionServiceSpecific, PrescriptionSpecific and Common to be
            // non-null, since each is dereferenced without a check.
            PrescriptionServiceId = prescriptionService.PrescriptionServiceSpecific.Id;
            PrescriptionServiceUniqueId = prescriptionService.PrescriptionServiceSpecific.UniqueId;
            PrescriptionUniqueId = prescriptionService.PrescriptionSpecific.UniqueId;
            WrittenDate = prescriptionService.PrescriptionSpecific.WrittenDate;
            QtyPrescribed = prescriptionService.PrescriptionSpecific.QtyPrescribed;
            TotalQtyPrescribed = prescriptionService.PrescriptionSpecific.TotalQtyPrescribed;
            DaysSupply = prescriptionService.Common.DaysSupply;
            SigDecoded = prescriptionService.Common.SigDecoded;
            Sig = prescriptionService.Common.Sig;
            // Normalised so that an absent or non-numeric identifier becomes the placeholder that
            // IsDinSpecified rejects.
            ProductIdentifier = FormatDin(prescriptionService.Common.ProductIdentifier);
            DUROptions = prescriptionService.PrescriptionSpecific.DUROptions;
            RxStatus = prescriptionService.PrescriptionSpecific.RxStatus;
            RxStatusDateTime = prescriptionService.PrescriptionSpecific.RxStatusDateTime;
            ServiceDate = prescriptionService.PrescriptionServiceSpecific.ServiceDate;
            StopDate = prescriptionService.PrescriptionSpecific.StopDate;
            ExpiryDate = prescriptionService.PrescriptionSpecific.RxExpiryDate;
            QtyIssued = prescriptionService.PrescriptionServiceSpecific.QtyIssued;
            NumberOfRefills = prescriptionService.PrescriptionSpecific.NumberOfRefills;
            Attribute = prescriptionService.PrescriptionSpecific.Attribute;
            PrescriberUniqueId = prescriptionService.Common.PrescriberUniqueId;
            RxNumber = prescriptionService.PrescriptionSpecific.RxNumber.To8DigitsString();
            // Here Compounds is built whenever the service is flagged as a compound, even from an
            // empty composition, so IsCompound can be true with zero ingredients. Compound and its
            // Composition must then be non-null.
            if(prescriptionService.Common.IsCompound)
            {
                Compounds = prescriptionService.Common.Compound.Composition.Select(compoundComposition => new VigilanceCompound()
                                                                                                     {
                                                                                                        ProductIdentifier = compoundComposition.ProductIdentifier,
                                                                                                        QtyPrepared = compoundComposition.QtyPrepared,
                                                                                                     }).ToList();
                // Null or empty parts are dropped; for example name "X", strength null and form
                // "cream" give "X cream".
                CompoundDescription = FormatCompoundDescription(prescriptionService.Common.ProductName, prescriptionService.Common.MedicationStrength, prescriptionService.Common.MedicationForm);
            }
            // Uses an IsTransferOut extension for the prescription service type. Only a true
            // result changes the flag, which otherwise stays false.
            if (prescriptionService.IsTransferOut())
            {
                IsTransferOut = true;
            }
        }

        /// <summary>
        /// Only used the vigvalidation calculation
        /// </summary>
        /// <param name="prescriptionServiceSummary"></param> 
        public VigilancePrescription(PrescriptionServiceSummaryDataContract prescriptionServiceSummary)
        {
            // On null the object keeps all defaults.
            if(prescriptionServiceSummary == null)
            { return; }
            // Same mapping as the full-service constructor, but Compounds and CompoundDescription
            // are never filled, so objects built here always report IsCompound as false.
            PrescriptionUniqueId = prescriptionServiceSummary.PrescriptionUniqueId;
            PrescriptionServiceUniqueId = prescriptionServiceSummary.PrescriptionServiceUniqueId;
            PrescriptionServiceId = prescriptionServiceSummary.PrescriptionServiceId;
            WrittenDate = prescriptionServiceSummary.WrittenDate;
            QtyPrescribed = prescriptionServiceSummary.QtyPrescribed;
            TotalQtyPrescribed = prescriptionServiceSummary.QtyTotalPrescribed;
            DaysSupply = prescriptionServiceSummary.DaysSupply;
            SigDecoded = prescriptionServiceSummary.SigDecoded;
            Sig = prescriptionServiceSummary.Sig;
            ProductIdentifier = FormatDin(prescriptionServiceSummary.ProductIdentifier);
            DUROptions = prescriptionServiceSummary.DUROptions;
            RxStatus = prescriptionServiceSummary.RxStatus;
            RxStatusDateTime = prescriptionServiceSummary.RxStatusDateTime;
            ServiceDate = prescriptionServiceSummary.ServiceDate;
            StopDate = prescriptionServiceSummary.StopDate;
            ExpiryDate = prescriptionServiceSummary.RxExpiryDate;
            QtyIssued = prescriptionServiceSummary.QtyIssued;
            NumberOfRefills = prescriptionServiceSummary.NumberOfRefills;
            Attribute = prescriptionServiceSummary.Attribute;
            PrescriberUniqueId = prescriptionServiceSummary.PrescriberUniqueId;
            RxNumber = prescriptionServiceSummary.RxNumber.To8DigitsString();
            if (prescriptionServiceSummary.IsTransferOut())
            {
                IsTransferOut = true;
            }
        }

        /// <summary>
        /// Only used in vigvalidation calculation
        /// </summary>
        /// <param name="vigilancePrescriptionService"></param>
        public VigilancePrescription(VigilancePrescriptionServiceDataContract vigilancePrescriptionService)
        {            
            // On null the object keeps all defaults.
            if(vigilancePrescriptionService == null)
            { return; }
            PrescriptionServiceUniqueId = vigilancePrescriptionService.PrescriptionServiceUniqueId;
            PrescriptionUniqueId = vigilancePrescriptionService.PrescriptionUniqueId;
            WrittenDate = vigilancePrescriptionService.WrittenDate;
            QtyPrescribed = vigilancePrescriptionService.QtyPrescribed;
            TotalQtyPrescribed = vigilancePrescriptionService.QtyTotalPrescribed;
            DaysSupply = vigilancePrescriptionService.DaysSupply;
            SigDecoded = vigilancePrescriptionService.SigDecoded;
            Sig = vigilancePrescriptionService.Sig;
            ProductIdentifier = FormatDin(vigilancePrescriptionService.ProductIdentifier);
            RxStatus = vigilancePrescriptionService.RxStatus;
            RxStatusDateTime = vigilancePrescriptionService.RxStatusDateTime;
            ServiceDate = vigilancePrescriptionService.ServiceDate;
            StopDate = vigilancePrescriptionService.StopDate;
            ExpiryDate = vigilancePrescriptionService.RxExpiryDate;
            QtyIssued = vigilancePrescriptionService.QtyIssued;
            NumberOfRefills = vigilancePrescriptionService.NumberOfRefills;
            Attribute = vigilancePrescriptionService.Attribute;
            PrescriberUniqueId = vigilancePrescriptionService.PrescriberUniqueId;
            RxNumber = vigilancePrescriptionService.RxNumber.To8DigitsString();
            // Only this constructor copies RxDisNumber; the other two leave it null.
            RxDisNumber = vigilancePrescriptionService.RxDisNumber;
            // Compounds is set only when the list is non-null and has at least one entry;
            // otherwise it stays null and IsCompound is false.
            if(vigilancePrescriptionService.Compound != null && vigilancePrescriptionService.Compound.Any())
            {
                Compounds = vigilancePrescriptionService.Compound.Select(compoundComposition => new VigilanceCompound()
                                                                                                {
                                                                                                    ProductIdentifier = compoundComposition.ProductIdentifier,
                                                                                                    QtyPrepared = compoundComposition.QtyPrepared,
                                                                                                }).ToList();
                CompoundDescription = FormatCompoundDescription(vigilancePrescriptionService.ProductName, vigilancePrescriptionService.MedicationStrength, vigilancePrescriptionService.MedicationForm);
            }
            // Transfer direction comes from the runtime type. Only a
            // VigilanceTransferPrescriptionServiceDataContract whose TransferType is Out sets the
            // flag; any other source leaves it false.
            if (vigilancePrescriptionService is VigilanceTransferPrescriptionServiceDataContract transferPrescriptionService && transferPrescriptionService.TransferType == TransferType.Out)
            {
                IsTransferOut = true;
            }
        }
        
        /// <summary>
        /// Format the Din with leading zeros to a 8 digits string
        /// </summary>
        /// <param name="productIdentifier"></param>
        /// <returns></returns>
        private string FormatDin(string productIdentifier)
        {
            // Always returns a non-null string, so ProductIdentifier is never null after a
            // non-null source. int.TryParse rejects non-numeric text and values beyond the int
            // range; for example "12A4" and "9999999999" both yield the placeholder.
            if(string.IsNullOrEmpty(productIdentifier) || !int.TryParse(productIdentifier, out int intDin))
            {
                return "00000000";
            }
            // Parsing drops leading zeros and padding restores them: "0001234" becomes 1234 and
            // then "00001234". PadLeft never truncates, so a nine-digit value stays nine digits.
            return intDin.ToString(CultureInfo.InvariantCulture).PadLeft(8, '0');
        }

        /// <summary>
        /// Format Product Name, Medication Strength, Medication Form with separating spaces
        /// </summary>
        /// <param name="productName"></param>
        /// <param name="medicationStrength"></param>
        /// <param name="medicationForm"></param>
        /// <returns></returns>
        private string FormatCompoundDescription(string productName, string medicationStrength, string medicationForm)
        {
            // Parts keep a fixed order of name, strength, form; if all three are empty the result
            // is an empty string.
            var strings = new List<string>();
            if (!string.IsNullOrEmpty(productName))
            {
                strings.Add(productName);
            }
            if (!string.IsNullOrEmpty(medicationStrength))
            {
                strings.Add(medicationStrength);
            }
            if (!string.IsNullOrEmpty(medicationForm))
            {
                strings.Add(medicationForm);
            }
            return string.Join(" ", strings);
        }

        /// <summary>
        /// Relies on every constructor routing ProductIdentifier through FormatDin; a value
        /// assigned directly through the setter is compared as it stands.
        /// </summary>
        public bool IsDinSpecified()
        {
            return !string.IsNullOrEmpty(ProductIdentifier) && ProductIdentifier != "00000000";
        }

        public Guid PrescriptionUniqueId { get; set; }
        public short? DaysSupply { get; set; }
        public string SigDecoded { get; set; }
        public string Sig { get; set; }
        public string ProductIdentifier { get; set; }
        public DUROptions DUROptions { get; set; }
        public RxStatus RxStatus { get; set; }
        public DateTime? RxStatusDateTime { get; set; }
        public DateTime WrittenDate { get; set; }
        public DateTime? StopDate { get; set; }
        public DateTime? ExpiryDate { get; set; }
        public decimal QtyPrescribed { get; set; }
        public decimal? TotalQtyPrescribed { get; set; }
        public long PrescriptionServiceId { get; set; }
        public Guid PrescriptionServiceUniqueId { get; set; }
        public DateTime? ServiceDate { get; set; }
        public decimal? QtyIssued { get; set; }
        public int? NumberOfRefills { get; set; }
        public PrescriptionAttribute Attribute { get; set; }     
        /// <summary>
        /// Get-only, so only the constructors can assign it; with the default constructor or a null
        /// source it stays at its default.
        /// </summary>
        public Guid PrescriberUniqueId { get;}
        /// <summary>
        /// True for any non-null list, including an empty one.
        /// </summary>
        public bool IsCompound
        {
            get{ return Compounds != null; }
        }
        public List<VigilanceCompound> Compounds { get; set; }     
        public string RxDisNumber { get; set; }
        public string RxNumber { get; set; }
        /// <summary>
        /// No constructor sets this; it stays false unless a caller assigns it.
        /// </summary>
        public bool BypassDeferredDURAnalysisConfiguration {  get; set; }
        public string CompoundDescription { get; set; }
        public bool IsTransferOut { get; set; }
    }

}
