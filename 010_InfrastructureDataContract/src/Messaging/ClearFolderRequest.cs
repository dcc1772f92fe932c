/*
 * Request carrying only the name of the folder to clear.
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Messaging
{
    [DataContract]
    public class ClearFolderRequest
    {
        [DataMember]
        public string FolderName { get; set; }
    }
}
