using System.ComponentModel;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Event.Transaction;
using Pharmacy.Presentation.Container.Interface.Transaction;
using Pharmacy.Presentation.ViewModelService.Converter;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels
{
    /// <summary>
    /// Confirmation asked before the DIS transactions are sent; each button closes it with a
    /// DisTransactionConfirmationCloseEvent that names the button.
    /// </summary>
    [TypeConverter(typeof(ViewModelConverter<DisTransactionConfirmationViewModel, IDisTransactionConfirmationViewModel>))]
    public class DisTransactionConfirmationViewModel : ContainerViewModel, IDisTransactionConfirmationViewModel
    {
        #region Constructor

        public DisTransactionConfirmationViewModel()
            : base(typeof(DisTransactionConfirmationViewModel).Name)
        {
            ContinueCommand = new DelegateCommand(() => Close(ButtonSelection.Continue));
            CancelCommand = new DelegateCommand(() => Close(ButtonSelection.Cancel));
        }

        #endregion

        #region Commands

        public DelegateCommand ContinueCommand { get; private set; }

        public DelegateCommand CancelCommand { get; private set; }

        #endregion

        #region Methods

        private void Close(ButtonSelection buttonSelection)
        {
            Raise(new DisTransactionConfirmationCloseEvent(this, new DisTransactionConfirmationArgument { ButtonSelected = buttonSelection }));
        }

        #endregion
    }
}
