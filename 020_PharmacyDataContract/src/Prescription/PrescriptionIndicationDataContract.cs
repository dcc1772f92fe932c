using System;
using System.Runtime.Serialization;
using Pharmacy.DataContract.Prescription.Enum;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Validator;
namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// Description de l'indication d'une ordonnance
    /// </summary>
    [DataContract]
    public class PrescriptionIndicationDataContract : DataContractBase, ICloneable
    {
        #region Propriétés

        /// <summary>
        /// Type de l'indication
        /// </summary>
        [DataMember]
        [ValidEnumValidator(MessageTemplate = "ValidEnumValidator")]
        public IndicationType IndicationType { get; set; }

        /// <summary>
        /// Code de le terminologie interne
        /// </summary>
        [DataMember]
        public System.Nullable<System.Guid> IndicationCode { get; set; }

        /// <summary>
        /// e-RAR, Niveau 1 identification de l’indication. Le code est fournit par Vidal dans le CSV ‘SMT_Indications_locales’.
        /// Valeurs autorisées : IC / CDG / ALD/ AC
        /// </summary>
        /// <value>
        /// The type of the indication.
        /// </value>
        [DataMember]
        public string IndicationTypeCode { get; set; }

        /// <summary>
        /// e-RAR, Niveau 1 (se répète pour les N ordonnancements). Le code est fournit par Vidal dans le CSV ‘SMT_Indications_locales’.
        /// </summary>
        /// <value>
        /// The indication value code.
        /// </value>
        [DataMember]
        public string IndicationValueCode { get; set; }

        /// <summary>
        /// e-RAR, Niveau 1 (se répète pour les N ordonnancements)
        /// Donnée optionnelle. Si l’attribut est fourni, il est obligatoirement renseigné avec la valeur de 1.2.250.1.213.2.7 défini dans le VPS volet pharmacie.
        /// </summary>
        /// <value>
        /// The indication value code system.
        /// </value>
        [DataMember]
        public string IndicationValueCodeSystem { get; set; }

        /// <summary>
        /// Commentaire libre
        /// </summary>
        [DataMember]
        [NullStringLengthValidator(120, true, true)]
        public string IndicationFreeDescription { get; set; }

        /// <summary>
        /// Description de l'indication
        /// </summary>
        [DataMember]
        [NullStringLengthValidator(120, true, true)]
        public string IndicationDescription { get; set; }

        /// <summary>
        /// e-RAR, Niveau 1
        /// In : indication initiale
        /// Base : indication de base
        /// Info : indication d’information
        /// TradS : indication traduite spécialité
        /// TradG : indication traduite groupe
        /// </summary>
        /// <value>
        /// The indication priority.
        /// </value>
        [DataMember]
        public string IndicationPriority { get; set; }

        #endregion Propriétés

        /// <summary>
        /// Copies every field onto an existing instance; ind must not be null. A new property must
        /// be added here or Clone drops it.
        /// </summary>
        public void CloneTo(PrescriptionIndicationDataContract ind)
        {
            ind.IndicationType = this.IndicationType;
            ind.IndicationCode = this.IndicationCode;
            ind.IndicationDescription = this.IndicationDescription;           
            ind.IndicationTypeCode = this.IndicationTypeCode;
            ind.IndicationValueCode = this.IndicationValueCode;
            ind.IndicationValueCodeSystem = this.IndicationValueCodeSystem;
            ind.IndicationFreeDescription = this.IndicationFreeDescription;
            ind.IndicationPriority = this.IndicationPriority;
        }

        /// <summary>
        /// Strings and enums are immutable and Guid is a value type, so the copy shares nothing
        /// that can be changed.
        /// </summary>
        public object Clone()
        {
            PrescriptionIndicationDataContract copy = new PrescriptionIndicationDataContract();
            CloneTo(copy);
            return copy;
        }
    }
}
