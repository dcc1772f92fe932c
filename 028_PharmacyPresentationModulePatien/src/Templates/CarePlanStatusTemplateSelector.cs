/*
 * Chooses one of five care-plan status templates for a bound item. The status is read from a
 * PatientCarePlanNoteGroupItemViewModel or a CarePlanStatusDataModel. SelectTemplate maps each
 * CarePlanStatus to the matching template property, and whoever creates the selector assigns those
 * properties.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Pharmacy.DataContract.Patient.Enum;
using Pharmacy.Presentation.Module.Patient.ViewModels;

namespace Pharmacy.Presentation.Module.Patient.Templates
{
    public class CarePlanStatusTemplateSelector : DataTemplateSelector
    {
        public DataTemplate CarePlanToDoDataTemplate
        {
            get;
            set;
        }

        public DataTemplate CarePlanInProgressDataTemplate
        {
            get;
            set;
        }

        public DataTemplate CarePlanOnHoldDataTemplate
        {
            get;
            set;
        }

        public DataTemplate CarePlanDiscardedDataTemplate
        {
            get;
            set;
        }

        public DataTemplate CarePlanCompletedDataTemplate
        {
            get;
            set;
        }

        public override DataTemplate SelectTemplate(Object item, DependencyObject container)
        {
            // A null item gets a new empty DataTemplate rather than any of the configured ones.
            if (item == null)
            {
                return new DataTemplate();
            }

            CarePlanStatus status = CarePlanStatus.ToDo;
            var patientCarePlanNoteGroupItemViewModel = item as PatientCarePlanNoteGroupItemViewModel;
            if (patientCarePlanNoteGroupItemViewModel != null)
            {
                status = patientCarePlanNoteGroupItemViewModel.Status;
            }
            else
            {
                // This type is tried only when the item is not the group view model, so the group
                // view model wins if both casts could apply.
                var model = item as CarePlanStatusDataModel;
                if (model != null)
                {
                    status = model.Status;
                }
            }
            switch (status)
            {
                case CarePlanStatus.ToDo:
                    return CarePlanToDoDataTemplate;
                case CarePlanStatus.InProgress:
                    return CarePlanInProgressDataTemplate;
                case CarePlanStatus.OnHold:
                    return CarePlanOnHoldDataTemplate;
                case CarePlanStatus.Discarded:
                    return CarePlanDiscardedDataTemplate;
                case CarePlanStatus.Completed:
                    return CarePlanCompletedDataTemplate;
                default:
                    return CarePlanToDoDataTemplate;
            }
        }
    }
}
