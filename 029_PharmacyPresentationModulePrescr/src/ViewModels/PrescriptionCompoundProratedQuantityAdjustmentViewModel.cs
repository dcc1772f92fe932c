using System;
using System.ComponentModel;
using Microsoft.Practices.Prism.Commands;
using Unity;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Module.Prescription.Enums;
using Pharmacy.Presentation.Module.Prescription.Interface;
using Pharmacy.Presentation.Module.Prescription.ViewModels;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModelService.Converter;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    /// <summary>
    /// Small popup that picks how compound quantities are prorated and hands the mode to the parent
    /// grid item on OK.
    /// </summary>
    [TypeConverter(typeof(ViewModelConverter<PrescriptionCompoundProratedQuantityAdjustmentViewModel, IPrescriptionCompoundProratedQuantityAdjustmentViewModel>))]
    public class PrescriptionCompoundProratedQuantityAdjustmentViewModel : ContainerViewModel, IPrescriptionCompoundProratedQuantityAdjustmentViewModel
    {        
        private bool _isProratedQuantityAdjustmentOpen = false;
        private CompoundProratedQuantityAdjustmentMode _proratedQuantityAdjustmentMode = CompoundProratedQuantityAdjustmentMode.NoAdjustment;
        
        public PrescriptionCompoundGridViewItemModel ParentViewModel { get; set; }
        
        #region Constructor

        public PrescriptionCompoundProratedQuantityAdjustmentViewModel()
            : base(nameof(PrescriptionCompoundProratedQuantityAdjustmentViewModel))
        {
            OkCommand = new DelegateCommand(OkCommandExecute);
            CancelCommand = new DelegateCommand(CancelCommandExecute);

            base.EventManager.Subscribe<ApplicationInactiveEvent>(_ =>
            {
                CancelCommandExecute();
            });
        }

        #endregion

        #region Properties

        public bool IsProratedQuantityAdjustmentOpen
        {
            get { return _isProratedQuantityAdjustmentOpen; }
            set
            {
                _isProratedQuantityAdjustmentOpen = value;                
                RaisePropertyChanged(() => IsProratedQuantityAdjustmentOpen);

                // Every open or close resets the mode, so each session starts at NoAdjustment and
                // no earlier choice carries over.
                ProratedQuantityAdjustmentMode = CompoundProratedQuantityAdjustmentMode.NoAdjustment;
            }
        }

        public CompoundProratedQuantityAdjustmentMode ProratedQuantityAdjustmentMode
        {
            get { return _proratedQuantityAdjustmentMode; }
            set
            {
                _proratedQuantityAdjustmentMode = value;
                RaisePropertyChanged(() => ProratedQuantityAdjustmentMode);
            }
        }

        #endregion Properties

        #region Commands

        public DelegateCommand OkCommand { get; }

        protected void OkCommandExecute()
        {
            ClosePopup();
        }

        public DelegateCommand CancelCommand { get; }

        protected void CancelCommandExecute()
        {
            // Cancel closes without calling the parent, so no adjustment is applied.
            ClosePopup(isCancel: true);
        }

        private void ClosePopup(bool isCancel = false)
        {
            if (!isCancel)
            {
                // ParentViewModel must be set before OK; the mode is read before closing resets it
                // to NoAdjustment.
                ParentViewModel.DoProratedQuantityAdjustment(ProratedQuantityAdjustmentMode);
            }
            // Closing goes through the property so the mode reset and change notification happen
            // here too.
            IsProratedQuantityAdjustmentOpen = false;
        }
                
        #endregion
    }
}
