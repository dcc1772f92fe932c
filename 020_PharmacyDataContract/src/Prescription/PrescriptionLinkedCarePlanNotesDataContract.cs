using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// Représente une collection d'élément lié de type Plan de traitement
    /// </summary>
    [CollectionDataContract]
    [ObjectCollectionValidator(MessageTemplate = "ObjectCollectionValidator")]
    public class PrescriptionLinkedCarePlanNotesDataContract : List<PrescriptionLinkedCarePlanNoteDataContract>, ICloneable
    {
        /// <summary>
        /// Permet de cloner l'objet
        /// </summary>
        public object Clone()
        {
            // Deep copy of the collection: each note is cloned on its own and the order is kept.
            var clone = new PrescriptionLinkedCarePlanNotesDataContract();
            // Each element's Clone always returns a PrescriptionLinkedCarePlanNoteDataContract, so
            // the cast does not produce null. A null element in the list would throw.
            clone.AddRange( this.Select(cpn => cpn.Clone()).Select(column => column as PrescriptionLinkedCarePlanNoteDataContract));
            return clone;
        }
    }
}
