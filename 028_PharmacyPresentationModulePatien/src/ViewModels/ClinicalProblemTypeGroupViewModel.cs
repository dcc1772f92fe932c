/*
 * Wraps a clinical problem type enum value with an optional last revision date and exposes a
 * combined display Text.
 */
using System;
using Infrastructure.DataContract.CDM.Enum;
using Microsoft.Practices.Prism.ViewModel;
using Pharmacy.Presentation.ViewModel;
using System.Linq.Expressions;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class ClinicalProblemTypeGroupViewModel : NotificationObject
    {
        private EnumViewModel<ClinicalProblemsType> _enumViewModel;
        private DateTime? _lastRevision;

        public ClinicalProblemTypeGroupViewModel(EnumViewModel<ClinicalProblemsType> enumViewModel)
        {
            EnumViewModel = enumViewModel;
        }

        public EnumViewModel<ClinicalProblemsType> EnumViewModel
        {
            get => _enumViewModel;
            set
            {
                _enumViewModel = value;
                RaisePropertyChanged(() => EnumViewModel);
                // Text depends on both properties, so each setter also raises a change for Text.
                RaisePropertyChanged(()=> Text);
            }
        }

        public DateTime? LastRevision {
            get => _lastRevision;
            set {
                _lastRevision = value;
                RaisePropertyChanged(() => LastRevision);
                RaisePropertyChanged(() => Text);
            }
        }

        public string Text
        {
            // Without a date, Text is just the enum text. With a date, it is the enum text
            // followed by the date in parentheses, using the current culture's short date format.
            get => LastRevision == null ? EnumViewModel.Text : EnumViewModel.Text + " (" + LastRevision.Value.ToShortDateString() + ")";
        }
    }
}
