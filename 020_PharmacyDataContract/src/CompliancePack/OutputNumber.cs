using System.Globalization;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.CompliancePack
{
    /// <summary>
    /// Number of a compliance pack output. Two instances with the same Value are equal, so lists of
    /// output numbers can be made distinct.
    /// </summary>
    [DataContract]
    public class OutputNumber
    {
        #region Properties

        [DataMember]
        public long Value { get; set; }

        #endregion
        #region Public Methods

        public override string ToString()
        {
            return Value.ToString(CultureInfo.InvariantCulture);
        }

        public override bool Equals(object obj)
        {
            var other = obj as OutputNumber;
            return other != null && other.Value == Value;
        }

        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }

        #endregion
    }
}
