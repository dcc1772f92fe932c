using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Search;
using System;
using System.Linq;

namespace Pharmacy.Presentation.Controller
{
    /// <summary>
    /// Reads dispensing options page by page for autocomplete, through a callback or synchronously.
    /// </summary>
    public interface IDispensingOptionSearchAutoCompleteProviderController
    {
        /// <summary>
        /// Search all <see cref="DispensingOption"/> for a given page.
        /// </summary>
        /// <param name="param"></param>
        /// <param name="callback"></param>
        void ReadAllDispensingOption(Params.ReadAllDispensingOptionParam param, Action<Params.ReadAllDispensingOptionResult> callback);

        /// <summary>
        /// Ensure that all type from <see cref="StandardDispensingOption"/> exist
        /// </summary>
        /// <param name="param"></param>
        /// <param name="callback"></param>
        void ReadAllDispensingOptionForEach(Params.ReadAllDispensingOptionParam param, Action<Params.ReadAllDispensingOptionResult> callback);

        /// <summary>
        /// Search all <see cref="DispensingOption"/> for a given page and return the result.
        /// </summary>
        /// <param name="param"></param>
        Params.ReadAllDispensingOptionResult ReadAllDispensingOption(Params.ReadAllDispensingOptionParam param);
    }
}
