/*
 * Holds one postal address for serialization, with validation attributes that bound its values:
 * StreetNumber, when present, must be 1 or more, and UnitSuiteApt, StreetName, City and Comment
 * have length limits of 50, 250, 50 and 150. Province can be set directly or resolved from an id
 * through the write-only ProvinceId setter, which looks it up in HardcodedCollections.Provinces.
 * FormattedFullAddress is computed on each read by AddressDataContractExtensions, so it always
 * reflects the current fields. Clone produces a copy either as a new instance or by writing into
 * an existing one.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Resources.Address;
using Infrastructure.DataContract.Validator;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using System;
using System.Linq;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Address
{
    /// <summary>
    /// Address.
    /// </summary>
    [DataContract]
    [UssIncluded(Name = "Address")]
    public class AddressDataContract : DataContractBase, ICloneable
    {
        /// <summary>
        /// Number
        /// </summary>
        [DataMember]
        [NullIntegerRangeValidator(1, RangeBoundaryType.Inclusive, int.MaxValue, RangeBoundaryType.Inclusive, true)]
        [UssIncluded(Name = "StreetNumber")]
        public int? StreetNumber { get; set; }

        /// <summary>
        /// Number suffix (i.e. 12-"B"-15 in 12-B-15 Victoria Ave.)
        /// </summary>
        [DataMember]
        [NumberSuffixValidator]
        [UssIncluded(Name = "NumberSuffix")]
        public string NumberSuffix { get; set; }

        /// <summary>
        /// Apt/Suite/Unit "#"
        /// </summary>
        [DataMember]
        [NullStringLengthValidator(50
            , true
            , true
            , ErrorMessageResourceName = nameof(AddressDataContractRes.UnitSuiteAptLength)
            , ErrorMessageResourceType = typeof(AddressDataContractRes))]
        [UssIncluded(Name = "UnitSuiteApt")]
        public string UnitSuiteApt { get; set; }

        /// <summary>
        /// Street name
        /// </summary>
        [DataMember]
        [NullStringLengthValidator(250
            , true
            , true
            , ErrorMessageResourceName = nameof(AddressDataContractRes.StreetNameLength)
            , ErrorMessageResourceType = typeof(AddressDataContractRes))]
        [UssIncluded(Name = "StreetName")]
        public string StreetName { get; set; }

        /// <summary>
        /// Street type (i.e. Road, street)
        /// </summary>
        [DataMember]
        [ValidEnumValidator]
        [UssIncluded(Name = "StreetType")]
        public AddressStreetType StreetType { get; set; }

        /// <summary>
        /// Street direction (i.e. NW, SW
        /// </summary>
        [DataMember]
        [ValidEnumValidator]
        [UssIncluded(Name = "StreetDirection")]
        public AddressStreetDirection StreetDirection { get; set; }

        /// <summary>
        /// The City
        /// </summary>
        [DataMember]
        [NullStringLengthValidator(50
            , true
            , true
            , ErrorMessageResourceName = nameof(AddressDataContractRes.CityLength)
            , ErrorMessageResourceType = typeof(AddressDataContractRes))]
        [UssIncluded(Name = "City")]
        public string City { get; set; }

        /// <summary>
        /// Province
        /// </summary>
        [DataMember]
        [UssIncluded(Name = "Province")]
        public ProvinceDataContract Province { get; set; }

        /// <summary>
        /// The province Id to load the province itself as a data contract
        /// </summary>
        public Guid? ProvinceId
        {
            // ProvinceId has only a setter and no DataMember attribute, so it is never serialized
            // or read back; it only serves as a way to assign Province.
            set
            {
                // When no province matches the given value, FirstOrDefault returns null, which
                // clears Province. ProvinceName is not touched here, so it can disagree with the
                // province just loaded.
                Province = HardcodedCollections.Provinces.FirstOrDefault(i => i.UniqueId == value);
            }
        }

        /// <summary>
        /// The Province name. ex: Quebec
        /// </summary>
        [DataMember]
        [UssIncluded(Name = "ProvinceName")]
        public string ProvinceName { get; set; }

        /// <summary>
        /// Postal code
        /// </summary>
        [DataMember]
        [InputMask("aaaaaaaaa")]
        [InputMask("B71F5B7F-1AB9-4C02-A0BF-C8125C52C176", ">L0L 0L0")]
        [UssIncluded(Name = "PostalCode")]
        public string PostalCode { get; set; }

        /// <summary>
        /// Country
        /// </summary>
        [DataMember]
        [UssIncluded(Name = "Country")]
        public DataContractBase Country { get; set; }

        /// <summary>
        /// Address type (Home, Delivery or other)
        /// </summary>
        [DataMember]
        [UssIncluded(Name = "AddressType")]
        public AddressType AddressType { get; set; }

        /// <summary>
        /// Text free italic comment on the address.
        /// </summary>
        [DataMember]
        [NullStringLengthValidator(150
            , true
            , true
            , ErrorMessageResourceName = nameof(AddressDataContractRes.CommentLength)
            , ErrorMessageResourceType = typeof(AddressDataContractRes))]
        [UssIncluded(Name = "Comment")]
        public string Comment { get; set; }

        /// <summary>
        /// Formatted Full Address
        /// </summary>
        public string FormattedFullAddress => AddressDataContractExtensions.FormattedFullAddress(this);

        /// <summary>
        /// Clone this instance
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // Returns object to satisfy ICloneable, so callers must cast the result back to
            // AddressDataContract.
            AddressDataContract address = new AddressDataContract();
            // Delegates to the overload below so that both clone paths copy the same set of
            // fields.
            Clone(address);
            return address;
        }

        /// <summary>
        /// Clone this instance
        /// </summary>
        /// <returns></returns>
        public void Clone(AddressDataContract address)
        {
            // Id and UniqueId are copied as well, so the copy carries the same identity as the
            // source rather than being a new record.
            address.Id = Id;
            address.UniqueId = UniqueId;
            address.StreetNumber = StreetNumber;
            address.NumberSuffix = NumberSuffix;
            address.UnitSuiteApt = UnitSuiteApt;
            address.StreetName = StreetName;
            address.StreetType = StreetType;
            address.StreetDirection = StreetDirection;
            address.City = City;
            // Province is assigned directly instead of through ProvinceId, so cloning never
            // repeats the lookup in HardcodedCollections.Provinces.
            address.Province = Province;
            address.PostalCode = PostalCode;
            address.ProvinceName = ProvinceName;
            // Country is a DataContractBase, a class, so the copy shares the same Country object
            // as the source instead of getting its own.
            address.Country = Country;
            address.Comment = Comment;
            address.AddressType = AddressType;
        }
    }
}
