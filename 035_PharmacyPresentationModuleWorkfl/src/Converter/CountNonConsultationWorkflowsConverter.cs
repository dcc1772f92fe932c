/*
 * Counts, for a multi-binding, the items of a read-only observable collection that are
 * WorkflowDataViewModel instances whose WorkflowType is none of ConsultPatient,
 * CnsAndOTCConsultations or PickupInput, and returns the count as an invariant-culture string.
 */
using Infrastructure.DataContract.Workflow;
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace Pharmacy.Presentation.Module.Workflow.Converter
{
    public class CountNonConsultationWorkflowsConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var workflowDataViewModelList = values[0] as ReadOnlyObservableCollection<object>;
            if (workflowDataViewModelList != null)
            {
                // Items of other types are not counted; e.g. a list holding one ConsultPatient,
                // one PickupInput and two other workflow types gives 2.
                var workflowDataViewModel = workflowDataViewModelList.Count(it => it is Pharmacy.Presentation.ViewModel.WorkflowDataViewModel && ((it as Pharmacy.Presentation.ViewModel.WorkflowDataViewModel).WorkflowType != WorkflowType.ConsultPatient && (it as Pharmacy.Presentation.ViewModel.WorkflowDataViewModel).WorkflowType != WorkflowType.CnsAndOTCConsultations && (it as Pharmacy.Presentation.ViewModel.WorkflowDataViewModel).WorkflowType != WorkflowType.PickupInput));
                return workflowDataViewModel.ToString(CultureInfo.InvariantCulture);
            }
            // Any other first value, including null, displays as "0".
            return "0";
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
