using Infrastructure.WPF.PrismEvent;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Printing;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Pharmacy.Presentation.Module.Printing.Views;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.Module.Printing.Proxy;
using Unity;
using Unity.Lifetime;

namespace Pharmacy.Presentation.Module.Printing
{
    /// <summary>
    /// Prism module for printing: registers the printing workflow proxies, each also as an
    /// IWorkflowProxyBase keyed by its interface name.
    /// </summary>
    public class PrintingModule : BaseModule
    {
        #region Constructor

        public PrintingModule(IUnityContainer container, IRegionManager regionManager)
            : base(container, regionManager, "Printing")
        {
        }

        #endregion

        #region Overrides

        public override void Configure(IUnityContainer container)
        {
            container.RegisterType<IPrintingWorkflowProxy, PrintingWorkflowProxy>(new ContainerControlledLifetimeManager());
            container.RegisterInstance<IWorkflowProxyBase>(typeof(IPrintingWorkflowProxy).Name, container.Resolve<IPrintingWorkflowProxy>());

            container.RegisterType<IPrintingWithoutConsultationWorkflowProxy, PrintingWithoutConsultationWorkflowProxy>(new ContainerControlledLifetimeManager());
            container.RegisterInstance<IWorkflowProxyBase>(typeof(IPrintingWithoutConsultationWorkflowProxy).Name, container.Resolve<IPrintingWithoutConsultationWorkflowProxy>());
        }

        /// <summary>
        /// A printing queue entry asked for in preview opens in the preview window; the caller is
        /// told once the window is closed.
        /// </summary>
        public override void Configure(IRegionManager regionManager, IUnityContainer container)
        {
            base.Configure(regionManager, container);

            container.Resolve<IEventManager>().Subscribe<PrintPreviewEvent>(e =>
            {
                var printPreviewView = new PrintPreviewView(new[] { e.PrintingQueue });
                printPreviewView.Closed += (sender, args) => e.CallBackCompleted?.Invoke();
                printPreviewView.Show();
            }, ThreadOption.UIThread, true);
        }

        #endregion
    }
}
