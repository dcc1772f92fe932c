/*
 * Carries one allergen entry: its source, name, strength, form and product identifier as public
 * fields, plus an optional ingredient type as a property.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class AllergenDataContract : DataContractBase
    {
        [DataMember]
        public AllergenSource Source;

        [DataMember]
        public string Name;

        [DataMember]
        public string Strength;

        [DataMember]
        public string Form;

        [DataMember]
        public string ProductIdentifier;

        /// <summary>
        /// Nullable, so an entry may carry no ingredient type at all.
        /// </summary>
        [DataMember]
        public EnumIngredientType? IngredientType { get; set; }
    }
}
