/*
 * Wraps a prescription transaction number in a serializable long and converts implicitly to and
 * from long, so it can stand in for a plain number. Ordering is delegated to
 * PrescriptionComparer.CompareTxNumber, and ToString uses the invariant culture, giving digits
 * without group separators.
 */
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Attributes;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Pharmacy.DataContract.Prescription.Comparer;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    [UssIncluded(Name = "TxNumber")]
    public class TxNumber : System.IComparable
    {
        #region Properties

        /// <summary>
        /// The range of 0 to long.MaxValue is checked only when validation runs; the setter accepts
        /// negative values.
        /// </summary>
        [RangeValidator(0L, RangeBoundaryType.Inclusive, (long)9223372036854775807, RangeBoundaryType.Inclusive, MessageTemplate = "RangeValidator")]
        [DataMember]
        [UssIncluded(Name = "Value")]
        public long Value { get; set; }

        #endregion
        #region Constructor(s)

        public TxNumber()
        {
        }

        public TxNumber(long value)
        {
            this.Value = value;
        }

        #endregion
        #region Operator(s)

        /// <summary>
        /// A null TxNumber converts to 0, so null and a zero value look the same once converted to
        /// long.
        /// </summary>
        public static implicit operator long(TxNumber value)
        {
            return value != null ? value.Value : 0;
        }

        public static implicit operator TxNumber(long value)
        {
            return new TxNumber { Value = value };
        }

        #endregion
        #region Public Methods

        public override string ToString()
        {
            return Value.ToString(CultureInfo.InvariantCulture);
        }

        #endregion
        #region IComparable Members

        /// <summary>
        /// An argument that is not a TxNumber becomes null through as, and that null is passed to
        /// the comparer.
        /// </summary>
        public int CompareTo(object obj)
        {
            return PrescriptionComparer.CompareTxNumber(this, obj as TxNumber);
        }

        #endregion
    }
}
