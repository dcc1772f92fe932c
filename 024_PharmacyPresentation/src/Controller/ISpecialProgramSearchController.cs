using System;
using System.Collections.Generic;
using Infrastructure.DataContract.CDM;
using Pharmacy.Presentation.Controller.Params;

namespace Pharmacy.Presentation.Controller
{
    /// <summary>
    /// SpecialProgram search controller interface
    /// </summary>
    public interface ISpecialProgramSearchController
    {
        /// <summary>
        /// Search special programs.
        /// </summary>
        /// <param name="param">The special program search parameters.</param>
        /// <param name="callback">The callback action.</param>
        /// <param name="direct">if set to <c>true</c> [direct].</param>
        void SearchSpecialProgram(SpecialProgramSearchParam param, Action<List<SpecialProgramDataContract>> callback, bool direct);

        /// <summary>
        /// Reset cache specialprograms when prescriber change coverage
        /// </summary>
        void ResetCacheSpecialPrograms();
    }
}
