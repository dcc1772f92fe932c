using System;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Resources.CDM;
using Infrastructure.DataContract.Validator;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// This class represents a province/state in the Common Data Model.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible")]
    [DataContract]
    [UssIncluded(Name = "Province")]
    public class ProvinceDataContract : CdmDataContractBase, ICloneable
    {
        #region Properties

        /// <summary>
        /// Gets the province/state name.
        /// </summary>
        /// <value>The name.</value>
        [DataMember]
        [Display(ResourceType = typeof(ProvinceDataContractRes), Name = "Name")]
        [LocalizedStringRequired]
        [LocalizedStringLength(50)]
        [UssIncluded(Name = "Name")]
        public StringDataContract Name { get; set; }

        /// <summary>
        /// Gets the province/state abbreviation.
        /// </summary>
        /// <value>The abbreviation.</value>
        [DataMember]
        [Display(ResourceType = typeof(ProvinceDataContractRes), Name = "Abreviation")]
        [LocalizedStringLength(8)]
        [UssIncluded(Name = "Abbreviation")]
        public StringDataContract Abbreviation { get; set; }

        /// <summary>
        /// Gets or sets the province.
        /// </summary>
        /// <value>The province.</value>
        [DataMember]
        [Display(ResourceType = typeof(ProvinceDataContractRes), Name = "Province")]
        [EnumValueExists]
        [UssIncluded(Name = "Province")]
        public EnumCanadaProvince? Province { get; set; }

        /// <summary>
        /// Gets or sets the country.
        /// </summary>
        /// <value>The country.</value>
        [DataMember]
        [UssIncluded(Name = "Country")]
        public CountryDataContract Country { get; set; }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// Overrides the default Clone method in order to clone all the contained Province objects.
        /// </summary>
        /// <returns>the cloned ProvinceDataContract</returns>
        public Object Clone()
        {
            // Name, Abbreviation and Country are deep-copied. Id, UniqueId and Deleted are copied
            // by value.
            ProvinceDataContract provinceDataContract = new ProvinceDataContract()
            {
                Id = this.Id,
                UniqueId = this.UniqueId,
                Name = this.Name == null ? null : (StringDataContract)this.Name.Clone(),
                Abbreviation  = this.Abbreviation  == null ? null : (StringDataContract)this.Abbreviation.Clone(),
                Country = this.Country == null ? null : (CountryDataContract)this.Country.Clone(),
                Province = new EnumCanadaProvince?((EnumCanadaProvince)(Province == null ? 0 : Province.Value)),
                Deleted = this.Deleted
            };
            // A null Province comes back as the enum value 0, not null, so the copy does not
            // always equal the source on that member.
            return provinceDataContract;
        }

        #endregion
    }
}
