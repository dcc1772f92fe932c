namespace Infrastructure.DataContract.Common
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Globalization;
    using System.Linq;
    using System.Runtime.Serialization;
    using Infrastructure.DataContract.Enum;
    using Infrastructure.DataContract.Resources.CDM;

    /// <summary>
    /// Represents the "CompliancePack fee" related informations.
    /// </summary>
    [DataContract]
    public class CompliancePackFeeDataContract
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CompliancePackFeeDataContract" /> class.
        /// </summary>
        public CompliancePackFeeDataContract()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CompliancePackFeeDataContract" /> class from a database complete value.
        /// </summary>
        /// <param name="completeValue">The database complete value.</param>
        public CompliancePackFeeDataContract(string completeValue)
        {
            // Due to backward compatibility, value may be '{fee}' or '{fee}/{type}'
            string compliancePackValue = null;
            string compliancePackPreparationFeeTypeValue = null;

            if (!string.IsNullOrWhiteSpace(completeValue) && completeValue.Contains("/"))
            {
                compliancePackValue = completeValue.Substring(0, completeValue.IndexOf('/'));
                compliancePackPreparationFeeTypeValue = completeValue.Substring(completeValue.IndexOf('/') + 1, completeValue.Length - completeValue.IndexOf('/') - 1);
            }
            else
            {
                compliancePackValue = completeValue;
                compliancePackPreparationFeeTypeValue = "0";
            }

            if(!string.IsNullOrWhiteSpace(compliancePackValue))
            {
                compliancePackValue = compliancePackValue.Replace(',', '.');
            }

            decimal.TryParse(compliancePackValue, NumberStyles.Any, new NumberFormatInfo { NumberDecimalSeparator = "." }, out var tmpCompliancePackPreparationFee);
            Enum.TryParse<CompliancePackPreparationFeeType>(compliancePackPreparationFeeTypeValue, out var tmpCompliancePackPreparationFeeType);

            this.CompliancePackPreparationFee = tmpCompliancePackPreparationFee;
            this.CompliancePackPreparationFeeType = tmpCompliancePackPreparationFeeType;            
        }

        /// <summary>
        /// Gets or sets the "CompliancePack preparation fee type".
        /// </summary>
        [DataMember]
        public CompliancePackPreparationFeeType CompliancePackPreparationFeeType { get; set; }

        /// <summary>
        /// Gets or sets the "CompliancePack preparation fee".
        /// </summary>
        [DataMember]
        [RegularExpression(@"^\d{1,9}(?:[.,]\d{1,4})?$", ErrorMessageResourceType = typeof(ConfigurationDataContractRes), ErrorMessageResourceName = "PriceValueNotValid")]
        [Display(ResourceType = typeof(ConfigurationDataContractRes), Name = "Value")]
        [Range(0, double.MaxValue, ErrorMessageResourceType = typeof(ConfigurationDataContractRes), ErrorMessageResourceName = "MinPriceOutOfRange")]
        [DisplayFormat(DataFormatString = "{0:0.00##}", ApplyFormatInEditMode = true)]
        public decimal CompliancePackPreparationFee { get; set; }

    }
}
