using Infrastructure.DataContract;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Workflow
{
    /// <summary>
    /// Informations sur la date d'arrêt de la prescription et les refill restants, si le refill concerne une nouvelle prescription
    /// </summary>
    [DataContract]
    public class StopDateAndRefillsRemainingInfoDatacontract : DataContractBase
    {
        /// <summary>
        /// StopDate atteint
        /// </summary>
        [DataMember]
        public bool StopDateReached { set; get; }
        /// <summary>
        /// Si il n'y a plus de Refill les quantité restantes sont zero
        /// </summary>
        [DataMember]
        public decimal EstimatedQuantityRemaining { set; get; }
        /// <summary>
        /// Renvoit la valeur RxExpiryDateReached 
        /// </summary>
        [DataMember]
        public bool RxExpiryDateReached { set; get; }
        /// <summary>
        /// Permet de spécifier si le Refill est expiré dans la prescription
        /// </summary>
        [DataMember]
        public bool PreventRxRefillExpired { set; get; }
        /// <summary>
        /// Permet de spécifier si on peut ou non effectuer le refill de la prescription
        /// </summary>
        [DataMember]
        public bool IsRefilledBeforeMinRefillInterval { set; get; }
        /// <summary>
        /// Date minimale avant laquelle on peut Refill la prescription
        /// </summary>
        [DataMember]
        public DateTime? MinRefillDate { set; get; }
        /// <summary>
        /// Permet de savoir si le produit est un narcotique ou controlé
        /// </summary>
        [DataMember]
        public bool IsNarcoticOrControlledOrTargetedSubstance { set; get; }
        /// <summary>
        /// Montre la quantité en dispensation en cours
        /// </summary>
        [DataMember]
        public decimal DispQty { set; get; }
        /// <summary>
        /// Montre le nombre de jours de médicaments à donner au patient
        /// </summary>
        [DataMember]
        public short? DaysSupply { set; get; }
        /// <summary>
        /// Montre la prochaine valeur de la dispensation en cours
        /// </summary>
        [DataMember]
        public decimal NextDispQty { set; get; }
        /// <summary>
        /// Montre la quantité de médicament restant pour le patient
        /// </summary>
        [DataMember]
        public decimal RemainingQty { set; get; }
    }
}
