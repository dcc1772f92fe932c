using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Tag
{
    // The tag contracts of the tag service operations; the clients only pass them on.

    /// <summary>
    /// A tag that can be associated with a record.
    /// </summary>
    [DataContract]
    public class TagDataContract : DataContractBase
    {
    }

    /// <summary>
    /// Criteria of a tag search.
    /// </summary>
    [DataContract]
    public class TagSearchParametersDataContract
    {
    }

    /// <summary>
    /// The change of the tags associated with a record.
    /// </summary>
    [DataContract]
    public class UpdateAssociationDataContract
    {
    }
}
