/*
 * Puts patient-consultation workflows ahead of all others in a bound ListCollectionView by
 * installing a custom comparer on the view and handing the same view back. The comparer only tells
 * ConsultPatient apart from other types, so it gives no ordering among the remaining items.
 */
using Infrastructure.DataContract.Workflow;
using Pharmacy.Presentation.ViewModel;
using System;
using System.Collections;
using System.Globalization;
using System.Windows.Data;

namespace Pharmacy.Presentation.Module.Workflow.Converter
{
    public class SortedWorkflowCollectionByTypeConverter : IValueConverter
    {
        public class WorkflowTypeComparer : IComparer
        {
            public int Compare(object x, object y)
            {
                if (x == y) { return 0; }

                var workflowDataViewModel1 = x as WorkflowDataViewModel;
                var workflowDataViewModel2 = y as WorkflowDataViewModel;

                // Items that are not WorkflowDataViewModel instances fall through to 0 and count
                // as equal to anything.
                if (workflowDataViewModel1 != null &&
                    workflowDataViewModel2 != null)
                {
                    if ((workflowDataViewModel1.WorkflowType == WorkflowType.ConsultPatient) &&
                        (workflowDataViewModel2.WorkflowType == WorkflowType.ConsultPatient))
                    {
                        return 0;
                    }
                    // E.g. comparing a ConsultPatient item with a PickupInput one gives -1, so the
                    // consultation sorts first; swapped arguments give 1.
                    if (workflowDataViewModel1.WorkflowType == WorkflowType.ConsultPatient)
                    {
                        return -1;
                    }
                    if (workflowDataViewModel2.WorkflowType == WorkflowType.ConsultPatient)
                    {
                        return 1;
                    }
                }
                return 0;
            }
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var arg = value as ListCollectionView;
            if (arg == null)
                return null;

            // Assigning CustomSort resorts the view in place and clears any SortDescriptions it
            // had.
            arg.CustomSort = new WorkflowTypeComparer();
            return arg;
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
