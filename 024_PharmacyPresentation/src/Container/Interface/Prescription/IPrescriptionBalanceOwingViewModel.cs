/*
 * Contract for the prescription balance owing view model, which persists a balance owing data
 * contract and has three separate entry points for binding a prescription data context.
 */
using Infrastructure.Interface;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Printing;
using Pharmacy.Presentation.ViewModelService.Persistence;
using System.Globalization;

namespace Pharmacy.Presentation.Container.Interface.Prescription
{
  public interface IPrescriptionBalanceOwingViewModel : IContainerViewModel, IPersistenceService<PrescriptionServiceBalanceOwingDataContract>
  {
    void OnLanguageChange(CultureInfo culture);

    void AssignBinding(PrescriptionDataContext prescription);
    /// <summary>
    /// Preloading also takes a patient summary.
    /// </summary>
    void PreloadBinding(PrescriptionDataContext prescription, DataContract.Patient.PatientSummaryDataContract patientSummary);
    /// <summary>
    /// Completion also takes a message about a prescription that is already in use.
    /// </summary>
    void CompleteBinding(PrescriptionDataContext prescription, string rxAlreadyInUseMessage);
    /// <summary>
    /// Writes the deliveries, their total and the status into the Rx whose balance owing is managed.
    /// </summary>
    void AssignPrescriptionService(PrescriptionServiceDataContract prescriptionService, DataContract.Common.BalanceOwingStatus status);
    /// <summary>
    /// Takes an optional selected image index, the product images, a thumbnail dictionary keyed by
    /// Guid and a flag to reset the current image.
    /// </summary>
    void SetCurrentThumbnail(int? imageSelectedIndex, Infrastructure.DataContract.CDM.ProductImageDataContract[] productImages, System.Collections.Generic.Dictionary<System.Guid, System.Windows.Media.Imaging.BitmapImage> thumbnails, bool resetCurrentImage);
    void ApplyAllImages( Infrastructure.DataContract.CDM.ProductImageDataContract[] productImages);

    void SetLastFocus();
    PrescriptionDataContext Prescription { get; }
    string RxAlreadyInUseMessage { get; }
  }
}
