/*
 * Specializes the clinical problems note grid so that rows sort by Date with the newest first, and
 * limits the private option to a few problem types.
 */
namespace Pharmacy.Presentation.ViewModel.NL
{
    using System;
    using Infrastructure.DataContract.Enum;
    using DataContract.Common;
    using Infrastructure.DataContract.CDM;
    using Infrastructure.DataContract.CDM.Enum;
    using Microsoft.Practices.Prism.Commands;
    using Pharmacy.Presentation.Container.Event;
    using Infrastructure.Workflow.Client.Interface;
    using PrismEvent;
    using ViewModelService;

    public class ClinicalProblemsNoteGridViewModelNL : ClinicalProblemsNoteGridViewModel
    {
        public ClinicalProblemsNoteGridViewModelNL()
            :base()
        {
            // The Date sort is appended to SortOrder after the base constructor has run.
            this.SortOrder.Add(new System.ComponentModel.SortDescription("Date", System.ComponentModel.ListSortDirection.Descending));
        }

        public override bool IsPrivateAvailable
        {
            get
            {
                // Private is offered only for Condition, Allergy and GenericNote. Every other type
                // gives false.
                return Type == ClinicalProblemsType.Condition || Type == ClinicalProblemsType.Allergy || Type == ClinicalProblemsType.GenericNote;
            }
        }
    }
}
