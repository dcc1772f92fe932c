using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// Représente un élément lié de type Plan de traitement sélectionné
    /// </summary>
    [DataContract]
    public class PrescriptionLinkedCarePlanNoteDataContract: PrescriptionLinkedBaseDataContract, ICloneable
    {
        /// <summary>
        /// Initialise le type d'élément lié
        /// </summary>
        public PrescriptionLinkedCarePlanNoteDataContract()
        {
            // Sets the link type to CarePlanNote, so every instance, including clones, starts with
            // that type.
            LinkType = Enum.PrescriptionLinkedType.CarePlanNote;
        }

        /// <summary>
        /// Identifiant unique du plan de traitement sélectionné.
        /// </summary>
        [DataMember]
        public Guid CarePlanNoteUniqueId { get; set; }

        /// <summary>
        /// Nom du plan de traitement sélectionné.
        /// </summary>
        [DataMember]
        public string CarePlanName { get; set; }

        /// <summary>
        /// Date de création du plan de traitement sélectionné.
        /// </summary>
        [DataMember]
        public DateTime CarePlanNoteCreationDate { get; set; }

        /// <summary>
        /// Clonage 
        /// </summary>
        public void CloneTo(PrescriptionLinkedCarePlanNoteDataContract prescriptionLinkedCarePlanNote)
        {
            // Copies the base part first, then the care plan id, name and creation date. The name
            // string is shared, not duplicated.
            base.CloneTo(prescriptionLinkedCarePlanNote);
            prescriptionLinkedCarePlanNote.CarePlanNoteUniqueId = this.CarePlanNoteUniqueId;
            prescriptionLinkedCarePlanNote.CarePlanName = this.CarePlanName;
            prescriptionLinkedCarePlanNote.CarePlanNoteCreationDate = this.CarePlanNoteCreationDate;
        }

        /// <summary>
        /// Permet de cloner l'objet
        /// </summary>
        public object Clone()
        {
            // Builds the copy through the constructor so it gets the CarePlanNote link type.
            var carePlanNote = new PrescriptionLinkedCarePlanNoteDataContract();
            this.CloneTo(carePlanNote);

            return carePlanNote;
        }
    }
}
