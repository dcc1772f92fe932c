/*
 * Picks a lab-result template from two interpretations, primary and secondary. Both are read from
 * a PatientLabTestItemViewModel or a PatientLabTestResultGridItemViewModel. When the two agree, or
 * the secondary is Unknown, the primary alone decides. Otherwise they are merged by priority: an
 * opposite High/Low pair gets the combined template, then High wins, then Low, then Normal, and
 * Unknown comes last.
 */
using System.Windows;
using System.Windows.Controls;
using Pharmacy.DataContract.LabTest.Enum;
using Pharmacy.Presentation.Module.Patient.ViewModels;

namespace Pharmacy.Presentation.Module.Patient.Templates
{
    public class LabResultInterpretationTemplateSelector : DataTemplateSelector
    {
        public DataTemplate LabResultUnknownDataTemplate
        {
            get;
            set;
        }

        public DataTemplate LabResultNormalDataTemplate
        {
            get;
            set;
        }

        public DataTemplate LabResultHighDataTemplate
        {
            get;
            set;
        }

        public DataTemplate LabResultLowDataTemplate
        {
            get;
            set;
        }

        public DataTemplate LabResultHighLowDataTemplate
        {
            get;
            set;
        }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // A null item gets a new empty DataTemplate.
            if (item == null)
            {
                return new DataTemplate();
            }

            LabResultInterpretation primaryValueInterpretation = LabResultInterpretation.Unknown;
            LabResultInterpretation secondaryValueInterpretation = LabResultInterpretation.Unknown;
            var model = item as PatientLabTestItemViewModel;
            if (model != null)
            {
                primaryValueInterpretation = model.PrimaryValueInterpretation;
                secondaryValueInterpretation = model.SecondaryValueInterpretation;
            }
            else
            {
                // An item of neither view-model type returns the Normal template, not the Unknown
                // one.
                var viewModel = item as PatientLabTestResultGridItemViewModel;
                if (viewModel == null)
                {
                    return LabResultNormalDataTemplate;
                }
                primaryValueInterpretation = viewModel.PrimaryValueInterpretation;
                secondaryValueInterpretation = viewModel.SecondaryValueInterpretation;
            }

            // Example: primary High with secondary Unknown gives High, and both Unknown gives
            // Unknown. Past this point the two differ and the secondary is not Unknown.
            if (primaryValueInterpretation == secondaryValueInterpretation || secondaryValueInterpretation == LabResultInterpretation.Unknown)
            {
                switch (primaryValueInterpretation)
                {
                    case LabResultInterpretation.Normal:
                        return LabResultNormalDataTemplate;
                    case LabResultInterpretation.High:
                        return LabResultHighDataTemplate;
                    case LabResultInterpretation.Low:
                        return LabResultLowDataTemplate;
                    case LabResultInterpretation.Unknown:
                    default:
                        return LabResultUnknownDataTemplate;
                }
            }
            else
            {
                // && binds tighter than ||, so this reads as (High and Low) or (Low and High), in
                // either order.
                if (primaryValueInterpretation == LabResultInterpretation.High && secondaryValueInterpretation == LabResultInterpretation.Low ||
                    primaryValueInterpretation == LabResultInterpretation.Low && secondaryValueInterpretation == LabResultInterpretation.High)
                {
                    return LabResultHighLowDataTemplate;
                }
                // Reached when the pair is not opposite but one side is High, for example primary
                // Normal with secondary High, or primary High with secondary Normal.
                if (primaryValueInterpretation == LabResultInterpretation.High || secondaryValueInterpretation == LabResultInterpretation.High)
                {
                    return LabResultHighDataTemplate;
                }
                // For example, primary Unknown with secondary Low, or primary Normal with
                // secondary Low, gives the Low template.
                if (primaryValueInterpretation == LabResultInterpretation.Low || secondaryValueInterpretation == LabResultInterpretation.Low)
                {
                    return LabResultLowDataTemplate;
                }
                // For example, primary Unknown with secondary Normal gives the Normal template.
                if (primaryValueInterpretation == LabResultInterpretation.Normal || secondaryValueInterpretation == LabResultInterpretation.Normal)
                {
                    return LabResultNormalDataTemplate;
                }
                // Reached only when neither interpretation is Normal, High or Low.
                return LabResultUnknownDataTemplate;
            }
        }
    }
}
