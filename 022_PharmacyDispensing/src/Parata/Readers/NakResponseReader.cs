/*
 * Rejection reader whose parsing all comes from the base class. It only names the message type
 * NAK, which appears in the format error text.
 */
namespace Pharmacy.Dispensing.Parata.Readers
{
    using System.Diagnostics.CodeAnalysis;
    using System.Diagnostics;

    [ExcludeFromCodeCoverage]
    [DebuggerStepThrough]
    public class NakResponseReader : AckNakResponseReader
    {
        #region Protected/Internal Methods

        protected override string MessageType
        {
            get { return "NAK"; }
        }

        #endregion
    }
}
