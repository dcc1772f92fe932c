/*
 * Reads the name, extension and creation time of a file on disk for upload requests.
 */
using System;
using System.IO;
using Unity;

namespace Infrastructure.Image
{
    public class PartialFileInfo : IPartialFileInfo
    {
        public PartialFileInfo()
        {
        }

        /// <summary>
        /// Unity builds through this constructor, so a string override supplies the path.
        /// </summary>
        [InjectionConstructor]
        public PartialFileInfo(string filepath)
        {
            var finfo = new FileInfo(filepath);

            this.Name = finfo.Name;
            this.Extension = finfo.Extension;
            this.CreationTime = finfo.CreationTime.ToUniversalTime();  
        }

        public String Name { get; set; }
        public String Extension { get; set; }
        public DateTime CreationTime { get; set; }
    }
}
