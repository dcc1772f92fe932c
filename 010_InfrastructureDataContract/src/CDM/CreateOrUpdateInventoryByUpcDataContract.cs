using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Contrat de donnטes de crיation ou de modification d'un item opיrationnel.
    /// </summary>
    [DataContract]
    public class CreateOrUpdateInventoryByUpcDataContract
    {
        /// <summary>
        /// Code Universel du Produit utilisי pour lier le produit correspondant לcet item.
        /// </summary>
        [DataMember]
        public string Upc { get; set; }

        /// <summary>
        ///{B17} dal 36 La quantitי dans l'inventaire  
        ///</summary>
        [DataMember]
        public decimal? QtyOnHand { get; set; }

        /// <summary>
        ///{B17} mqr 37 La quantitי minimale recommandיe a avoir dans l'inventaire  
        /// </summary>
        [DataMember]
        public decimal? MinimumQtyRequired { get; set; }

        /// <summary>
        ///{B17} dqr 38 La quantitי maximal recommandיe a avoir dans l'inventaire  
        /// </summary>
        [DataMember]
        public decimal? MaximumQtyRequired { get; set; }

        /// <summary>
        ///{B17} b1 39  Quantitי en attente dans l'inventaire  
        /// </summary>
        [DataMember]
        public decimal? QtyOnBackorder { get; set; }

        /// <summary>
        ///{B17} o1 40 Quantitי en commande restante Dans l'inventaire	
        /// </summary>
        [DataMember]
        public decimal? QtyOnOrder { get; set; }

        /// <summary>
        /// Date de svt rיception
        /// </summary>
        [DataMember]
        public DateTime? LastReceivingDate { get; set; }

        /// <summary>
        /// quantitי de la derniere rיception
        /// </summary>
        [DataMember]
        public decimal? LastReceivingQuantity { get; set; }

        /// <summary>
        /// Unique ID du fournisseur (on cherche 2 propriיtיs l'une pharma l'autre financial)
        /// </summary>
        [DataMember]
        public Guid? SupplierUniqueId { get; set; }

        /// <summary>
        /// Is Favorite ou non
        /// </summary>
        [DataMember]
        public bool? IsFavorite { get; set; }
    }
}
