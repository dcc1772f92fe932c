using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// How the licence number of a type of health professional of a province is entered and
    /// claimed at a pharmacy of a province: input mask, maximum length, claim prefix and mask, and
    /// the range of accepted numbers.
    /// </summary>
    [DataContract]
    public class LicenseMaskDataContract : ICloneable
    {
        [DataMember]
        public EnumCanadaProvince ProvinceLocation { get; set; }

        [DataMember]
        public EnumCanadaProvince ProvinceHealthProfessional { get; set; }

        [DataMember]
        public StandardProfessionalType StandardProfessionalType { get; set; }

        [DataMember]
        public string ProfessionalLicenseMask { get; set; }

        [DataMember]
        public int MaxLength { get; set; }

        [DataMember]
        public string ClaimPrefix { get; set; }

        [DataMember]
        public string ClaimLicenseMask { get; set; }

        [DataMember]
        public int? MinValue { get; set; }

        [DataMember]
        public int? MaxValue { get; set; }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
