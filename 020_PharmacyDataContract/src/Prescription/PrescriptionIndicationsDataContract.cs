/*
 * List of prescription indications tagged with the id of the parent prescription, with
 * ObjectCollectionValidator validating each item and Clone copying the list in depth. As a
 * collection data contract it serializes only its items, so PrescriptionId is not sent, though
 * Clone keeps it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Pharmacy.DataContract.Prescription.Enum;
namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// Description de l'indication d'une ordonnance
    /// </summary>
    [CollectionDataContract]
    [ObjectCollectionValidator(MessageTemplate = "ObjectCollectionValidator")]
    public class PrescriptionIndicationsDataContract : List<PrescriptionIndicationDataContract>, ICloneable
    {
        #region Propriétés

        /// <summary>
        /// identifiant de l'ordonnance parent
        /// </summary>
        [DataMember]
        public long PrescriptionId { get; set; }

        #endregion Propriétés

        #region ICloneable Members

        /// <summary>
        /// Clones the indications.
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            PrescriptionIndicationsDataContract indications = new PrescriptionIndicationsDataContract();
            // Each indication's own Clone makes a fresh item, so editing the copy leaves the
            // source untouched. An empty list gives an empty copy, and a null item would throw.
            indications.AddRange(this.Select(indication => indication.Clone()).Cast<PrescriptionIndicationDataContract>().Select(column => column));

            indications.PrescriptionId = this.PrescriptionId;

            return indications;
        }

        #endregion
    }
}
