/*
 * Request naming the folder to create, as a single string.
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Messaging
{
    [DataContract]
    public class CreateFolderRequest
    {
        [DataMember]
        public string FolderName { get; set; }
    }
}
