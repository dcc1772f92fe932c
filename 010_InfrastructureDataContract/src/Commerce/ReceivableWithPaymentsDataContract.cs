/*
 * Extends a receivable with the sum of its payments and the paying third party, and builds one
 * from a plain receivable.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Commerce.Attributes;
using Infrastructure.DataContract.Resources.Commerce;

namespace Infrastructure.DataContract.Commerce
{
    [DataContract]
    public class ReceivableWithPaymentsDataContract : ReceivableDataContract
    {
        /// <summary>
        /// PaymentsTotal and ThirdPartyUniqueId are public fields rather than properties, yet carry
        /// the same serialization and display attributes.
        /// </summary>
        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(ReceivableWithPaymentsDataContractRes), Name = "PaymentsTotal")]
        public decimal PaymentsTotal;
        
        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(ReceivableWithPaymentsDataContractRes), Name = "ThirdPartyUniqueId")]
        public Guid? ThirdPartyUniqueId;

        /// <summary>
        /// Copies eight members from the given receivable by assignment, and PaymentsTotal stays 0
        /// and ThirdPartyUniqueId stays null until the caller sets them. A null receivable throws
        /// NullReferenceException on the first member read.
        /// </summary>
        public static ReceivableWithPaymentsDataContract FromReceivable(ReceivableDataContract receivable)
        {
            return new ReceivableWithPaymentsDataContract
            {
                Id = receivable.Id,
                UniqueId = receivable.UniqueId,
                CreationDate = receivable.CreationDate,
                TransactionDate = receivable.TransactionDate,
                InvoiceUniqueId = receivable.InvoiceUniqueId,
                Total = receivable.Total,
                Items = receivable.Items,
                Operation = receivable.Operation
            };
        }
    }
}
