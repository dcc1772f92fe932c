using Infrastructure.WPF.ViewModelService.Validation;
using Pharmacy.Presentation.Container.Interface;
using System;
using System.ComponentModel;
using System.Linq;

namespace Pharmacy.Presentation.Module.Communications.Interface
{
    /// <summary>
    /// Shows a messaging server error and can offer a reconnect action.
    /// </summary>
    public interface IMessagingErrorViewModel
        : IContainerViewModel, IValidationNotyfierAware, IValidationErrorAware, INotifyPropertyChanged
    {
        /// <summary>
        /// Update the status of view based on an exception.
        /// </summary>
        /// <param name="exception">The exception received from Server.</param>
        void RefreshResponse(Exception exception);

        /// <summary>
        /// The <<TextError>> is set by RefreshResponse for one of the known error.
        /// </summary>
        string TextError { get; }

        /// <summary>
        /// The Reconnect delegate can be set by the controller to be executed if the user click on the "Reconnect" button. (As associated command)
        /// </summary>
        Action Reconnect { get; set; }
    }
}
