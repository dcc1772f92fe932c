using System;
using System.Linq;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;

namespace Infrastructure.DataContract.Communication.Common
{
    /// <summary>
    /// Names of the built-in message folders, taken from the Description attributes on
    /// CommunicationFolder.
    /// </summary>
    public static class SystemFolder
    {
        static public string InboxFolderName = EnumHelper<CommunicationFolder>.GetEnumDescription(CommunicationFolder.InboxFolderName);
        static public string TrashFolderName = EnumHelper<CommunicationFolder>.GetEnumDescription(CommunicationFolder.TrashFolderName);
        static public string SentFolderName = EnumHelper<CommunicationFolder>.GetEnumDescription(CommunicationFolder.SentFolderName);
        static public string DraftsFolderName = EnumHelper<CommunicationFolder>.GetEnumDescription(CommunicationFolder.DraftsFolderName);
        static public string OutboxFolderName = EnumHelper<CommunicationFolder>.GetEnumDescription(CommunicationFolder.OutboxFolderName);

        /// <summary>
        /// All three arrays hold the same names, so a system folder is always non-renamable and
        /// always reserved.
        /// </summary>
        static public string[] SystemFolders = EnumHelper<CommunicationFolder>.GetValues().Select(EnumHelper<CommunicationFolder>.GetEnumDescription).ToArray();
        static public string[] NonRenamableFolders = EnumHelper<CommunicationFolder>.GetValues().Select(EnumHelper<CommunicationFolder>.GetEnumDescription).ToArray();
        static public string[] AllPossibleClientFolders = EnumHelper<CommunicationFolder>.GetValues().Select(EnumHelper<CommunicationFolder>.GetEnumDescription).ToArray();

        /// <summary>
        /// Taking a folder name and determining if it's a System folder or not.
        /// </summary>
        /// <param name="name">a string representing the folder name</param>
        /// <returns>True if the folder name is a System folder</returns>
        public static bool IsSystemFolder(string name)
        {
            // The match ignores case, so "inbox" and "INBOX" both count as the same system folder.
            return SystemFolders.Any(s => s.Equals(name, StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// Taking a folder name and normalize it
        /// </summary>
        /// <param name="name">a string representing the folder name</param>
        /// <returns>normalized folder name</returns>
        public static string Normalize(string name)
        {
            // Gives back the stored spelling of a system folder, or the input unchanged when it
            // matches none of them, null included.
            return AllPossibleClientFolders.FirstOrDefault(s => s.Equals(name, StringComparison.InvariantCultureIgnoreCase)) ?? name;
        }

        /// <summary>
        /// Compare folder name and determines if the <paramref name="folderName"/> is the same
        /// </summary>
        /// <param name="folderName">a string representing the folder name</param>
        /// <param name="systemFolderName">a string representing the system folder name</param>
        /// <returns></returns>
        public static bool Is(string folderName, string systemFolderName)
        {
            return string.Equals(folderName, systemFolderName, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Validating if the system folder can be renamed
        /// </summary>
        /// <param name="name">a string representing the system folder name</param>
        /// <returns></returns>
        public static bool CanRename(string name)
        {
            // A name that matches no system folder, null included, can be renamed.
            return !NonRenamableFolders.Any(s => s.Equals(name, StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// Validating if <paramref name="name"/> correspond to a reserved folder name by the system
        /// </summary>
        /// <param name="name">a string representing the custom folder name</param>
        /// <returns></returns>
        public static bool IsReservedFolderName(string name)
        {
            return AllPossibleClientFolders.Any(s => s.Equals(name, StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// Validating if the custom folder name is a valid name or not (return false if name is empty of reserved)
        /// </summary>
        /// <param name="name">a string representing the custom folder name</param>
        /// <returns></returns>
        public static bool IsValidCustomFolderName(string name)
        {
            // Null and empty names are rejected, as are names that match a system folder in any
            // case.
            return !IsReservedFolderName(name) && !string.IsNullOrEmpty(name);
        }
    }
}
