/*
 * Declares a single blocking read that returns the prescription log for a request contract.
 */
using Pharmacy.DataContract.Log;

namespace Pharmacy.Presentation.Controller
{
    public interface IPrescriptionLogController
    {
        /// <summary>  
        /// Gets the prescription log. 
        /// </summary>
        /// <param name="request">The log request.</param>  
        PrescriptionLogDataContract GetPrescriptionLog(PrescriptionLogRequestDataContract request);
    }
}
