using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Common;

namespace Pharmacy.DataContract.Receipt
{
    /// <summary>
    /// Receipt Data Contract
    /// </summary>
    [DataContract()]
    public class ReceiptDataContract : Infrastructure.DataContract.DataContractBase
    {
        /// <summary>
        /// Patient Identifier 
        /// </summary>
        [DataMember()]
        public Guid PatientUniqueId { get; set; }

        /// <summary>
        /// Patient Data Contract
        /// </summary>
        [DataMember()]
        public PatientDataContract Patient { get; set; }

        /// <summary>
        /// Receipt Number
        /// </summary>
        [DataMember()]
        public Int64 Number { get; set; }

        /// <summary>
        /// Department Number
        /// </summary>
        [DataMember()]
        public string DepartmentNumber { get; set; }

        /// <summary>
        /// Is Patient Account
        /// </summary>        
        [DataMember()]
        public Boolean IsPatientAccount { get; set; }

        /// <summary>
        /// Toal Amount 
        /// </summary>        
        [DataMember()]
        public Decimal TotalAmount { get; set; }

        /// <summary>
        /// Federal Tax Amount 
        /// </summary>        
        [DataMember()]
        public Decimal FederalTaxAmount { get; set; }

        /// <summary>
        /// Provincial Tax Amount 
        /// </summary>        
        [DataMember()]
        public Decimal ProvincialTaxAmount { get; set; }

        /// <summary>
        /// Creation User Identifier
        /// </summary>
        [DataMember()]
        public Guid CreationUserUniqueId { get; set; }

        /// <summary>
        /// Creation Date
        /// </summary>
        [DataMember()]
        public DateTime CreationDate { get; set; }

        /// <summary>
        /// Receipt Items
        /// </summary>
        [DataMember()]
        public List<ReceiptItemDataContract> Items { get; set; }
    }

    /// <summary>
    /// Receipt item Data Contract
    /// </summary>
    [DataContract()]
    public class ReceiptItemDataContract : Infrastructure.DataContract.DataContractBase
    {
        /// <summary>
        /// Receipt Identifier 
        /// </summary>
        public Int64 ReceiptId { get; set; }

        /// <summary>
        /// Prescription Service Unique Identifier 
        /// </summary>
        [DataMember()]
        public Guid? PrescriptionServiceUniqueId { get; set; }

        /// <summary>
        /// Prescription Service Data Contract
        /// </summary>        
        [DataMember()]
        public Prescription.PrescriptionServiceDataContract PrescriptionService { get; set; }

        /// <summary>
        /// Professional Service Unique Identifier 
        /// </summary>
        [DataMember()]
        public Guid? ProfessionalServiceUniqueId { get; set; }

        /// <summary>
        /// Professional Service Data Contract
        /// </summary>
        [DataMember()]
        public ProfessionalService.ProfessionalServiceDataContract ProfessionalService { get; set; }

        /// <summary>
        /// Service Date
        /// </summary>
        [DataMember()]
        public DateTime ServiceDate { get; set; }

        /// <summary>
        /// Total Cost
        /// </summary>
        [DataMember()]
        public decimal TotalCost { get; set; }
    }
}
