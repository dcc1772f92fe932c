/*
 * Commerce error types. CommerceException carries a numeric code, a message and a keyword array.
 * NotFound and NegativeBalance derive from it with code 101 and no inner exception, and differ
 * only in their keywords. The two invoice exceptions derive directly from ApplicationException and
 * hold just the message, so a handler catching CommerceException does not catch them.
 */
using System;

namespace Infrastructure.DataContract.Commerce.Exceptions
{
    public class NotFoundException : CommerceException
    {
        public NotFoundException(string errorMessage)
            : base(null, 101, errorMessage, new string[0])
        {
        }
    }

    public class NegativeBalancePaymentBatchException : CommerceException
    {
        public NegativeBalancePaymentBatchException(string errorMessage)
            : base(null, 101, errorMessage, (new string[] { "PaymentBatches", "NegativeBalance" }))
        {
            this.ErrorMessage = errorMessage;
        }
    }

    /// <summary>
    /// Invoice Type must be the exact type to be Reverted.
    /// </summary>
    public class InvoiceDerivedTypeException : ApplicationException
    {
        public string ErrorMessage;

        public InvoiceDerivedTypeException(string errorMessage) : base(errorMessage)
        {
            this.ErrorMessage = errorMessage;
        }
    }

    /// <summary>
    /// Cannot revert an Invoice with reversal.
    /// </summary>
    public class InvoiceAlreadyRevertedException : ApplicationException
    {
        public string ErrorMessage;

        public InvoiceAlreadyRevertedException(string errorMessage) : base(errorMessage)
        {
            this.ErrorMessage = errorMessage;
        }
    }

    public class CommerceException : ApplicationException
    {
        public int ErrorCode;

        public string ErrorMessage;

        public string[] ListKeyWordsError;

        /// <summary>
        /// The exception argument may be null. It becomes InnerException, and errorMessage also
        /// becomes the base Message.
        /// </summary>
        public CommerceException(Exception exception, int errorCode, string errorMessage, string[] listKeyWordsError)
            : base(errorMessage, exception)
        {
            this.ErrorCode = errorCode;
            this.ErrorMessage = errorMessage;
            this.ListKeyWordsError = listKeyWordsError;
        }
    }
}
