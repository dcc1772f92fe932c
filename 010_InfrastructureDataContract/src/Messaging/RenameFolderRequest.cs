/*
 * Request to rename a folder, giving its current name and the new name to use.
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Messaging
{
    [DataContract]
    public class RenameFolderRequest
    {
        [DataMember]
        public string CurrentFolderName { get; set; }

        [DataMember]
        public string NewFolderName { get; set; }
    }
}
