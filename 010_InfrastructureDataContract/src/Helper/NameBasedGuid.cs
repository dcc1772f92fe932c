using System;
using System.Security.Cryptography;
using System.Text;

namespace Infrastructure.DataContract.Helper
{
    /// <summary>
    /// Makes name-based GUIDs (RFC 4122 version 5): the same namespace and name always give the
    /// same GUID, and different names give different GUIDs.
    /// </summary>
    public static class NameBasedGuid
    {
        public static Guid Create(Guid namespaceId, string name)
        {
            byte[] namespaceBytes = namespaceId.ToByteArray();
            byte[] nameBytes = Encoding.UTF8.GetBytes(name ?? string.Empty);
            byte[] data = new byte[namespaceBytes.Length + nameBytes.Length];
            Buffer.BlockCopy(namespaceBytes, 0, data, 0, namespaceBytes.Length);
            Buffer.BlockCopy(nameBytes, 0, data, namespaceBytes.Length, nameBytes.Length);

            byte[] hash;
            using (SHA1 sha1 = SHA1.Create())
            {
                hash = sha1.ComputeHash(data);
            }

            byte[] guid = new byte[16];
            Array.Copy(hash, guid, 16);
            guid[7] = (byte)((guid[7] & 0x0F) | 0x50);
            guid[8] = (byte)((guid[8] & 0x3F) | 0x80);
            return new Guid(guid);
        }
    }
}
