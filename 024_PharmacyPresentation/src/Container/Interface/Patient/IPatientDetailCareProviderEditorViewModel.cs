/*
 * Contract for the care-provider editor. A caller loads it with
 * SetPatientDetailCareProviderEditorData and learns the outcome through SaveCareProviderEvent or
 * CancelCareProviderEvent, both of which carry CareProviderResultEventArgs.
 */
using Infrastructure.WPF.ViewModelService;
using Infrastructure.WPF.ViewModelService.DirtyFlag;
using Infrastructure.WPF.ViewModelService.Event;
using Infrastructure.WPF.ViewModelService.Validation;
using Pharmacy.DataContract.Patient;
using System;
using System.Collections.Generic;

namespace Pharmacy.Presentation.Container.Interface.Patient
{
    public interface IPatientDetailCareProviderEditorViewModel: IContainerViewModel
    {
        event EventHandler<CareProviderResultEventArgs> SaveCareProviderEvent;
        event EventHandler<CareProviderResultEventArgs> CancelCareProviderEvent;
        void                                            PatientDetailCareProviderEditorRefresh          ();
        /// <summary>
        /// Both flags are nullable, so null is a third possible value besides true and false; the
        /// full list of current providers is passed along with the provider being edited.
        /// </summary>
        void                                            SetPatientDetailCareProviderEditorData          (bool? isNewOne, 
                                                                                                         bool? physicianExists,
                                                                                                         List<PatientCareProviderDataContract> currentCareProviders, 
                                                                                                         PatientCareProviderDataContract editedProvider);


        /// <summary>
        /// Back-reference to the care-provider grid container, settable so it can be attached after
        /// the editor is created.
        /// </summary>
        IPatientDetailCareProviderViewModel             ParentViewModel { get; set; }
    }
}
