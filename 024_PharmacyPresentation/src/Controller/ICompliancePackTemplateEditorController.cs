/*
 * Declares how to request a compliance pack print preview, delivered to a callback as a printing
 * queue contract, and how to cancel it.
 */
using Pharmacy.DataContract.Printing;
using System;

namespace Pharmacy.Presentation.Controller
{
    public interface ICompliancePackTemplateEditorController
    {
        void GetPreview(Func<PrintCompliancePackParamDataContract> getPrintingDataContractFunction, Action<PrintingQueueDataContract> callbackAction);
        void CancelPreview();
    }
}
