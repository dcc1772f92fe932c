using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using System;
using System.Collections.Generic;
using Infrastructure.DataContract;

namespace Pharmacy.Presentation.Controller
{
    /// <summary>
    ///  General Use cases for <see cref="DispensingOptionDataContract"/>
    /// </summary>
    public interface IDispenseOptionController
    {
        /// <summary>
        /// Search DispensingOption by uniqueId
        /// </summary>
        /// <param name="dispensingOption"></param>
        DispensingOptionDataContract ReadDispensingOption(DataContractBase dispensingOption);

        /// <summary>
        /// Search all DispensingOptions in the configuration tables
        /// </summary>
        /// <param name="callback"></param>
        void ReadAllDispensingOptions(Action<IEnumerable<DispensingOptionDataContract>> callback);

        /// <summary>
        /// Suggest in the order of the filter in the cdm configuration all dispensing options that match the given standard dispensing option
        /// </summary>
        /// <param name="option"></param>
        /// <param name="callback"></param>
        void ReadAllPossibleDispensingOptions(StandardDispensingOption option, Action<Params.ReadAllDispensingOptionResult> callback);
    }
}
