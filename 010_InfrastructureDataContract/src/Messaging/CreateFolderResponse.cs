/*
 * Reply to folder creation, with nothing beyond the inherited Exception field.
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Messaging
{
    [DataContract]
    public class CreateFolderResponse : MessagingResponseBase { }
}
