/*
 * Looks up product packs by an identifier string, together with a language, a province, an
 * optional service date and a default cost base.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class ReadProductPacksByIdentifierDataContract
    {
        [DataMember]
        public string Identifier { get; set; }

        [DataMember]
        public SoftwareLanguage Language { get; set; }

        [DataMember]
        public EnumCanadaProvince Province { get; set; }

        /// <summary>
        /// Nullable, so a request may leave out the service date.
        /// </summary>
        [DataMember]
        public DateTime? ServiceDate { get; set; }

        [DataMember]
        public PriceType DefaultCostBase { get; set; }
    }
}
