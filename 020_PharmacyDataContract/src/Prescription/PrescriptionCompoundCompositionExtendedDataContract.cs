using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// A compound ingredient with the AHFS class of its product, used to pick the compound's price
    /// code.
    /// </summary>
    [DataContract]
    public class PrescriptionCompoundCompositionExtendedDataContract : PrescriptionCompoundCompositionDataContract
    {
        #region Constructors

        public PrescriptionCompoundCompositionExtendedDataContract()
        {
        }

        /// <summary>
        /// Starts from a copy of the ingredient; the AHFS class is left to the caller.
        /// </summary>
        public PrescriptionCompoundCompositionExtendedDataContract(PrescriptionCompoundCompositionDataContract composition)
        {
            var copy = (PrescriptionCompoundCompositionDataContract)composition.Clone();
            foreach (var property in typeof(PrescriptionCompoundCompositionDataContract).GetProperties())
            {
                if (property.CanRead && property.CanWrite)
                {
                    property.SetValue(this, property.GetValue(copy, null), null);
                }
            }
        }

        #endregion

        /// <summary>
        /// AHFS classification of the ingredient's product, null when unknown.
        /// </summary>
        [DataMember]
        public string AhfsClass { get; set; }
    }
}
