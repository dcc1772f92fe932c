/*
 * Plain holder for a banner's text, value, unique id, numeric id and localized name; it carries no
 * data contract attributes.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Interface;

namespace Infrastructure.DataContract.CDM
{
    public class BannerDataContract
    {
        public string Banner { get; set; }

        public string Value { get; set; }

        public System.Guid UniqueId { get; set; }

        public int BannerId { get; set; }

        public StringDataContract Name { get; set; }
    }
}
