using System;
using System.Linq;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Interface;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using System.Xml.Serialization;

namespace Pharmacy.DataContract.DIS
{

    /// <summary>
    /// Serialized as a plain list. The collection validator checks every entry.
    /// </summary>
    [CollectionDataContract]
    [ObjectCollectionValidator(MessageTemplate = "ObjectCollectionValidator")]
    public class DisMedicationPrescriptionHistListDataContract : List<DisMedicationPrescriptionHistDataContract>,  ICloneable
    {
        #region ICloneable Members
        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>
        /// A new object that is a copy of this instance.
        /// </returns>
        public object Clone()
        {
            var medicationPrescriptionList = new DisMedicationPrescriptionHistListDataContract();

            // Each entry's virtual Clone is cast back to the entry type. Every entry must be
            // non-null.
            medicationPrescriptionList.AddRange(
                this.Select(history => history.Clone()).Select(column => column).Cast<DisMedicationPrescriptionHistDataContract>());

            return medicationPrescriptionList;
        }
        #endregion
    }
}
