/*
 * Request naming the one folder to delete by its name string.
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Messaging
{
    [DataContract]
    public class DeleteFolderRequest
    {
        [DataMember]
        public string FolderName { get; set; }
    }
}
