/*
 * View model that exposes disclaimer text for binding and an accept command. Running that command
 * records acceptance and sets the inherited IsOpen to false, which a bound view can react to by
 * closing.
 */
using System.Linq.Expressions;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;

namespace Pharmacy.Presentation.ViewModel
{
    public class DisclaimerViewModel : BaseViewModel
    {
        private ICommand _acceptCommand;

        private string _disclaimerText;

        /// <summary>
        /// This starts false, and the protected setter means only this class or its subclasses can
        /// mark acceptance.
        /// </summary>
        public bool HasAcceptedDisclaimer { get; protected set; }

        public DisclaimerViewModel()
        {
            _acceptCommand = new DelegateCommand(AcceptDisclaimer);
        }

        public ICommand AcceptCommand
        {
            get { return _acceptCommand; }
        }

        public string DisclaimerText
        {
            get
            {
                return _disclaimerText;
            }
            set
            {
                _disclaimerText = value;
                RaisePropertyChanged(() => DisclaimerText);
            }
        }

        /// <summary>
        /// This is reached only through AcceptCommand.
        /// </summary>
        private void AcceptDisclaimer()
        {
            HasAcceptedDisclaimer = true;
            IsOpen = false;
        }
    }
}
