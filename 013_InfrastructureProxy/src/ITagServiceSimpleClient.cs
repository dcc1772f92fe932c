/*
 * Declares synchronous tag operations: reading all tags, reading the tags available for or
 * associated with a given Guid, searching with an aggregate result, and updating an association.
 */
using System;
using Infrastructure.DataContract.Search;
using Infrastructure.DataContract.Tag;

namespace Infrastructure.Proxy
{
    public interface ITagServiceSimpleClient
    {
        TagDataContract[] ReadAllAvailableTagsForSourceId(Guid uniqueId);
        TagDataContract[] ReadAllTagByAssociation(Guid uniqueId);
        TagDataContract[] ReadAllTags();
        AggregateSearchResultDataContract<TagDataContract> SearchTag(TagSearchParametersDataContract request);
        void UpdateAssociation(UpdateAssociationDataContract request);
    }
}
