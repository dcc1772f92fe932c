/*
 * Describes one manifest file entry by name, version and Base64 hash, with value equality over all
 * three fields. Equals, its typed overload and == all compare the three strings ordinally, and ==
 * also treats two nulls as equal.
 */
namespace Pharmacy.Presentation.Launcher.Model
{
    public class ManifestDataItem
    {
        #region Variables

        public string FileName;
        public string FileVersion;
        public string FileBase64Hash;

        #endregion

        #region Constructors

        /// <summary>
        /// Empty strings rather than nulls keep GetHashCode from throwing on a freshly created
        /// item.
        /// </summary>
        public ManifestDataItem()
        {
            this.FileName = string.Empty;
            this.FileVersion = string.Empty;
            this.FileBase64Hash = string.Empty;
        }

        #endregion

        #region Object overrides

        public override bool Equals(object obj)
        {
            ManifestDataItem manifestObj = obj as ManifestDataItem;
            if ((object)manifestObj == null)
            {
                return false;
            }
            return (FileName == manifestObj.FileName) && (FileVersion == manifestObj.FileVersion) && (FileBase64Hash == manifestObj.FileBase64Hash);
        }

        public bool Equals(ManifestDataItem p)
        {
            if ((object)p == null)
            {
                return false;
            }
            return (FileName == p.FileName) && (FileVersion == p.FileVersion) && (FileBase64Hash == p.FileBase64Hash);
        }

        public override int GetHashCode()
        {
            // A field set to null after construction makes this throw NullReferenceException,
            // while Equals and == accept nulls.
            return FileName.GetHashCode() ^ FileVersion.GetHashCode() ^ FileBase64Hash.GetHashCode();
        }

        #endregion

        #region Operators

        public static bool operator ==(ManifestDataItem source, ManifestDataItem target)
        {
            if (ReferenceEquals(source, target))
            {
                return true;
            }

            if (source is null || target is null)
            {
                return false;
            }

            return (source.FileName == target.FileName) && (source.FileVersion == target.FileVersion) && (source.FileBase64Hash == target.FileBase64Hash);
        }

        public static bool operator !=(ManifestDataItem source, ManifestDataItem target)
        {
            // Defined through == so that both operators agree on null handling.
            return !(source == target);
        }

        #endregion
    }
}
