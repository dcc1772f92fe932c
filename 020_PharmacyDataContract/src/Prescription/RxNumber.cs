using System.Globalization;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Attributes;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// Serializable wrapper around a prescription number, convertible implicitly to and from long.
    /// </summary>
    [DataContract]
    [UssIncluded(Name = "RxNumber")]
    public class RxNumber
    {
        #region Properties

        /// <summary>
        /// Allows any non-negative long; a negative value is only reported when the validation block runs.
        /// </summary>
        [RangeValidator(0L, RangeBoundaryType.Inclusive, (long)9223372036854775807, RangeBoundaryType.Inclusive, MessageTemplate = "RangeValidator")]
        [DataMember]
        [UssIncluded(Name = "Value")]
        public long Value { get; set; }

        #endregion
        #region Constructor(s)

        public RxNumber()
        {
        }

        public RxNumber(long value)
        {
            this.Value = value;
        }

        #endregion
        #region Operator(s)

        /// <summary>
        /// A null RxNumber converts to 0.
        /// </summary>
        public static implicit operator long(RxNumber value)
        {
            return value != null ? value.Value : 0;
        }

        public static implicit operator RxNumber(long value)
        {
            return new RxNumber { Value = value };
        }

        #endregion
        #region Public Methods

        public override string ToString()
        {
            return Value.ToString(CultureInfo.InvariantCulture);
        }

        #endregion
    }
}
