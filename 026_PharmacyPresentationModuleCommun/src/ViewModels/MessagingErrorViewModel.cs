/*
 * Shows a messaging error banner and an optional reconnect action. RefreshResponse stores the
 * latest exception and notifies TextError and VisibilityState, so the banner is visible exactly
 * while an exception is held and its text comes from ExceptionCustomMessageHelper.GetUserMessage.
 * ReconnectCommand is enabled only while a Reconnect action is assigned, and assigning one
 * refreshes the command. Both navigation overrides throw RequestNavigateDeprecatedException, so
 * navigating to this view model fails.
 */
using System;
using System.Linq.Expressions;
using System.Windows;
using Infrastructure.Common.Exception;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Module.Communications.Interface;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Common.Helper;
namespace Pharmacy.Presentation.Module.Communications.ViewModels
{
    public class MessagingErrorViewModel : ContainerViewModel, IMessagingErrorViewModel
    {
        private Action _reconnect;

        public DelegateCommand ReconnectCommand { get; private set; }

        public MessagingErrorViewModel()
            : base(typeof(MessagingErrorViewModel).Name)
        {
            ReconnectCommand = new DelegateCommand(DoReconnect, CanDoReconnect);
        }

        private void DoReconnect()
        {
            // Guards against the action being cleared between CanExecute and Execute.
            if (Reconnect != null)
            {
                Reconnect();
            }
        }

        private bool CanDoReconnect()
        {
            return CanReconnect;
        }


        public bool CanReconnect
        {
            get { return Reconnect != null; }
        }

        private Exception MessagingException { get; set; }

        public void RefreshResponse(Exception exception)
        {
            MessagingException = exception;
            // Both properties are computed from MessagingException, so both are re-raised; passing
            // null collapses the banner.
            RaisePropertyChanged(()=>TextError);
            RaisePropertyChanged(() => VisibilityState);
        }
        
        public Action Reconnect
        {
            get { return _reconnect; }
            set
            {
                // Assigning the same delegate raises nothing.
                if (Equals(value, _reconnect)) return;
                _reconnect = value;
                RaisePropertyChanged(() => Reconnect);
                RaisePropertyChanged(() => CanReconnect);
                // The command's enabled state follows CanReconnect, which depends on this action.
                ReconnectCommand.RaiseCanExecuteChanged();
            }
        }

        public override void OnLanguageChange(System.Globalization.CultureInfo culture)
        {
            // The message is re-read so GetUserMessage can produce it under the new culture.
            RaisePropertyChanged(() => TextError);
        }

        public Visibility VisibilityState
        {
            get
            {
                if (MessagingException != null)
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }

        public string TextError
        {
            get { return ExceptionCustomMessageHelper.GetUserMessage(MessagingException); }
        }

        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }
    }
}
