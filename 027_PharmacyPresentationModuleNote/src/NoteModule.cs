/*
 * Registers the note feature with the Unity container and Prism regions: workflow proxies,
 * controllers, the note service client and the note view models, then the note views with their
 * regions and the view factory. The container-only Configure just delegates to RegisterViewModels,
 * while the region-manager overload places views and attaches workflow predicates to them. The two
 * private predicates split note workflows between the professional service note view and the
 * patient and selection note views, using the workflow type and its
 * IsProfessionalServiceNoteWorkflow flag.
 */
using Infrastructure.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Proxy;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Unity;
using Unity.Lifetime;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Container.Interface.Note;
using Pharmacy.Presentation.Module.Note.Controllers;
using Pharmacy.Presentation.Module.Note.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Note.ContainerViewModels;
using Pharmacy.Presentation.Module.Note.Interface;
using Pharmacy.Presentation.Module.Note.Proxy;
using Pharmacy.Presentation.Module.Note.ViewModels;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.Module.Note.Views;
using Pharmacy.Presentation.ViewModel;
using Infrastructure.Workflow.Client.Interface;

namespace Pharmacy.Presentation.Module.Note
{
    public class NoteModule : BaseModule
    {
        public NoteModule(IUnityContainer container, IRegionManager regionManager) :
            base(container, regionManager, "Note")
        {
        }


        public override void Configure(IUnityContainer container)
        {
            RegisterViewModels(container);
        }

        public static void RegisterViewModels(IUnityContainer container)
        {
            // Proxies
            container.RegisterType<ICreateNoteWorkflowProxy, CreateNoteWorkflowProxy>(new ContainerControlledLifetimeManager());
            // The same singleton is also registered as a named IWorkflowProxyBase, keyed by the
            // interface name, so a lookup by that name returns this one instance; the Resolve
            // depends on the RegisterType above having run first.
            container.RegisterInstance<IWorkflowProxyBase>(typeof(ICreateNoteWorkflowProxy).Name, container.Resolve<ICreateNoteWorkflowProxy>());

            container.RegisterType<IDeleteNoteWorkflowProxy, DeleteNoteWorkflowProxy>(new ContainerControlledLifetimeManager());
            container.RegisterInstance<IWorkflowProxyBase>(typeof(IDeleteNoteWorkflowProxy).Name, container.Resolve<IDeleteNoteWorkflowProxy>());

            // Controllers
            container.RegisterType<ISubjectSearchAutoCompleteBoxController, SubjectSearchAutoCompleteBoxController>();

            // Unlike the proxies and the service client, both controllers get no lifetime manager,
            // so Unity's default hands out a new instance on each resolve.
            container.RegisterType<INoteBrowserController, NoteBrowserController>();

            // Singleton like the proxies, so every resolve of INoteServiceSimpleClient shares one
            // client.
            container.RegisterType<INoteServiceSimpleClient, NoteServiceSimpleClient>(new ContainerControlledLifetimeManager());

            container.RegisterWithVirtualMethodInterceptor<IPrescriptionNoteViewModel, PrescriptionNoteViewModel>();
            container.RegisterWithVirtualMethodInterceptor<IProfessionalServiceNoteViewModel, ProfessionalServiceNoteViewModel>();

            // The concrete prescription view model is registered under its own type as well as
            // behind IPrescriptionNoteViewModel above; the interface-less view models below are
            // registered the same way.
            container.RegisterWithVirtualMethodInterceptor<PrescriptionNoteViewModel>(null);

            container.RegisterWithVirtualMethodInterceptor<PatientNoteViewModel>(null);
				
            container.RegisterWithVirtualMethodInterceptor<SelectionNoteViewModel>(null);

            container.RegisterWithVirtualMethodInterceptor<INoteEditorViewModel, NoteEditorViewModel>();
        }

   

        public override void Configure(IRegionManager regionManager, IUnityContainer container)
        {
            regionManager.RegisterViewWithRegion("NoteEditorDetailRegion", typeof(NoteEditorView));
            #region Grid View Model
            container.RegisterWithVirtualMethodInterceptor<INoteGridViewModel, NoteGridViewModel>();
            container.RegisterWithVirtualMethodInterceptor<INoteGridViewItemModel, NoteGridViewItemModel>();
            #endregion

            // Prescription notes view for British Columbia with the name "RxNotes", placed through
            // the view factory; unlike the views below it gets no workflow predicate.
            var prescriptionViewProperties = ViewProperties.CreateInstance<PrescriptionNoteView>(ViewportViews.PrescriptionNoteBrowser, EnumCanadaProvince.BritishColumbia, "RxNotes");
            regionManager.RegisterViewWithViewFactory(container, new[] { prescriptionViewProperties });



            var professionalServiceViewProperties = ViewProperties.CreateInstance<ProfessionalServiceNoteView>(ViewportViews.ProfessionalServiceNoteBrowser, EnumCanadaProvince.BritishColumbia, "ProfessionalServiceNotesRegion");
            // With this predicate, CreateProfessionalNote workflows reach the view only when
            // flagged, while PharmacistNotes and CreateNote always match.
            professionalServiceViewProperties.IsProcessThisWorkflow = IsProfessionalServiceNoteWorkflow;
            regionManager.RegisterViewWithViewFactory(container, new[] { professionalServiceViewProperties });

            ConfigureView(regionManager, container);
        }

        /// <summary>
        /// Registers the patient and selection note views directly on the IViewFactory taken from
        /// the container; both share IsNoteWorkflow and a footer, so they match the same workflows.
        /// </summary>
        internal void ConfigureView(IRegionManager regionManager, IUnityContainer container)
        {
            var viewFactory = container.Resolve<IViewFactory>();

            var patientNoteViewProperties = ViewProperties.CreateInstance<PatientNoteView>(ViewportViews.NoteBrowser, EnumCanadaProvince.BritishColumbia, "ShellNotesRegion");
            patientNoteViewProperties.IsProcessThisWorkflow = IsNoteWorkflow;
            patientNoteViewProperties.HasFooter = true;
            viewFactory.RegisterView(true, patientNoteViewProperties);

            var selectionNoteViewProperties = ViewProperties.CreateInstance<SelectionPrescriptionNoteView>(ViewportViews.SelectionNoteBrowser, EnumCanadaProvince.BritishColumbia, "ShellSelectionNotesRegion");
            selectionNoteViewProperties.IsProcessThisWorkflow = IsNoteWorkflow;
            selectionNoteViewProperties.HasFooter = true;
            viewFactory.RegisterView(true, selectionNoteViewProperties);
        }

        /// <summary>
        /// Complements the professional service predicate only for CreateProfessionalNote: with the
        /// flag set it gives false here and true there. PharmacistNotes and CreateNote without the
        /// flag match both predicates, and null or any other type gives false.
        /// </summary>
        private bool IsNoteWorkflow(IWorkflowDataContext activeWorkflow)
        {
            if (activeWorkflow == null)
            {
                return false;
            }

            switch (activeWorkflow.WorkflowType)
            {
                case WorkflowType.PharmacistNotes:
                case WorkflowType.CreateNote:
                case WorkflowType.CreateProfessionalNote:
                    return !activeWorkflow.IsProfessionalServiceNoteWorkflow;
            }

            return false;
        }

        /// <summary>
        /// A null workflow or any type outside the three listed gives false; the flag decides only
        /// the CreateProfessionalNote case.
        /// </summary>
        private bool IsProfessionalServiceNoteWorkflow(IWorkflowDataContext activeWorkflow)
        {
            if (activeWorkflow == null)
            {
                return false;
            }

            switch (activeWorkflow.WorkflowType)
            {
                case WorkflowType.CreateProfessionalNote:
                    return activeWorkflow.IsProfessionalServiceNoteWorkflow;
                case WorkflowType.PharmacistNotes:
                case WorkflowType.CreateNote:
                    return true;
            }

            return false;
        }
    }
}
