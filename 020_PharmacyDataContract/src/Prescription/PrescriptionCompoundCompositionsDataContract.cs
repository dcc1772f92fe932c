using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// The ingredients of a compound, in their order.
    /// </summary>
    [CollectionDataContract]
    [ObjectCollectionValidator(MessageTemplate = "ObjectCollectionValidator")]
    public class PrescriptionCompoundCompositionsDataContract : List<PrescriptionCompoundCompositionDataContract>, ICloneable
    {
        #region ICloneable Members

        /// <summary>
        /// Each ingredient is cloned, so the copy shares none with the original.
        /// </summary>
        public object Clone()
        {
            PrescriptionCompoundCompositionsDataContract compositions = new PrescriptionCompoundCompositionsDataContract();
            compositions.AddRange(this.Select(composition => composition == null ? null : (PrescriptionCompoundCompositionDataContract)composition.Clone()));
            return compositions;
        }

        #endregion

        #region Equality

        /// <summary>
        /// Equal when both hold equal ingredients in the same order.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as PrescriptionCompoundCompositionsDataContract;
            if (other == null || other.Count != Count)
                return false;

            for (int i = 0; i < Count; i++)
            {
                if (this[i] == null ? other[i] != null : !this[i].Equals(other[i]))
                    return false;
            }
            return true;
        }

        public override int GetHashCode()
        {
            return Count;
        }

        #endregion
    }
}
