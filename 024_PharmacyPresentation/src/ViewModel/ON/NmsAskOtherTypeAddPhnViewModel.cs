/*
 * Backs a small dialog that asks for a PHN and reports the result through
 * NmsAskOtherTypeAddPhnEvent. An event with IsOpen true clears the entry and hides the validation
 * message. OK checks for exactly ten digits. It either shows the message or publishes IsOpen false
 * together with the Phn. Cancel publishes IsOpen false with no Phn.
 */
using Infrastructure.DataContract.Common;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Workflow;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.PrismEvent;
using System;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using System.Windows.Input;

namespace Pharmacy.Presentation.ViewModel.ON
{
    public class NmsAskOtherTypeAddPhnViewModel : CompositeViewModel
    {
        private readonly DelegateCommand _okCommand;
        private readonly ICommand _cancelCommand;

        private string _phn;

        public NmsAskOtherTypeAddPhnViewModel()
        {
            _okCommand = new DelegateCommand(DoOk, CanOkExecute);
            _cancelCommand = new DelegateCommand(DoCancel);
            IsMessageVisible = false;
            // Only opening events reset the dialog, so a reopened dialog starts empty with no
            // message shown.
            EventManager.Subscribe<NmsAskOtherTypeAddPhnEvent>(s =>
            {
                if(s.IsOpen)
                {
                    Phn = string.Empty;
                    IsMessageVisible = false;
                    RaisePropertyChanged(() => Phn);
                    RaisePropertyChanged(() => IsMessageVisible);
                }
            });
        }

        public string Phn
        {
            get
            {
                return _phn;
            }

            set
            {   
                // Only a real change re-evaluates whether OK can execute.
                if (value != _phn)
                {
                    _phn = value;

                    if (_okCommand != null)
                        _okCommand.RaiseCanExecuteChanged();
                }
            }
        }

        public bool IsMessageVisible
        {
            get; set;
        }

        public DelegateCommand OkCommand
        {
            get
            {
                return _okCommand;
            }
        }

        public ICommand CancelCommand
        {
            get
            {
                return _cancelCommand;
            }
        }

        public void DoOk()
        {
            // Example: "1234567890" passes. "12345" or "123456789a" shows the message and
            // publishes nothing.
            var regex = new Regex("^[0-9]{10}$");
            if (string.IsNullOrEmpty(Phn) ||
                !regex.IsMatch(Phn))
            {
                IsMessageVisible = true;
                RaisePropertyChanged(() => IsMessageVisible);
                return;
            }

            EventManager.Publish(new NmsAskOtherTypeAddPhnEvent
            {
                IsOpen = false,
                Phn = Phn
            });
        }

        protected virtual bool CanOkExecute()
        {
            // OK is enabled for any non-empty text. The ten-digit format is checked only in DoOk.
            return !string.IsNullOrEmpty(Phn) && Phn.Length >0;
        }

        public void DoCancel()
        {
            // The event carries no Phn, so a listener that needs one can tell a cancel apart from
            // a confirmed entry.
            EventManager.Publish(new NmsAskOtherTypeAddPhnEvent
            {
                IsOpen = false
            });
        }
    }
}
