using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// WCF serializes this list as a collection, and the validator checks each element by its own
    /// validation rules.
    /// </summary>
    [CollectionDataContract]
    [ObjectCollectionValidator(MessageTemplate = "ObjectCollectionValidator")]
    public class PrescriptionLinkedProfessionalServicesDataContract : List<PrescriptionLinkedProfessionalServiceDataContract>, System.ICloneable
    {
        #region ICloneable Members

        /// <summary>
        ///     Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>
        ///     A new object that is a copy of this instance.
        /// </returns>
        /// 
        public object Clone()
        {
            var clonedListItems = new PrescriptionLinkedProfessionalServicesDataContract();
            // Each element is cloned through its own Clone, so the new list holds no element
            // shared with this one. A null element would throw here.
            clonedListItems.AddRange(this.Select(prescriptionLinkedProfessionalService => prescriptionLinkedProfessionalService.Clone()).Select(column => column).Cast<PrescriptionLinkedProfessionalServiceDataContract>());

            // An empty list yields an empty clone.
            return clonedListItems;
        }

        #endregion
    }
}
