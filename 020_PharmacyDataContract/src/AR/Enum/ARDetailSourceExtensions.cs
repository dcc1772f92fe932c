/*
 * Classifies AR detail sources as deferred or not. Both helpers read one fixed array, so the
 * membership test and the list of numeric values always agree.
 */
namespace Pharmacy.DataContract.AR.Enum
{
    using System.Collections.Generic;
    using System.Linq;

    public static class ARDetailSourceExtensions
    {
        private static readonly ARDetailSource[] DeferredSources =
            {
                ARDetailSource.NewDeferredRxRequest,
                ARDetailSource.TransferDeferredRxRequest,
            };

        public static bool IsDeferredSource(this ARDetailSource source)
        {
            return DeferredSources.Contains(source);
        }

        public static IEnumerable<short> GetDeferredSourcesAsShorts()
        {
            return DeferredSources.Select(s => (short)s);
        }
    }
}
