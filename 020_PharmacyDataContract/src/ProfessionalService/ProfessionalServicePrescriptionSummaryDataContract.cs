/*
 * Summarises a prescription tied to a professional service: its Rx number, a padded display form
 * and its product. Clone copies the inherited identifiers.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Prescription;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.ProfessionalService
{
    [DataContract]
    public class ProfessionalServicePrescriptionSummaryDataContract : DataContractBase, ICloneable
    {
        #region Properties

        #region RxNumber

        [DataMember]
        public RxNumber RxNumber { get; set; }

        public string RxNumberPadded
        {
            // This is computed and has no DataMember, so it is not serialized and is rebuilt from
            // RxNumber on each read.
            get { return RxNumber.To8DigitsString(); }
        }
        #endregion RxNumber

        #region Product

        [DataMember]
        public ProductDataContract Product { get; set; }

        #endregion Product

        #endregion

        #region Method

        public object Clone()
        {
            // Product is deep-copied through its own Clone or left null, while RxNumber is
            // assigned as is.
            var clonedObject = new ProfessionalServicePrescriptionSummaryDataContract
            {
                Id = Id,
                UniqueId = UniqueId,
                RxNumber = RxNumber,
                Product = (Product == null ? null : (ProductDataContract)Product.Clone())
            };

            return clonedObject;
        }
        #endregion
    }
}
