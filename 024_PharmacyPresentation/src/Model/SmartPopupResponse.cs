/*
 * Popup results: a base type that only records cancellation, a generic type that adds a value, and
 * helpers that build cancelled results.
 */
namespace Pharmacy.Presentation.Model
{
    public class SmartPopupResponse
    {
        public bool IsCancelled { get; set; }
    }

    public class SmartPopupResponse<TResponse> : SmartPopupResponse
    {
        public TResponse Value { get; set; }

        public SmartPopupResponse(TResponse value)
        {
            Value = value;
        }

        /// <summary>
        /// Lets a popup return a plain value wherever a SmartPopupResponse&lt;TResponse&gt; is
        /// expected; the resulting response is not cancelled.
        /// </summary>
        public static implicit operator SmartPopupResponse<TResponse>(TResponse value)
        {
            return new SmartPopupResponse<TResponse>(value);
        }
    }

    public static class SmartPopupResponseExtensions
    {
        public static SmartPopupResponse CancelledResponse()
        {
            return new SmartPopupResponse { IsCancelled = true };
        }

        /// <summary>
        /// Value is default(TResponse), such as null for reference types or 0 for numbers.
        /// </summary>
        public static SmartPopupResponse<TResponse> CancelledResponse<TResponse>()
        {
            return new SmartPopupResponse<TResponse>(default(TResponse))
            {
                IsCancelled = true
            };
        }
    }
}
