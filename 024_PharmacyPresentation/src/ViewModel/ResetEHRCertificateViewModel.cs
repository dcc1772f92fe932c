/*
 * Clears the active user's certificate serial number and DisPin through a lazily resolved
 * controller, then sets ReloadEHRConnection and invokes the close callback. Cancel only invokes
 * the callback.
 */
using Infrastructure.DataContract;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.Controller.Interfaces;
using Microsoft.Practices.Prism.Commands;
using System;
using System.Windows.Input;

namespace Pharmacy.Presentation.ViewModel
{
    public class ResetEHRCertificateViewModel : CompositeViewModel
    {
        private readonly Lazy<ICreateUserResetPasswordBaseViewModelController> _createUserResetPasswordBaseViewModelController;
        private readonly DelegateCommand _resetCommand;
        private readonly DelegateCommand _cancelCommand;

        /// <summary>
        /// Both commands invoke this, so it must be assigned before either one runs.
        /// </summary>
        public Action CloseAction { get; set; }
        public bool ReloadEHRConnection { get; set; }

        protected ICreateUserResetPasswordBaseViewModelController CreateUserResetPasswordBaseViewModelController
        {
            get { return _createUserResetPasswordBaseViewModelController.Value; }
        }

        /// <summary>
        /// The controller func runs only when a reset first needs the controller.
        /// </summary>
        public ResetEHRCertificateViewModel(Func<ICreateUserResetPasswordBaseViewModelController> createUserResetPasswordBaseViewModelControllerFunc)
        {
            _resetCommand = new DelegateCommand(ResetExecute);
            _cancelCommand = new DelegateCommand(CancelExecute);
            _createUserResetPasswordBaseViewModelController = new Lazy<ICreateUserResetPasswordBaseViewModelController>(createUserResetPasswordBaseViewModelControllerFunc);
        }

        public ICommand ResetCommand
        {
            get { return _resetCommand; }
        }

        private void ResetExecute()
        {
            // Reads the current user record, clears the two EHR fields, saves it and only then
            // marks the reload, so a failing update leaves ReloadEHRConnection unchanged.
            var applicationUserDataContract = CreateUserResetPasswordBaseViewModelController.ReadApplicationUser(ViewModelFactory.ApplicationContext.ActiveUser.UserUid);
            applicationUserDataContract.CertificateSerialNumber = null;
            applicationUserDataContract.DisPin = null;
            CreateUserResetPasswordBaseViewModelController.UpdateApplicationUser(applicationUserDataContract);
            ReloadEHRConnection = true;
            CloseAction();
        }

        public ICommand CancelCommand
        {
            get { return _cancelCommand; }
        }

        /// <summary>
        /// Closes without touching the user, so ReloadEHRConnection keeps its previous value.
        /// </summary>
        private void CancelExecute()
        {
            CloseAction();
        }
    }
}
