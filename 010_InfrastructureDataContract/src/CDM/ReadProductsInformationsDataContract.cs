/*
 * Requests information for a set of products, with eleven boolean switches, one per kind of
 * information to include, such as legal status, manufacturer, names, categories, identifiers,
 * appearance, image, programs and special considerations. Every switch is false unless the caller
 * sets it.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.CDM;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class ReadProductsInformationsDataContract
    {
        /// <summary>
        /// Products to read; null when not set.
        /// </summary>
        [DataMember]
        public Guid[] ProductUniqueIds { get; set; }

        [DataMember]
        public bool ReturnLegalStatus { get; set; }

        [DataMember]
        public bool ReturnManufacturer { get; set; }

        [DataMember]
        public bool ReturnGenericName { get; set; }

        [DataMember]
        public bool ReturnProductInformationName { get; set; }

        [DataMember]
        public bool ReturnCategories { get; set; }

        [DataMember]
        public bool ReturnAhfsClasses { get; set; }

        [DataMember]
        public bool ReturnProductIdentifiers { get; set; }

        [DataMember]
        public bool ReturnAppearance { get; set; }

        [DataMember]
        public bool ReturnProductImage { get; set; }

        [DataMember]
        public bool ReturnProductThirdPartyPrograms { get; set; }

        [DataMember]
        public bool ReturnProductThirdPartySpecialConsiderations { get; set; }
    }
}
