/*
 * Plain holder for a time zone's index, id, display name and culture, with no validation.
 */
namespace Infrastructure.DataContract.Common
{
    public class ClaimTimeZone
    {
        public int Index { get; set; }

        public string Id { get; set; }

        public StringDataContract DisplayName { get; set; }

        public string Culture { get; set; }
    }
}
