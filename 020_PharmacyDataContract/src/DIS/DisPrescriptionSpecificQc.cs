/*
 * Adds dosage instructions to the prescription-specific contract and extends its cloning so that
 * the list is copied deeply.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Pharmacy.DataContract.Prescription;


namespace Pharmacy.DataContract.DIS
{
    [DataContract]
    public class DisPrescriptionSpecificQc : DisPrescriptionSpecificDataContract
    {
        [DataMember]
        public List<DosageInstruction> DosageInstructions { get; set; }

        #region Clonable
        public override object Clone()
        {
            var copy = new DisPrescriptionSpecificQc();
            CloneInformationTo(copy);
            return copy;
        }

        /// <summary>
        /// Runs the base copy first. Then, only when the destination is also a
        /// DisPrescriptionSpecificQc, it clones each dosage instruction into a new list. A null
        /// list stays null, and a null element throws when its Clone is called.
        /// </summary>
        public override void CloneInformationTo(DisPrescriptionSpecificDataContract destinationPrescription)
        {
            base.CloneInformationTo(destinationPrescription);
            if (destinationPrescription is DisPrescriptionSpecificQc destination)
            {
                destination.DosageInstructions = DosageInstructions != null
                    ? DosageInstructions.Select(di => di.Clone() as DosageInstruction).ToList()
                    : null;
            }
        }
        #endregion
    }
}
