/*
 * Flattens one payment line for a summary: the prescription's Rx and Tx numbers and service date,
 * the invoice date and the transaction total. Each region uses the display-name resources of the
 * contract its fields are labelled from, so labels match those contracts.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Commerce.Attributes;
using Infrastructure.DataContract.Resources.Commerce;

namespace Infrastructure.DataContract.Commerce
{
    public class PaymentSummaryDataContract : DataContractBase
    {
        #region "Prescriptions"

        [DataMember]
        [Display(ResourceType = typeof(PrescriptionServiceDataContractRes), Name = "RxNumber")]
        public long RxNumber { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(PrescriptionServiceDataContractRes), Name = "TxNumber")]
        public long TxNumber { get; set; }

        /// <summary>
        /// ServiceDate and Date are separate DateTime values, and either one holds
        /// DateTime.MinValue when left unset.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(PrescriptionServiceDataContractRes), Name = "ServiceDate")]
        public DateTime ServiceDate { get; set; }

        #endregion "Prescriptions"

        #region "Invoices"

        [DataMember]
        [Display(ResourceType = typeof(InvoiceDataContractRes), Name = "Date")]
        public DateTime Date { get; set; }

        #endregion "Invoices"

        #region "Transactions"

        [DataMember]
        [Display(ResourceType = typeof(TransactionDataContractRes), Name = "Total")]
        public decimal Total { get; set; }


        #endregion "Transactions"
    }
}
