/*
 * Backs a modal dialog where the user enters a PRA price for a product pack and picks a pack size.
 * Saving looks up the pack's default price through a lazily created controller, writes the entered
 * value into it and creates or updates that price. It then raises SaveEvent with the value.
 * Cancelling resets the value to 0 and raises CancelEvent. CalculateAcc turns the entered price
 * into a currency string, scaled from the selected pack size to the biggest one. The save command
 * can run only while both a value and a selected pack size are set.
 */
namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{

    using System;
    using System.ComponentModel;
    using System.Windows;
    using Infrastructure.DataContract.CDM;
    using Pharmacy.Presentation.Container;
    using Pharmacy.Presentation.Container.Event.Prescription;
    using Pharmacy.Presentation.Container.Interface.Prescription;
    using Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces;
    using System.Collections.ObjectModel;
    using Pharmacy.Presentation.ViewModel;
    using Pharmacy.Presentation.ViewModelService.Converter;

    [TypeConverter(typeof(ViewModelConverter<PrescriptionPRAModalViewModel, IPrescriptionPRAModalViewModel>))]
    public class PrescriptionPRAModalViewModel : ContainerViewModel, IPrescriptionPRAModalViewModel
    {
        /// <summary>
        /// The controller factory is called at most once, on the first use of Controller, rather
        /// than when the view model is built.
        /// </summary>
        private readonly System.Lazy<IPrescriptionPRAModalController> _controller;
        private IPrescriptionPRAModalController Controller
        {
            get { return _controller.Value; }
        }

        public PrescriptionPRAModalViewModel(System.Func<IPrescriptionPRAModalController> controller) : base(typeof(PrescriptionPRAModalViewModel).Name)
        {
            _controller = new Lazy<IPrescriptionPRAModalController>(controller);
            _saveCreatePRACommand = new Microsoft.Practices.Prism.Commands.DelegateCommand(DoUpdateOrCreatePRA,
                CanSaveCreatePRAExecute);
            _cancelCreatePRACommand = new Microsoft.Practices.Prism.Commands.DelegateCommand(DoCreatePRACancel);
        }

        private readonly Microsoft.Practices.Prism.Commands.DelegateCommand _saveCreatePRACommand;
        public Microsoft.Practices.Prism.Commands.DelegateCommand SaveCreatePRACommand
        {
            get { return _saveCreatePRACommand; }
        }

        private readonly Microsoft.Practices.Prism.Commands.DelegateCommand _cancelCreatePRACommand;
        public Microsoft.Practices.Prism.Commands.DelegateCommand CancelCreatePRACommand
        {
            get { return _cancelCreatePRACommand; }
        }

        private decimal? _createPRAValue;

        public decimal? CreatePRAValue
        {
            get
            {
                // Each read rounds the stored value to 4 decimals and writes it back.
                // decimal.Round rounds a midpoint to the even digit by default, so 1.23455 becomes
                // 1.2346 and 1.23465 becomes 1.2346.
                _createPRAValue = _createPRAValue.HasValue ? decimal.Round(_createPRAValue.Value, 4) : (decimal?)null;
                return _createPRAValue; 
            }
            set
            {
                _createPRAValue = value;
                // CalculateAcc depends on this value, so its binding is refreshed too, and the
                // save button's enabled state is checked again.
                RaisePropertyChanged(() => CreatePRAValue);
                RaisePropertyChanged(() => CalculateAcc);
                SaveCreatePRACommand.RaiseCanExecuteChanged();
            }
        }

        public bool IsCreatePraMandatory
        {
            // The property is constant, so the PRA entry is always marked as mandatory.
            get { return true; }
        }

        public virtual void DoUpdateOrCreatePRA()
        {
            // When the method runs through SaveCreatePRACommand, CanSaveCreatePRAExecute has
            // already made sure the value and the selected pack size are set. The Level read and
            // the final .Value below rely on that.
            if (CreatePRAValue != null)
            {
                // When no default price exists for the pack, a new contract holding only the pack
                // id is used.
                var price = Controller.ReadPriceByType(new ReadPriceByTypeDataContract
                {
                    PackUniqueId = ProductPackUniqueId,
                    PriceType = Infrastructure.DataContract.Enum.PriceType.Default
                }) ?? new PriceDataContract{PackUniqueId = ProductPackUniqueId};

                // The entered value replaces the price, the price becomes the default type at the
                // selected pack level, and the previous value and start date are cleared before
                // the save.
                price.PriceValue = CreatePRAValue.Value;
                price.PriceType = Infrastructure.DataContract.Enum.PriceType.Default;
                price.PackLevel = _selectedPackSize.Level;
                price.PreviousPriceValue = null;
                price.StartDate = null;

                // A price whose UniqueId is Guid.Empty is sent to the create call; any other price
                // is sent to the update call.
                if (price.UniqueId == Guid.Empty)
                {
                     Controller.CreateDefaulfPRAForPack(price);
                }
                else
                {
                    Controller.UpdateDefaulfPRAForPack(price);
                }
            }

            // The event carries the value that was saved, already rounded to 4 decimals by the
            // getter.
            Raise(new PrescriptionPRAModalViewModelEvent.SaveEvent(this, CreatePRAValue.Value));
        }

        public virtual void DoCreatePRACancel()
        {
            // Going through the setter raises the usual notifications. Because 0 is not null, the
            // save command becomes runnable again if a pack size is still selected.
            CreatePRAValue = 0;
            Raise(new PrescriptionPRAModalViewModelEvent.CancelEvent(this));
        }

        private bool CanSaveCreatePRAExecute()
        {
            // Reads the field directly, so checking whether the command can run does not trigger
            // the getter's rounding.
            return _createPRAValue != null && _selectedPackSize != null;
        }

        public Guid ProductPackUniqueId { get; set; }


        #region [ Text Associated with Product in Edit Mode ]
        /// <summary>
        /// The text properties below notify only when the new string differs from the stored one.
        /// </summary>
        private string _productName;
        public string ProductName
        {
            get { return _productName; }
            set
            {
                if (value != _productName)
                {
                    _productName = value;
                    RaisePropertyChanged(() => ProductName);
                }
            }
        }

        private string _medicationStrength;
        public string MedicationStrength
        {
            get { return _medicationStrength; }
            set
            {
                if (value != _medicationStrength)
                {
                    _medicationStrength = value;
                    RaisePropertyChanged(() => MedicationStrength);
                }
            }
        }

        private string _medicationForm;
        public string MedicationForm
        {
            get { return _medicationForm; }
            set
            {
                if (value != _medicationForm)
                {
                    _medicationForm = value;
                    RaisePropertyChanged(() => MedicationForm);
                }
            }
        }

        private string _productIdentifier;
        public string ProductIdentifier
        {
            get { return _productIdentifier; }
            set
            {
                if (value != _productIdentifier)
                {
                    _productIdentifier = value;
                    RaisePropertyChanged(() => ProductIdentifier);
                }
            }
        }

        private string _medicationPackSize;
        public string MedicationPackSize
        {
            get { return _medicationPackSize; }
            set
            {
                if (value != _medicationPackSize)
                {
                    _medicationPackSize = value;
                    RaisePropertyChanged(() => MedicationPackSize);
                }
            }
        }

        private string _medicationSupplier;
        public string MedicationSupplier
        {
            get { return _medicationSupplier; }
            set
            {
                if (value != _medicationSupplier)
                {
                    _medicationSupplier = value;
                    RaisePropertyChanged(() => MedicationSupplier);
                }
            }
        }
        #endregion

        private string _medicationPackagingFormat;
        public string MedicationPackagingFormat
        {
            get { return _medicationPackagingFormat; }
            set
            {
                if (value != _medicationPackagingFormat)
                {
                    _medicationPackagingFormat = value;
                    RaisePropertyChanged(() => MedicationPackagingFormat);
                }
            }
        }

        private string _calculateAcc;
        public string CalculateAcc
        {
            get
            {
                // Until the pack size, the biggest pack size and the value are all set, the result
                // is zero formatted as currency.
                if (_selectedPackSize != null && _biggestPackSizeLevel != null && _createPRAValue != null)
                {
                    // The ratio scales a price for the selected pack up to the biggest pack. For
                    // example, quantities of 100 and 10 give 10, and a value of 2.5 then shows as
                    // 25 in the current culture's currency format with two decimals.
                    var transform = _biggestPackSizeLevel.Quantity/_selectedPackSize.Quantity;
                    // Comparing against decimal.MaxValue divided by the ratio keeps the
                    // multiplication from overflowing; when it would overflow, the text is empty.
                    if (CreatePRAValue < decimal.MaxValue / transform)
                        _calculateAcc = string.Format("{0:c2}", CreatePRAValue * transform);
                    else
                        _calculateAcc = string.Empty;
                    return _calculateAcc;
                }
                return string.Format("{0:c2}", 0);
            }
        }

        private bool _isPRAModalVisibleCompound;
        public bool IsPRAModalVisibleCompound
        {
            get { return _isPRAModalVisibleCompound; }
            set
            {
                _isPRAModalVisibleCompound = value;
                RaisePropertyChanged(() => IsPRAModalVisibleCompound);
            }
        }

        private PackSizeDataContract _selectedPackSize;
        public PackSizeDataContract SelectedPackSize
        {
            get { return _selectedPackSize; }
            set
            {
                if (_selectedPackSize != value)
                {
                    _selectedPackSize = value;

                    RaisePropertyChanged(() => SelectedPackSize);
                    // CalculateAcc depends on the selected pack's quantity, so its binding is
                    // refreshed when the selection changes.
                    RaisePropertyChanged(() => CalculateAcc);
                }
            }
        }


        private ObservableCollection<EnumViewModel<PackSizeDataContract>> _formats;
        public ObservableCollection<EnumViewModel<PackSizeDataContract>> Formats
        {
            get { return _formats; }
            set
            {
                if (value != _formats)
                {
                    _formats = value;
                    RaisePropertyChanged(() => Formats);
                }
            }
        }



        private PackSizeDataContract _biggestPackSizeLevel;
        public PackSizeDataContract BiggestPackSizeLevel
        {
            get { return _biggestPackSizeLevel; }
            set
            {
                // Changing this raises no notification for CalculateAcc, so the shown amount is
                // recalculated only the next time the value or the selected pack size changes.
                if (value != _biggestPackSizeLevel)
                {
                    _biggestPackSizeLevel = value;
                    RaisePropertyChanged(() => BiggestPackSizeLevel);
                }
            }


        }
    }
}
