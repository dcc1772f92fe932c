using System.Windows;
using Infrastructure.Common;
using Microsoft.Practices.Prism.Regions;
using Pharmacy.Presentation.Container.Interface.Scan;
using Pharmacy.Presentation.Module.Scan.Controllers;
using Pharmacy.Presentation.Module.Scan.ViewModels;
using Pharmacy.Presentation.Module.Scan.Views;
using Unity;

namespace Pharmacy.Presentation.Module.Scan
{
    /// <summary>
    /// Prism module for scanned images: registers the file controllers and the scanned image view
    /// models that the presentation layer resolves by interface.
    /// </summary>
    public class ScanModule : BaseModule
    {
        #region Constructor

        public ScanModule(IUnityContainer container, IRegionManager regionManager)
            : base(container, regionManager, "Scan")
        {
        }

        #endregion

        #region Overrides

        public override void Configure(IUnityContainer container)
        {
            // Controllers
            container.RegisterType<IManageFileController, ManageFileController>();
            container.RegisterType<ISearchFileController, SearchFileController>();

            // View models
            container.RegisterWithVirtualMethodInterceptor<IScannedImagesManagementViewModel, ScannedImagesManagementViewModel>();
            container.RegisterWithVirtualMethodInterceptor<ISearchScannedImagesViewModel, SearchScannedImagesViewModel>();
        }

        public override void Configure(IRegionManager regionManager, IUnityContainer container)
        {
            // 024's attach-scanned-images view shows its search view model as content: the search
            // view is that view model's template.
            var searchScannedImagesTemplate = new DataTemplate(typeof(SearchScannedImagesViewModel)) { VisualTree = new FrameworkElementFactory(typeof(SearchScannedImagesView)) };
            Application.Current.Resources.Add(searchScannedImagesTemplate.DataTemplateKey, searchScannedImagesTemplate);
        }

        #endregion
    }
}
