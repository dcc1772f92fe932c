/*
 * Drives the preparation adjustment popup. ShowPreparationAdjustment stores the request and the
 * response callback, enables the commands, and publishes an event that shows the popup. It then
 * scales each new composition by the ratio of issued quantities and wraps it in an item view model
 * paired with the old composition of the same Id. Save and Cancel both go through Callback, which
 * hides the popup, disables both commands and passes a response to the stored callback. Save
 * returns the new compositions, and Cancel returns null.
 */
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Module.Prescription.Interface;
using Pharmacy.Presentation.PrismEvent;
using Infrastructure.DataContract.Enum;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;
using Microsoft.Practices.Prism.Commands;
using Unity;
using Pharmacy.Presentation.ViewModelService.Converter;
using Infrastructure.Common.Helpers;
using System.Collections.Generic;
using System.Linq;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    [TypeConverter(typeof(ViewModelConverter<PreparationAdjustmentViewModel, IPreparationAdjustmentViewModel>))]
    public class PreparationAdjustmentViewModel : ContainerViewModel, IPreparationAdjustmentViewModel
    {
        #region Private properties

        /// <summary>
        /// Set on each show and used by Callback to return the result to the caller.
        /// </summary>
        private Action<PreparationAdjustmentResponseDataContract> _responseCallback;
        private PreparationAdjustmentRequestDataContract _preparationAdjustmentRequest;

        /// <summary>
        /// These flags back the CanExecute predicates. Both stay false until
        /// ShowPreparationAdjustment runs.
        /// </summary>
        private bool _saveCommandCanExecute;
        private bool _cancelCommandCanExecute;
        private ObservableCollection<IPreparationAdjustmentItemViewModel> _items;
        #endregion

        public PreparationAdjustmentViewModel() : base(typeof(PreparationAdjustmentViewModel).Name)
        {
            SaveCommand = new DelegateCommand(SaveCommandExecute, SaveCommandCanExecute);
            CancelCommand = new DelegateCommand(CancelCommandExecute, CancelCommandCanExecute);
        }
        #region Commands

        public DelegateCommand SaveCommand { get; private set; }
        public DelegateCommand CancelCommand { get; private set; }

        #endregion

        #region Private functions
        /// <summary>
        /// Obtient la valeur d'un champ si la réponse de service est disponible, sinon la valeur par défaut or null
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="f"></param>
        /// <returns></returns>
        T GetValue<T>(Func<T> f)
        {
            // Until a request has been shown, the header properties return null instead of
            // dereferencing it.
            if (_preparationAdjustmentRequest == null)
                return default(T);

            return f();

        }

        #endregion
        #region Public methods


        public void ShowPreparationAdjustment(PreparationAdjustmentRequestDataContract preparationAdjustmentRequest, Action<PreparationAdjustmentResponseDataContract> responseCallback)
        {
            _responseCallback = responseCallback;
            _preparationAdjustmentRequest = preparationAdjustmentRequest;
            // Enables Save and Cancel for this showing.
            RefreshCommands(canExecute: true);
            EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent { Show = true, SmartPopupType = ShellRibbonMenuSmartPopupType.PreparationAdjustment });

            // These properties read from the request just stored, so bound views must re-query
            // them.
            RaisePropertyChanged(() => LastDispensedQty);
            RaisePropertyChanged(() => NewDispensedQty);
            RaisePropertyChanged(() => DispensedUnit);
            // Ratio of new to old issued quantity, e.g. new 150 over old 100 gives 1.5, so an
            // ingredient of 2.0 becomes 3.0. It stays 1 when either quantity is missing or the old
            // quantity is zero.
            var ratio = decimal.One;
            if (_preparationAdjustmentRequest.OldPrescription.PrescriptionServiceSpecific.QtyIssued != null
                && _preparationAdjustmentRequest.OldPrescription.PrescriptionServiceSpecific.QtyIssued.Value != decimal.Zero
                && _preparationAdjustmentRequest.NewPrescription.PrescriptionServiceSpecific.QtyIssued != null)
            {
                ratio = _preparationAdjustmentRequest.NewPrescription.PrescriptionServiceSpecific.QtyIssued.Value /
                        _preparationAdjustmentRequest.OldPrescription.PrescriptionServiceSpecific.QtyIssued.Value;
            }


            var newItems = new ObservableCollection<IPreparationAdjustmentItemViewModel>();
            // add compounds 
            foreach (var compound in _preparationAdjustmentRequest.NewPrescription.Common.Compound.Composition)
            {
                // A ratio of 1 leaves the quantities untouched. Otherwise they are changed in
                // place on the request's own composition objects and rounded to 4 places. For
                // example, a new quantity of 100 over an old quantity of 30 gives a ratio of
                // 3.333…, so 1.0 becomes 3.3333.
                if (ratio != decimal.One)
                {
                    compound.QtyBilled = Math.Round(compound.QtyBilled * ratio, 4);
                    compound.QtyPrepared = Math.Round(compound.QtyPrepared * ratio, 4);
                }
                // A fresh item view model is resolved from the container for each composition.
                var fVm = ViewModelFactory.ViewModelContainer.Resolve<IPreparationAdjustmentItemViewModel>();
                fVm.NewComposition = compound;
                // An Id of 0 never matches. When no old composition matches, OldComposition stays
                // null and the item's last quantities read as null.
                fVm.OldComposition = _preparationAdjustmentRequest.OldPrescription.Common.Compound.Composition
                    .FirstOrDefault(i => i.Id != 0 && i.Id == compound.Id);
                newItems.Add(fVm);
            }
            // Replacing the whole collection raises a single Items change.
            Items = newItems;

        }

        #region Save

        /// <summary>
        /// Verifies if the save command can execute.
        /// </summary>
        /// <returns></returns>
        bool SaveCommandCanExecute()
        {
            if (!_saveCommandCanExecute)
            {
                return false;
            }

            return true;
        }

        void SaveCommandExecute()
        {

            var list = new PrescriptionCompoundCompositionsDataContract();
            // Item setters write into these same composition objects, so edits made in the rows
            // are included.
            list.AddRange(Items.Select(item => item.NewComposition));

            Callback(false,  list);
        }
        #endregion

        #region Cancel

        /// <summary>
        /// Determine if the cancel button should show
        /// </summary>
        /// <returns></returns>
        bool CancelCommandCanExecute()
        {
            return _cancelCommandCanExecute;
        }

        /// <summary>
        /// Send a cancel response to close the preparation adjustment
        /// </summary>
        public void CancelCommandExecute()
        {
            // A cancel response carries no compositions.
            Callback(true,  null);
        }

        #endregion

        void Callback(bool isCancel, PrescriptionCompoundCompositionsDataContract items)
        {
            // The popup is hidden even when no callback was supplied.
            EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent { Show = false, SmartPopupType = ShellRibbonMenuSmartPopupType.PreparationAdjustment });

            if (_responseCallback != null)
            {
                // Commands are disabled before the callback runs.
                RefreshCommands(canExecute: false);

                var result = new PreparationAdjustmentResponseDataContract
                {
                    IsCancel = isCancel,
                    Compositions = items
                };
                _responseCallback(result);
            }
        }

        #endregion

        /// <summary>
        /// RaiseCanExecuteChanged makes bound buttons re-query the predicates after the flags
        /// change.
        /// </summary>
        private void RefreshCommands(bool canExecute)
        {
            _saveCommandCanExecute = canExecute;
            _cancelCommandCanExecute = canExecute;

            SaveCommand.RaiseCanExecuteChanged();
            CancelCommand.RaiseCanExecuteChanged();

        }

        #region Public properties

        public string DispensedUnit { get { return GetValue<string>(() => _preparationAdjustmentRequest.NewPrescription.Common.PackUnit); } }
        /// <summary>
        /// The issued quantity is formatted with a precision of 2, or null when it has no value.
        /// </summary>
        public string LastDispensedQty { get { return GetValue(() => _preparationAdjustmentRequest.OldPrescription.PrescriptionServiceSpecific.QtyIssued.HasValue ? FloatingPointHelper.ToStringNoScientificNotationWithPrecision(  _preparationAdjustmentRequest.OldPrescription.PrescriptionServiceSpecific.QtyIssued.Value, 2) : (string)null); } }
        public string NewDispensedQty { get { return GetValue(() => _preparationAdjustmentRequest.NewPrescription.PrescriptionServiceSpecific.QtyIssued.HasValue ? FloatingPointHelper.ToStringNoScientificNotationWithPrecision(  _preparationAdjustmentRequest.NewPrescription.PrescriptionServiceSpecific.QtyIssued.Value, 2) : (string)null); } }

        public ObservableCollection<IPreparationAdjustmentItemViewModel> Items
        {
            get
            {
                // Created lazily so bindings always get a collection, even before the first show.
                return _items ?? (_items = new ObservableCollection<IPreparationAdjustmentItemViewModel>());
            }
            set
            {
                _items = value;
                RaisePropertyChanged(() => Items);
            }
        }
        #endregion
    }
}
