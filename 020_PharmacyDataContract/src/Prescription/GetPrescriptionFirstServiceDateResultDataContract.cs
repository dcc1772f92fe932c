using System;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// DataContract utilisée pour le result des méthods qui vont chercher la premère date de service de l'ordannance
    /// </summary>
    public class GetPrescriptionFirstServiceDateResultDataContract
    {
        /// <summary>
        /// Numéro d'ordonnance
        /// </summary>
        public long PrescriptionId { get; set; }

        /// <summary>
        /// 1er date de service 
        /// </summary>
        public DateTime? FirstServiceDate { get; set; }
    }
}
