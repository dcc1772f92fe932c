using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Pharmacy.DataContract.TaskItem;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// Représente un élément lié de type Ordonnance liée sur Commande
    /// </summary>
    [DataContract]
    public class PrescriptionLinkedWorkOrderDataContract: PrescriptionLinkedBaseDataContract, ICloneable
    {
        /// <summary>
        /// Initialise le type d'élément lié
        /// </summary>
        public PrescriptionLinkedWorkOrderDataContract()
        {
            // Sets the link type to Order, so every new instance, including the one Clone creates,
            // starts as an Order link before any copying.
            LinkType = Enum.PrescriptionLinkedType.Order;
        }

        /// <summary>
        /// Identifiant unique de la commande liée.
        /// </summary>
        [DataMember]
        public Guid? WorkOrderUniqueId { get; set; }

        /// <summary>
        /// Numéro de la commande liée
        /// </summary>
        [DataMember]
        public long WorkOrderNum { get; set; }

        /// <summary>
        /// Identifiant unique de la facture liée.
        /// </summary>
        [DataMember]
        public Guid? InvoiceUniqueId { get; set; }

        /// <summary>
        /// Numéro de la facture liée
        /// </summary>
        [DataMember]
        public long? InvoiceNum { get; set; }

        /// <summary>
        /// type de route de livraison
        /// </summary>
        [DataMember]
        public DeliveryRouteType? DeliveryRouteType { get; set; }

        /// <summary>
        /// Clonage 
        /// </summary>
        public void CloneTo(PrescriptionLinkedWorkOrderDataContract prescriptionLinkedWorkOrder)
        {
            // Copies the base part first, then the fields specific to the order. The nullable ids
            // and numbers are value types, so the target gets its own copies.
            base.CloneTo(prescriptionLinkedWorkOrder);
            prescriptionLinkedWorkOrder.WorkOrderUniqueId = this.WorkOrderUniqueId;
            prescriptionLinkedWorkOrder.WorkOrderNum = this.WorkOrderNum;
            prescriptionLinkedWorkOrder.InvoiceUniqueId = this.InvoiceUniqueId;
            prescriptionLinkedWorkOrder.InvoiceNum = this.InvoiceNum;
            prescriptionLinkedWorkOrder.DeliveryRouteType = this.DeliveryRouteType;
        }

        /// <summary>
        /// Permet de cloner l'objet
        /// </summary>
        public object Clone()
        {
            // Builds the copy through the constructor so it gets the Order link type, then fills
            // it with CloneTo.
            var workOrder = new PrescriptionLinkedWorkOrderDataContract();
            this.CloneTo(workOrder);

            // Returned as object to satisfy ICloneable. Callers must cast it back to
            // PrescriptionLinkedWorkOrderDataContract.
            return workOrder;
        }
    }
}
