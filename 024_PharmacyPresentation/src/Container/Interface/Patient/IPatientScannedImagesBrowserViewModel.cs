using System.ServiceModel;
using Infrastructure.DataContract;
using Microsoft.Practices.Prism.Regions;
using Pharmacy.DataContract.File;
using Pharmacy.Presentation.Container.Interface.Scan;
using Pharmacy.Presentation.ViewportManager;
using Infrastructure.WPF.ViewModelService;

namespace Pharmacy.Presentation.Container.Interface.Patient
{
    /// <summary>
    /// Interface for IPatientScannedImagesBrowserView
    /// </summary>
    public interface IPatientScannedImagesBrowserViewModel : IScannedImagesBrowserViewModel
    {
        /// <summary>
        /// Setup Patient Scanned Documents Browser Data
        /// </summary>
        /// <param name="dataContract">A value of <see cref="DataContractBase"/> type that specifies the parent document identifier.</param>
        void SetPatientScannedImagesBrowserData(DataContractBase dataContract);

        /// <summary>
        /// Refreshes the browser from an explicit set of attached images, rather than from the
        /// parent identifier given to SetPatientScannedImagesBrowserData.
        /// </summary>
        void RefreshPatientScannedImagesBrowser(AttachedImageDataContract[] attachedImages);
    }
}
