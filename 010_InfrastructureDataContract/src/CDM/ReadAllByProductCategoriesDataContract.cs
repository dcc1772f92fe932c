using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Read all product by product categories
    /// </summary>
    [DataContract]
    public class ReadAllByProductCategoriesDataContract
    {
        /// <summary>
        /// Gets and sets the product categories
        /// </summary>
        [DataMember]
        public ProductCategory[] ProductCategories { get; set; }
    }
}
