/*
 * Wraps static Directory existence checks and creation behind an interface so callers can swap
 * implementations.
 */
using System.IO;

namespace Infrastructure.Common
{

    public interface IDirectoryWrapper
    {
        bool Exists(string path);

        DirectoryInfo CreateDirectory(string path);
    }



    public class DirectoryWrapper : IDirectoryWrapper
    {
        public bool Exists(string path)
        {
            return Directory.Exists(path);
        }

        public DirectoryInfo CreateDirectory(string path)
        {
            // Creates missing parents too; an existing directory returns without error.
            return Directory.CreateDirectory(path);
        }
    }
}
