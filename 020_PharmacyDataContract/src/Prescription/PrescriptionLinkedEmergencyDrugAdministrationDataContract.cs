using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// Représente un élément lié de type Administration de médicament d'urgence
    /// </summary>
    public class PrescriptionLinkedEmergencyDrugAdministrationDataContract: PrescriptionLinkedBaseDataContract, ICloneable
    {
        /// <summary>
        /// Initialise le type d'élément lié
        /// </summary>
        public PrescriptionLinkedEmergencyDrugAdministrationDataContract()
        {
            // The link type is this class's only difference from the base, so it must be set here.
            LinkType = Enum.PrescriptionLinkedType.EmergencyDrugAdministration;
        }

        /// <summary>
        /// Clonage 
        /// </summary>
        public void CloneTo(PrescriptionLinkedEmergencyDrugAdministrationDataContract prescriptionLinkedEmergencyDrugAdministration)
        {
            // This class has no fields of its own, so only the base state is copied.
            base.CloneTo(prescriptionLinkedEmergencyDrugAdministration);
        }

        /// <summary>
        /// Permet de cloner l'objet
        /// </summary>
        public object Clone()
        {
            // Built through the constructor so the copy has the EmergencyDrugAdministration link
            // type.
            var emergencyDrugAdministration = new PrescriptionLinkedEmergencyDrugAdministrationDataContract();
            this.CloneTo(emergencyDrugAdministration);

            return emergencyDrugAdministration;
        }
    }
}
