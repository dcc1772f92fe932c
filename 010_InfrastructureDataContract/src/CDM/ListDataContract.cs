using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Resources.CDM;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Contains attributes for a List object. The attributes are seperate from the Guid primary key because
    /// List are exposed via the CCC service object as attributes of the ListItem object.
    /// </summary>
    [DataContract]
    public class ListDataContract
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        [Display(ResourceType=typeof(ListDataContractRes), Name="Name")]
        [DataMember(IsRequired = true)]
        public StringDataContract Name { get; set; }

        /// <summary>
        /// Gets or sets the items.
        /// </summary>
        /// <value>
        /// The items.
        /// </value>
        [Display(ResourceType = typeof(ListDataContractRes), Name = "Items")]
        [DataMember(IsRequired = true)]
        public ListItemDataContract[] Items { get; set; }
    }
}
