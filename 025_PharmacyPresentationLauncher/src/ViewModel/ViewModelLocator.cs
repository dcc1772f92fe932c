/*
 * Registers controllers, services and view models in the MvvmLight SimpleIoc container and exposes
 * the view models as bindable properties that resolve them through the common service locator.
 */
using CommonServiceLocator;
using GalaSoft.MvvmLight.Ioc;
using Pharmacy.Presentation.Launcher.Service;
using Pharmacy.Presentation.Launcher.Controller;
using Pharmacy.Presentation.Launcher.Design;

namespace Pharmacy.Presentation.Launcher.ViewModel
{
    /// <summary>
    /// This class contains static references to all of the view models in the
    /// application and provides an entry point for the bindings.
    /// </summary>
    public class ViewModelLocator
    {
        /// <summary>
        /// Initializes a new instance of the ViewModelLocator class.
        /// </summary>
        public ViewModelLocator()
        {
        }

        /// <summary>
        /// Runs once, before the first instance or static member is used, so every registration
        /// exists before any binding reads Main or Workstations.
        /// </summary>
        static ViewModelLocator()
        {
            // Has to come before any GetInstance call, since ServiceLocator.Current resolves
            // through this provider.
            ServiceLocator.SetLocatorProvider(() => SimpleIoc.Default);

            // Inside a visual designer the Design-prefixed implementations are registered; at run
            // time the real ones, whose constructors build the WCF clients.
            if (GalaSoft.MvvmLight.ViewModelBase.IsInDesignModeStatic)
            {
                SimpleIoc.Default.Register<IDownloadController, DesignDownloadController>();
                SimpleIoc.Default.Register<IUpdateController, DesignUpdateController>();
                SimpleIoc.Default.Register<IServerInfoService, DesignServerInfoService>();
                SimpleIoc.Default.Register<ITrainingLessonsProxy, DesignTrainingLessonsProxy>();
            }
            else
            {
                SimpleIoc.Default.Register<IDownloadController, DownloadController>();
                SimpleIoc.Default.Register<IUpdateController, UpdateController>();
                SimpleIoc.Default.Register<IServerInfoService, ServerInfoService>();
                SimpleIoc.Default.Register<ITrainingLessonsProxy, TrainingLessonsProxy>();
            }


            // View models are registered by concrete type, and SimpleIoc fills their constructor
            // parameters from the interfaces registered above, so WorkstationsViewModel receives
            // the ITrainingLessonsProxy chosen here.
            SimpleIoc.Default.Register<MainViewModel>();
            SimpleIoc.Default.Register<WorkstationsViewModel>();
        }

        public MainViewModel Main
        {
            get
            {
                // SimpleIoc returns its cached default instance, so each read yields the same view
                // model.
                return ServiceLocator.Current.GetInstance<MainViewModel>();
            }
        }

        public WorkstationsViewModel Workstations
        {
            get
            {
                return ServiceLocator.Current.GetInstance<WorkstationsViewModel>();
            }
        }

        public static void Cleanup()
        {
        }
    }
}
