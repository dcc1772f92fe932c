using System.Runtime.Serialization;
using Infrastructure.DataContract.Interface;

namespace Infrastructure.DataContract.Data
{
    /// <summary>
    /// Holds the Tag/Value pair for metadata
    /// </summary>
    [DataContract]
    public class MetaDataItem : IMetaDataItem
    {
        /// <summary>
        /// Parameterless constructor for the data-contract serializer.
        /// </summary>
        public MetaDataItem()
        {
        }

        public MetaDataItem(string metaDataTag, string metaDataValue)
        {
            MetaDataTag = metaDataTag;
            MetaDataValue = metaDataValue;
        }

        /// <summary>
        /// Gets or sets the tag of the metadata
        /// </summary>
        /// <value>The tag of the metadata</value>
        [DataMember(IsRequired = true)]
        public string MetaDataTag { get; set; }

        /// <summary>
        /// Gets or sets the value of the metadata
        /// </summary>
        /// <value>The value of the metadata</value>
        [DataMember(IsRequired = true)]
        public string MetaDataValue { get; set; }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
        /// </returns>
        public override int GetHashCode()
        {
            // Hashes on the tag alone while Equals also compares the value; equal items still
            // share a hash. A null tag throws here.
            return MetaDataTag.GetHashCode();
        }

        /// <summary>
        /// Determines whether the specified <see cref="object"/> is equal to the current <see cref="object"/>.
        /// </summary>
        /// <param name="obj">The <see cref="object"/> to compare with the current <see cref="object"/>.</param>
        /// <returns>
        /// true if the specified <see cref="object"/> is equal to the current
        /// <see cref="object"/>; otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
            // Items of other types, including subclasses of other types, and null are never equal.
            if (obj is not MetaDataItem tmpObj)
            {
                return false;
            }

            // Both tag and value must match with ordinal comparison; two null tags count as equal.
            return tmpObj.MetaDataTag == MetaDataTag && tmpObj.MetaDataValue == MetaDataValue;
        }
    }

}
