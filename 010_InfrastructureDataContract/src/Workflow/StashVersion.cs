using System.Globalization;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Workflow
{
    /// <summary>
    /// Version of the data stashed for a workflow; it starts at "0" and steps by one on each
    /// change, so the client and the server can tell which copy is newer.
    /// </summary>
    [DataContract]
    public class StashVersion
    {
        private long _number;

        public StashVersion()
        {
        }

        /// <summary>
        /// Copies the number of another version; a null source gives "0".
        /// </summary>
        public StashVersion(StashVersion stashVersion)
        {
            if (stashVersion != null)
            {
                _number = stashVersion._number;
            }
        }

        /// <summary>
        /// The version that the client gives to data it has changed itself: "0", which the
        /// server replaces by its next version when it stores the data.
        /// </summary>
        public static StashVersion ClientVersion
        {
            get { return new StashVersion(); }
        }

        [DataMember]
        public string Number
        {
            get { return _number.ToString(CultureInfo.InvariantCulture); }
            set { _number = string.IsNullOrEmpty(value) ? 0 : long.Parse(value, CultureInfo.InvariantCulture); }
        }

        #region Operators

        /// <summary>
        /// Returns a new version one above; a null version gives "1".
        /// </summary>
        public static StashVersion operator ++(StashVersion stashVersion)
        {
            var next = new StashVersion(stashVersion);
            next._number++;
            return next;
        }

        public static bool operator <(StashVersion left, StashVersion right)
        {
            return Compare(left, right) < 0;
        }

        public static bool operator >(StashVersion left, StashVersion right)
        {
            return Compare(left, right) > 0;
        }

        public static bool operator <=(StashVersion left, StashVersion right)
        {
            return Compare(left, right) <= 0;
        }

        public static bool operator >=(StashVersion left, StashVersion right)
        {
            return Compare(left, right) >= 0;
        }

        public static explicit operator string(StashVersion stashVersion)
        {
            return stashVersion == null ? null : stashVersion.Number;
        }

        /// <summary>
        /// A null version counts as below every version.
        /// </summary>
        private static int Compare(StashVersion left, StashVersion right)
        {
            if (ReferenceEquals(left, right))
            {
                return 0;
            }

            if (left == null)
            {
                return -1;
            }

            if (right == null)
            {
                return 1;
            }

            return left._number.CompareTo(right._number);
        }

        #endregion

        public override string ToString()
        {
            return Number;
        }
    }
}
