using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM.Enum;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription.Enum;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Pharmacy.DataContract.Printing
{
    /// <summary>
    /// Base of most print parameters. A subtype that must cross the wire as this type needs both a
    /// KnownType entry, for the data contract serializer, and an XmlInclude entry, for XML
    /// serialization.
    /// </summary>
    [DataContract]
    [KnownType(typeof(PrintingMedicationAdministrationRecordParamDataContract))]
    [XmlInclude(typeof(PrintingMedicationAdministrationRecordParamDataContract))]
    [KnownType(typeof(PrintCompliancePackParamDataContract))]
    [XmlInclude(typeof(PrintCompliancePackParamDataContract))]
    [KnownType(typeof(PrintPrescriptionListParamDataContract))]
    [XmlInclude(typeof(PrintPrescriptionListParamDataContract))]
    [KnownType(typeof(PrintingReceiptParamDataContract))]
    [XmlInclude(typeof(PrintingReceiptParamDataContract))]
    public class PrintingParamDataContract : DataContractBase, ICloneable
    {
        #region Properties

        [DataMember]
        public virtual PrintingTemplateType TemplateType { get; set; }

        /// <summary>
        /// This summary form is copied through ToDataContractBase. FullPatient holds the full
        /// record and is not copied by the base Clone.
        /// </summary>
        [DataMember]
        public DataContractBase Patient { get; set; }

        [DataMember]
        public PatientDataContract FullPatient { get; set; }

        /// <summary>
        /// Copied one by one through ToDataContractBase, so the copy holds base forms, not the
        /// original objects.
        /// </summary>
        [DataMember]
        public List<DataContractBase> PrescriptionServices { get; set; }

        [DataMember]
        public List<DataContractBase> ProfessionalServices { get; set; }

        /// <summary>
        /// Defaults to 0 unless a constructor or caller sets it. The prescription list constructor
        /// sets 1.
        /// </summary>
        [DataMember]
        public int NumberOfCopies { get; set; }

        [DataMember]
        public int ImageWidth { get; set; }

        [DataMember]
        public int ImageHeight { get; set; }

        [DataMember]
        public Guid ImageFileUniqueId { get; set; }

        [DataMember]
        public PrescriptionOperation? PrescriptionOperation { get; set; }

        /// <summary>
        /// Specifies whether this document is mergeable or not 
        /// </summary>
        [DataMember]
        public bool IsMergeable { get; set; }
        
        [DataMember]
        public short MergablePreviewCount { get; set; }

        [DataMember]
        public List<Infrastructure.DataContract.DIS.DisIssueManagementDataContract> ManagedIssues { get; set; }

        /// <summary>
        /// If true, the print is not suppose to go in print spooler and the logging is not suposed to be triggered
        /// </summary>
        [DataMember]
        public bool IsPrintableOnly { get; set; }

        /// <summary>
        /// If true, the print is generated from the Print button (Manual). If false, it's generated from the PrintQueue Process.
        /// </summary>
        [DataMember]
        public bool IsManualPrinting { get; set; }

        /// <summary>
        /// If true, the receipt document that is being printed is an income tax receipt.  Only applies for playlist printing docs with is PrintingReceiptParamDataContract (aka Tax document).
        /// </summary>
        [DataMember]
        public bool IsIncomeTaxReceipt { get; set; }

        [DataMember]
        public bool DisplayDisclaimer { get; set; }

        #endregion

        /// <summary>
        /// Fills the target with the shared fields. Subclasses call this first, then set their own.
        /// FullPatient and ProfessionalServices are not copied here.
        /// </summary>
        public void Clone(PrintingParamDataContract dataContract)
        {
            // Id and UniqueId are carried over, so the copy keeps the same identity as the source.
            dataContract.Id = Id;
            dataContract.UniqueId = UniqueId;
            dataContract.TemplateType = TemplateType;
            dataContract.Patient = Patient?.ToDataContractBase();
            dataContract.PrescriptionServices = PrescriptionServices?.Select(i => i.ToDataContractBase()).ToList();
            dataContract.NumberOfCopies = NumberOfCopies;
            dataContract.ImageWidth = ImageWidth;
            dataContract.ImageHeight = ImageHeight;
            dataContract.ImageFileUniqueId = ImageFileUniqueId;
            dataContract.PrescriptionOperation = PrescriptionOperation;
            dataContract.IsMergeable = IsMergeable;
            dataContract.MergablePreviewCount = MergablePreviewCount;
            // Each managed issue is cloned. The cast goes through object so the clone result can
            // be converted to the issue type. A null list stays null.
            dataContract.ManagedIssues = ManagedIssues?.Select(i => (Infrastructure.DataContract.DIS.DisIssueManagementDataContract)(object)i.Clone()).ToList();
            dataContract.IsPrintableOnly = IsPrintableOnly;
            dataContract.IsManualPrinting = IsManualPrinting;
            dataContract.IsIncomeTaxReceipt = IsIncomeTaxReceipt;
            dataContract.DisplayDisclaimer = DisplayDisclaimer;
        }

        /// <summary>
        /// Virtual so subclasses can return their own type. Any subclass that does not override
        /// this returns a plain PrintingParamDataContract.
        /// </summary>
        public virtual object Clone()
        {
            var result = new PrintingParamDataContract();
            Clone(result);
            return result;
        }
    }
}
