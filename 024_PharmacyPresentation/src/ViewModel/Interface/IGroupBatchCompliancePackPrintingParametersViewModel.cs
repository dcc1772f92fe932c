/*
 * Compliance pack printing parameters panel within a group batch. Setting the parameters returns a
 * Boolean result. A refresh takes a required-field visibility flag, and the parameters come back
 * as a data contract. The panel also reports mandatory-field completeness and has an embedded
 * flag.
 */
using System;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Container.Interface;

namespace Pharmacy.Presentation.ViewModel.Interface
{
    public interface IGroupBatchCompliancePackPrintingParametersViewModel : 
        IContainerViewModel
    {
        Boolean SetGroupBatchCompliancePackPrintingParametersData(
            PrescriptionCompliancePackParametersDataContract 
                parameters);

        void RefreshGroupBatchCompliancePackPrintingParameters(
            Boolean groupRaisePropertyChangedIsRequiredFieldVisible);

        PrescriptionCompliancePackParametersDataContract
            RefreshGroupGetCompliancePackPrinting();

        Boolean GetIsAllMandatoryInfoFilledOut();

        Boolean IsEmbedded
        {
            get;
            set;
        }
    }
}
