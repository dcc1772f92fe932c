/*
 * Describes one dynamic zone of a printing template. It holds the zone's name and type, its size
 * limits and position, the section names for title, header, content and empty content, the content
 * iterator, and the original XAML element.
 */
using Infrastructure.DataContract;
using Pharmacy.DataContract.Printing.Data;
using Pharmacy.DataContract.Printing.Enum;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Linq;

namespace Pharmacy.DataContract.Printing
{

    [DataContract]
    public class PrintingDynamicZoneDataContract: DataContractBase
    {
        /// <summary>
        /// Type and ParentType start as empty strings rather than null for zones created with new;
        /// deserialized zones skip this constructor.
        /// </summary>
        public PrintingDynamicZoneDataContract()
        {
            Type = string.Empty;
            ParentType = string.Empty;
        }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Type { get; set; }

        [DataMember]
        public string ParentType { get; set; }

        /// <summary>
        /// Size, limit and position values are plain ints, with no range checks in this contract.
        /// </summary>
        [DataMember]
        public int Width { get; set; }

        [DataMember]
        public int Height { get; set; }

        [DataMember]
        public int MaxWidth { get; set; }

        [DataMember]
        public int MaxHeight { get; set; }

        [DataMember]
        public int PositionX { get; set; }

        [DataMember]
        public int PositionY { get; set; }

        [DataMember]
        public bool PaginateContent { get; set; }

        [DataMember]
        public string TitleSectionName { get; set; }

        [DataMember]
        public string HeaderSectionName { get; set; }

        [DataMember]
        public string HeaderTitleSectionName { get; set; }

        [DataMember]
        public string ContentSectionName { get; set; }

        [DataMember]
        public PrintingSectionIterator ContentSectionIterator { get; set; }

        [DataMember]
        public string EmptyContentSectionName { get; set; }

        [DataMember]
        public XElement OriginalXaml { get; set; }

        [DataMember]
        public int HeaderHeight { get; set; }

        [DataMember]
        public int FooterHeight { get; set; }

        /// <summary>
        /// Carries no DataMember attribute, so under this DataContract it is never serialized and
        /// is set only on local instances.
        /// </summary>
        public System.Collections.Generic.IEnumerable<ISubstitutionObject> SubstitutionObjects { get; set; }

        [DataMember]
        public int FirstPageMaxHeight { get; set; }

        [DataMember]
        public int ContentHeight { get; set; }

        [DataMember]
        public int MinContentHeight { get; set; }

        [DataMember]
        public string Visibility { get; set; }
    }
}
