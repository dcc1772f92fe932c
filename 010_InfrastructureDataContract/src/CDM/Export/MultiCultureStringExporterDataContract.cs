using System.Xml.Serialization;
using Infrastructure.DataContract.Common;

namespace Infrastructure.DataContract.CDM.Export
{
    /// <summary>
    /// Description
    /// Data contract MultiCultureString
    /// </summary>
    /// <seealso cref="Infrastructure.DataContract.Common.StringDataContract" />
    public class MultiCultureStringExporterDataContract : StringExporterDataContract
    {
        /// <summary>
        /// Gets or sets to Spanish
        /// </summary>
        public string Spanish
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets to Italian
        /// </summary>
        public string Italian { get; set; }

        /// <summary>
        /// Gets or sets to Vietnamese
        /// </summary>
        ///   <value> The Vietnamese.</value>
        public string Vietnamese { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="MultiCultureStringExporterDataContract" /> class.
        /// </summary>
        public MultiCultureStringExporterDataContract()
        {
            // The extra cultures start empty rather than null, so each one is always written as an
            // element, even when there is no translation.
            Italian = string.Empty;
            Spanish = string.Empty;
            Vietnamese = string.Empty;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MultiCultureStringExporterDataContract" /> class.
        /// </summary>
        /// <param name="stringDataContract">The string data contract.</param>
        public MultiCultureStringExporterDataContract(StringDataContract stringDataContract) : base(stringDataContract)
        {
            // Only the added cultures are defaulted here. French and English come from the base
            // constructor.
            Italian = string.Empty;
            Spanish = string.Empty;
            Vietnamese = string.Empty;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MultiCultureStringExporterDataContract" /> class.
        /// </summary>
        /// <param name="multiCultureStringDataContract">The multi culture string data contract.</param>
        public MultiCultureStringExporterDataContract(MultiCultureStringDataContract multiCultureStringDataContract)
        {
            // The base parameterless constructor runs first. Every culture is then overwritten,
            // with null mapped to empty so all five elements are always emitted. A null argument
            // throws NullReferenceException.
            French = multiCultureStringDataContract.French ?? string.Empty;
            English = multiCultureStringDataContract.English ?? string.Empty;
            Italian = multiCultureStringDataContract.Italian ?? string.Empty;
            Spanish = multiCultureStringDataContract.Spanish ?? string.Empty;
            Vietnamese = multiCultureStringDataContract.Vietnamese ?? string.Empty;
        }
    }
}
