/*
 * Wraps one balance-owing transaction, together with the patient summary it belongs to, as an item
 * in a transaction tree and turns its raw values into display strings. The owning view first calls
 * SetGroupMode and SetMinDate, and those settings decide which text BalanceOwingGroup and
 * BalanceOwingGroupDescription return. Product and patient pictures start as placeholders: a
 * default product thumbnail loaded once per process, and a default patient picture loaded on first
 * read. Product pictures are swapped for real ones when RefreshProductPicture receives matching
 * images. The Rx and patient commands raise events that carry this item and its data, and a
 * language change re-notifies every binding.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Media.Imaging;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Interface;
using Microsoft.Practices.Prism.Commands;
using ResourcesBalanceOwingTreeItemViewModel = Pharmacy.Presentation.Module.Transaction.ViewModels.Resources.BalanceOwingTreeItemViewModel;
using Pharmacy.DataContract.Patient;
using static Pharmacy.Presentation.Container.Event.Transaction.BalanceOwingTransactionViewModelEvent;
using Pharmacy.Presentation.Module.Transaction.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Transaction.ViewModels.Interface;
using Pharmacy.DataContract.Transaction;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.DataContract.Common;
using Image = Infrastructure.DataContract.Common.ImageDataContract;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels
{
    public partial class BalanceOwingTreeItemViewModel : TransactionTreeItemViewModel<BalanceOwingTransactionDataContract>
    {
        #region Properties
        public DelegateCommand ManageCommand { get; private set; }

        public DelegateCommand AutoCompleteCommand { get; private set; }

        public DelegateCommand ShowRxCommand { get; set; }

        public DelegateCommand ShowPatientCommand { get; set; }

        /// <summary>
        /// Shared with the caller and read by every patient-related property; PatientPicture may
        /// write a default picture into it.
        /// </summary>
        private readonly PatientSummaryDataContract _patientSummary;

        private bool _patientMode;

        private bool _serviceDateMode;

        private DateTime _minDate;

        /// <summary>
        /// Static so the PNG is decoded and encoded once and reused by every instance; the first
        /// constructor to run fills it.
        /// </summary>
        private static byte[] _productDefaultImage;

        private ProductImageDataContract[] _productImages;

        #endregion

        public BalanceOwingTreeItemViewModel(BalanceOwingTransactionDataContract transactionSearchResult, PatientSummaryDataContract patientSummary, ITransactionController transactionController)
            : base(transactionSearchResult, transactionController, typeof(BalanceOwingTreeItemViewModel).Name)
        {
            _patientSummary = patientSummary;

            ManageCommand = new DelegateCommand(ManageBalanceOwingExecute);
            AutoCompleteCommand = new DelegateCommand(AutoCompleteBalanceOwingExecute, AutoCompleteBalanceOwingCanExecute);
            ShowPatientCommand = new DelegateCommand(ShowPatientCommandExecute);
            ShowRxCommand = new DelegateCommand(ShowRxCommandExecute);
            // Lazy one-time load of the shared thumbnail; later instances skip the resource read.
            if (_productDefaultImage == null)
            {
                _productDefaultImage = GetProductDefaultImage();
            }
            // Every item starts with a single placeholder image so ProductPicture has something to
            // show before RefreshProductPicture supplies real product images.
            _productImages = new[]
            {
                new ProductImageDataContract()
                {
                    Image = new Image()
                    {
                        Thumbnail = _productDefaultImage
                    }
                }
            };
        }

        private byte[] GetProductDefaultImage()
        {
            // The pack URI is built from the name of the assembly that holds
            // PrescriptionBalanceOwingViewModel, so the image resource is resolved inside that
            // assembly.
            var assembly = Assembly.GetAssembly(typeof(PrescriptionBalanceOwingViewModel));
            var uri = new Uri(string.Format("pack://application:,,,/{0};component/Views/Resources/Images/no-pictures-available-Full.png",
                                                assembly.GetName().Name), UriKind.RelativeOrAbsolute);
            return GetImageBuffer(new BitmapImage(uri), new PngBitmapEncoder());
        }

        public byte[] GetImageBuffer(BitmapSource bitmap, BitmapEncoder encoder)
        {
            // The bitmap becomes a frame of the given encoder, and the encoder's output is then
            // written into memory and returned as a byte array, so the result is in the encoder's
            // format (PNG from GetProductDefaultImage).
            encoder.Frames.Add(BitmapFrame.Create(bitmap));
            using (var ms = new MemoryStream())
            {
                encoder.Save(ms);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// This method is mainly used to define the independent Item groupname.
        /// </summary>
        public void SetGroupMode(bool patientMode, bool serviceDateMode)
        {
            // These flags are read each time BalanceOwingGroup or BalanceOwingGroupDescription is
            // evaluated, so they must be set before the grouping view reads those properties.
            _patientMode = patientMode;
            _serviceDateMode = serviceDateMode;
        }

        public string BalanceOwingGroup
        {
            get
            {
                // Patient mode takes precedence; when both flags are true, the service-date
                // grouping is ignored.
                if (_patientMode)
                {
                    return PatientDescription;
                }

                if (_serviceDateMode)
                {
                    // The yyyy-MM-dd prefix makes group keys sort chronologically as plain
                    // strings, and it keeps the same medication on different minimum dates in
                    // separate groups. The default DateTime is used when SetMinDate was never
                    // called.
                    return _minDate.ToString("yyyy-MM-dd") + MedicationName;
                }
                // flat list;
                return MedicationName;
            }
        }

        public string BalanceOwingGroupDescription
        {
            get
            {
                // Service-date mode has no description of its own and falls back to the medication
                // name.
                if (!_patientMode)
                {
                    return MedicationName;
                }
                // patient mode
                return PatientDescription;
            }
        }

        public DateTime ServiceDateForSorting
        {
            get
            {
                // Items with no service date sort by their written date instead, so this value is
                // never null.
                return Result.ServiceDate ?? Result.WrittenDate;
            }
        }

        public DateTime? ServiceDate
        {
            get
            {
                return Result.ServiceDate;
            }
        }

        public PatientSummaryDataContract PatientSummary
        {
            get { return _patientSummary; }
        }
        
        public string PatientDescription
        {
            get
            {
                // Three-space separators; the birth date is left out when unknown, and gender is
                // cut to the first character of its localized text.
                var name = _patientSummary.FullName() + "   ";
                if (_patientSummary.BirthDate.HasValue)
                {
                    name += _patientSummary.BirthDate.Value.ToShortDateString() + "   ";
                }
                name += EnumHelper.GetLocalizedText(_patientSummary.Gender).FirstOrDefault().ToString(CultureInfo.InvariantCulture);
                return name;
            }
        }

        public string PatientFullName
        {
            get
            {
                return _patientSummary.FullName();
            }
        }

        public string PatientInformation
        {
            get
            {
                // Same layout as PatientDescription minus the name, starting with the separator so
                // it can follow a separately displayed name.
                var name = "   ";
                if (_patientSummary.BirthDate.HasValue)
                {
                    name += _patientSummary.BirthDate.Value.ToShortDateString() + "   ";
                }
                name += EnumHelper.GetLocalizedText(_patientSummary.Gender).FirstOrDefault().ToString(CultureInfo.InvariantCulture);
                return name;
            }
        }

        public byte[] PatientPicture
        {
            get
            {
                // The first read fills the shared summary's Picture through the handler, so later
                // reads, and any other holder of that summary, see the default picture.
                if (_patientSummary.Picture == null)
                {
                    PatientPictureHandler.LoadDefaultPicture(_patientSummary);
                }
                return _patientSummary.Picture;
            }
        }

        public byte[] ProductPicture
        {
            get
            {
                // Only the first image is shown; after construction the array holds at least the
                // placeholder, and it is replaced only by a non-empty match in
                // RefreshProductPicture.
                var img = _productImages.FirstOrDefault();
                if (img != null)
                {
                    return img.Image.Thumbnail;
                }
                return null;
            }
        }

        public string MedicationName
        {
            get
            {
                var name = PrescriptionFormatter.GetStringFormattedProduct(Result.ProductName, Result.MedicationStrength, Result.MedicationForm);
                // The identifier is appended through the localized DinText format only when it has
                // visible characters.
                if (!string.IsNullOrWhiteSpace(Result.ProductIdentifier))
                {
                    name += string.Format(ResourcesBalanceOwingTreeItemViewModel.DinText, Result.ProductIdentifier);
                }
                return name;
            }
        }

        public Guid? ProductUniqueId
        {
            get
            {
                return Result.ProductUniqueId;
            }
        }


        /// <summary>
        /// The RX number padded to 8 characters
        /// </summary>
        public string RxNumber
        {
            get
            {
                // The number is rendered through the localized RxText format, so the surrounding
                // text changes with the language.
                return string.Format(ResourcesBalanceOwingTreeItemViewModel.RxText, new RxNumber(Result.RxNumber).To8DigitsString());
            }
        }

        public string TxNumberPadded
        {
            get
            {
                return new TxNumber(Result.TxNumber).To8DigitsString();
            }
        }

        public string QtyIssued
        {
            get
            {
                if (Result.QtyIssued.HasValue)
                {
                    return FloatingPointHelper.ToStringNoScientificNotationWithPrecision(Result.QtyIssued.Value, 2);
                }
                return null;
            }
        }

        public string TotalQtyOwed
        {
            get
            {
                // Null when no quantity has been issued; otherwise the owed amount is rendered
                // with a precision of 2 and no scientific notation.
                if (TotalQtyOwedDecimal.HasValue)
                {
                    return FloatingPointHelper.ToStringNoScientificNotationWithPrecision(TotalQtyOwedDecimal.Value, 2);
                }
                return null;
            }
        }

        private decimal? TotalQtyOwedDecimal
        {
            get
            {
                if (Result.QtyIssued.HasValue)
                {
                    // Owed quantity is what was issued minus what the balance-owing entries have
                    // already issued, e.g. 30 issued and 20 already given leaves 10.
                    return Result.QtyIssued.Value - Result.BalanceOwingTotalQtyIssued;
                }
                return null;
            }
        }

        public string AdditionalDetails
        {
            get
            {
                // Additional details, ordered product and comment all come from the most recent
                // balance-owing entry and are null when there is none.
                if (Result.LastBalanceOwing != null)
                {
                    // Formatting uses the process-wide default thread culture rather than the
                    // current thread culture.
                    return Result.LastBalanceOwing.BuildBalanceOwingAdditionalDetails(BalanceOwingFormatType.MultilineFormat, CultureInfo.DefaultThreadCurrentCulture);
                }
                return null;
            }
        }

        public string OrderedProduct
        {
            get
            {
                if (Result.LastBalanceOwing != null)
                {
                    return Result.LastBalanceOwing.BuildBalanceOwingOrderedProduct(BalanceOwingFormatType.MultilineFormat, CultureInfo.DefaultThreadCurrentCulture);
                }
                return null;
            }
        }

        public string Comment
        {
            get
            {
                if (Result.LastBalanceOwing != null)
                {
                    return Result.LastBalanceOwing.Comment;
                }
                return null;
            }
        }

        public override bool IsNotLinkedToDis
        {
            get
            {
                return true;
            }
        }

        public override string DisplayText
        {
            get 
            { 
                return null; 
            }
        }

        protected override void InitializeTreeItemsCollectionItem()
        { }

        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);

            // An empty property name tells WPF bindings that every property changed, so localized
            // strings such as the Rx, DIN and gender text are re-read.
            RaisePropertyChanged(string.Empty);
        }
        
        private void ShowRxCommandExecute()
        {
            Raise(new ShowRxEvent(this, Result));
        }

        private void ShowPatientCommandExecute()
        {
            Raise(new ShowPatientEvent(this, _patientSummary));
        }

        private bool AutoCompleteBalanceOwingCanExecute()
        {
            // Auto-complete is only possible once the transaction has a service date.
            return Result.ServiceDate != null;
        }

        /// <summary>
        /// Set minimum for the group
        /// </summary>
        /// <param name="minDate"></param>
        public void SetMinDate(DateTime minDate)
        {
            _minDate = minDate;
        }

        public void RefreshProductPicture(ProductImageDataContract[] images)
        {
            if (images != null)
            {
                if (ProductUniqueId != null)
                {
                    // Images are matched on the product's unique id; a null array, a product
                    // without an id or no match keeps the current image and raises no change.
                    var productImages = images.Where(i => i.Product.UniqueId == ProductUniqueId).ToArray();
                    if (productImages.Any())
                    {
                        _productImages = productImages;
                        RaisePropertyChanged(() => ProductPicture);
                    }
                }
            }
        }

    }
}
