/*
 * Drives a print-options popup that holds a number of copies and either an all-pages choice or a
 * typed page range, and reports that choice back through the response callback. LoadData seeds the
 * copies and the page count from the additional data. Setting IsAllPages or PageRange triggers
 * validation against the page count, and the resulting error text decides whether Print can
 * execute. Print and Cancel both invoke the callback and then close the popup by publishing a hide
 * event, and the close path resets the fields through InitializeData(false).
 */
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.RichDocument;

namespace Pharmacy.Presentation.ViewModel
{
    public class PrintWithOptionsViewModel :
        SmartPopupContainerViewModelWithResponse<PrintWithOptionsAdditionalData, PrintWithOptionsResponse>
    {
        #region Fields

        private int _numberOfCopies;
        /// <summary>
        /// Set only in LoadData; it is the upper bound for range validation and decides whether a
        /// range may be entered at all.
        /// </summary>
        private int pageCount;

        private string _pageRange;
        private string _pageRangeValidationError;

        #endregion

        #region Properties

        protected override ShellRibbonMenuSmartPopupType ShellRibbonMenuSmartPopupType
        {
            get { return ShellRibbonMenuSmartPopupType.PrintWithOptions; }
        }

        protected override DelegateCommand MainProcessCommand
        {
            get { return PrintCommand; }
        }

        public DelegateCommand PrintCommand { get; private set; }
        public DelegateCommand CancelCommand { get; private set; }

        public int MaxNumberOfCopies => 31;
        public int MinNumberOfCopies => 1;

        public int NumberOfCopies
        {
            get { return _numberOfCopies; }
            set
            {
                if (value == _numberOfCopies)
                {
                    return;
                }

                // Clamps into 1..31, so 40 becomes 31 and 0 becomes 1; the early return compares
                // the unclamped value.
                _numberOfCopies = value > MaxNumberOfCopies ? MaxNumberOfCopies : value < MinNumberOfCopies ? MinNumberOfCopies : value;
                RaisePropertyChanged(() => NumberOfCopies);
            }
        }

        private bool _isAllPages = true;
        public bool IsAllPages
        {
            get { return _isAllPages; }
            set
            {
                _isAllPages = value;
                RaisePropertyChanged(() => IsAllPages);
                
                // Choosing all pages clears the range and any stale error so Print is not blocked;
                // leaving all pages validates whatever range is currently typed.
                if (_isAllPages)
                {
                    PageRange = null;
                    PageRangeValidationError = null;
                }
                else
                {
                    ValidatePageRange();
                }

                // PrintCommandCanExecute reads IsAllPages, so the command must re-query after
                // every change here.
                RaiseMainProcessCommandCanExecuteChanged();
            }
        }

        public string PageRange
        {
            get { return _pageRange; }
            set
            {
                _pageRange = value;
                RaisePropertyChanged(() => PageRange);

                // A range is ignored while all pages is selected, so it is validated only when it
                // will actually be used.
                if (!_isAllPages)
                {
                    ValidatePageRange();
                }
            }
        }

        public bool IsPageRangeEnabled => pageCount > 1;

        public string PageRangeValidationError
        {
            get { return _pageRangeValidationError; }
            set
            {
                _pageRangeValidationError = value;
                RaisePropertyChanged(() => PageRangeValidationError);
                // The error text is what gates Print, so every change to it must refresh the
                // command.
                RaiseMainProcessCommandCanExecuteChanged();
            }
        }

        #endregion

        #region Ctor

        public PrintWithOptionsViewModel() : base(nameof(PrintWithOptionsViewModel))
        {
            PrintCommand = new DelegateCommand(PrintCommandExecute, PrintCommandCanExecute);
            CancelCommand = new DelegateCommand(CancelCommandExecute);
        }

        #endregion

        #region Command

        #region PrintCommand

        private bool PrintCommandCanExecute()
        {
            // An error left over from an earlier range does not matter while IsAllPages is true.
            return !IsLoading && (IsAllPages || string.IsNullOrEmpty(PageRangeValidationError));
        }

        private void PrintCommandExecute()
        {
            // The response carries a null range when all pages is selected, whatever text the
            // range field held.
            _responseCallback?.Invoke(new PrintWithOptionsResponse
            {
                NumberOfCopies = NumberOfCopies,
                PageRange = IsAllPages ? null : PageRange
            });
            ClosePopup();
        }

        #endregion

        #region CancelCommand

        protected override void CancelCommandExecute()
        {
            _responseCallback?.Invoke(SmartPopupResponseExtensions.CancelledResponse<PrintWithOptionsResponse>());
            ClosePopup();
        }

        #endregion

        private void ClosePopup()
        {
            var showSmartPopupEvent = new ShowShellRibbonMenuSmartPopupEvent
            {
                Show = false,
                SmartPopupType = ShellRibbonMenuSmartPopupType,
            };
            EventManager.Publish(showSmartPopupEvent);
            // Resets copies to 1, all pages on, and range and error cleared, so the next opening
            // starts from defaults; pageCount is left as it was.
            InitializeData(false);
        }

        #endregion

        #region Methods

        #region CreateNewModel

        /// <summary>
        /// The IsAllPages setter already clears the range and error, so the two lines after it
        /// repeat that reset.
        /// </summary>
        protected override void InitializeData(bool initialCreation)
        {
            base.InitializeData(initialCreation);
            NumberOfCopies = 1;
            IsAllPages = true;
            PageRange = null;
            PageRangeValidationError = null;
        }

        #endregion

        #region RaisePropertyChanged

        protected override void RaisePropertyChanged()
        {
            base.RaisePropertyChanged();
            RaisePropertyChanged(() => NumberOfCopies);
            RaisePropertyChanged(() => IsAllPages);
            RaisePropertyChanged(() => PageRange);
            RaisePropertyChanged(() => IsPageRangeEnabled);
            RaisePropertyChanged(() => PageRangeValidationError);
        }

        #endregion

        #region LoadData

        protected override void LoadData(PrintWithOptionsAdditionalData additionalData)
        {
            // With null data the popup keeps its previous state.
            if (additionalData == null)
            {
                return;
            }

            // IsLoading makes PrintCommandCanExecute return false while the fields are seeded; the
            // copies setter clamps the default, so a default of 50 becomes 31.
            IsLoading = true;
            _additionalData = additionalData;
            NumberOfCopies = additionalData.DefaultNumberOfCopies;
            pageCount = additionalData.PageCount;
            IsAllPages = true;
            PageRange = null;
            IsLoading = false;
        }

        #endregion

        /// <summary>
        /// Sets one of three outcomes: no error when the range parses, the out-of-range message for
        /// OutOfRange, and the general validation message for any other failure.
        /// </summary>
        private void ValidatePageRange()
        {
            PageRangeParser.PageRangeValidationResult validationResult = default;
            if (PageRangeParser.ValidatePageRange(_pageRange, pageCount, out validationResult))
            {
                PageRangeValidationError = null;
                return;
            }

            if (validationResult == PageRangeParser.PageRangeValidationResult.OutOfRange)
            {
                PageRangeValidationError = Resources.PrintWithOptionsViewModel.PageRangeOutOfRangeError;
                return;
            }


            PageRangeValidationError = Resources.PrintWithOptionsViewModel.PageRangeValidationError;
        }

        #endregion
    }
}
