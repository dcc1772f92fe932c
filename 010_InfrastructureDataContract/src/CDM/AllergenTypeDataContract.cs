/*
 * Carries an allergen type as a code plus a localized name, both marked as standard import fields.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Common;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Validator;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// DataContract for AllergenType
    /// </summary>
    public class AllergenTypeDataContract : CdmDataContractBase
    {
        /// <summary>
        /// With IsRequired set, deserialization fails when Code is missing from the payload.
        /// </summary>
        [DataMember(IsRequired = true)]
        [StandardImportField]
        public string Code { get; set; }

        [DataMember]
        [StandardImportField]
        public StringDataContract Name { get; set; }
    }
}
