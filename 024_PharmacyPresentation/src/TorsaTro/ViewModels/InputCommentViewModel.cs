/*
 * Backs a comment dialog for one ERAR, reached by navigation with the ERAR response under the
 * Binding parameter key. Whether a comment is required depends on the bound ERAR's state. Both
 * commands end in SendResponse, which raises CancelERarEvent with a flag and the trimmed comment
 * and then clears the text. Loading a new ERAR refreshes every bound property, and both Load and
 * Comment changes re-evaluate whether ProcessCommand can execute.
 */
using System;
using System.ComponentModel;
using Pharmacy.Presentation.TorsaTro.Interface;
using Pharmacy.Presentation.Container;
using Pharmacy.DataContract.TorsaTro;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Presentation.TorsaTro.Container.Event;
using Pharmacy.Presentation.TorsaTro.Container.Event.Argument;
using Pharmacy.Presentation.ViewModelService;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.DataContract.TorsaTro.Enum;
using Pharmacy.Presentation.TorsaTro.Container.Parameter;

namespace Pharmacy.Presentation.TorsaTro.ViewModels
{
    [TypeConverter(typeof(Pharmacy.Presentation.ViewModelService.Converter.ViewModelConverter<InputCommentViewModel, IInputCommentViewModel>))]
    public class InputCommentViewModel : ContainerViewModel<TorsaTroGetERarResponseDataContract>, IInputCommentViewModel
    {
        #region Delegate command
        public DelegateCommand CloseWindowCommand { get; private set; }
        public DelegateCommand ProcessCommand { get; private set; }
        #endregion

        #region Propeties

        private string _comment;
        #endregion

        #region Constructor
        /// <summary>
        /// Commands are created before SetDefaultValues, because it calls RaiseCanExecuteChanged on
        /// ProcessCommand.
        /// </summary>
        public InputCommentViewModel()
            : base(typeof(InputCommentViewModel).Name)
        {
            CloseWindowCommand = new DelegateCommand(DoCloseWindow);
            ProcessCommand = new DelegateCommand(DoProcessCommand, CanDoProcessCommand);
            SetDefaultValues();
        }
        #endregion
        #region Methods
        private bool IsCommentRequired()
        {
            // A comment is needed only when the bound ERAR's state is Sent or Closed. In any other
            // state, ProcessCommand is enabled even with an empty comment.
            return GetValue(() => Binding.Erar.State == TorsaTroERarState.Sent || Binding.Erar.State == TorsaTroERarState.Closed);
        }
        private bool IsCommentOk()
        {
            return (!IsCommentRequired()|| (IsCommentRequired() && !string.IsNullOrEmpty(TrimmedComment)));
        }
        private bool CanDoProcessCommand()
        {
            return IsCommentOk();
        }
        private void DoProcessCommand()
        {
            SendResponse(true);
        }
        private void DoCloseWindow()
        {
            SendResponse(false);
        }
        internal void SendResponse(bool cancelled)
        {
            // The event is built from TrimmedComment before SetDefaultValues clears Comment.
            // Reversing the order would always send a null comment.
            Raise(new TorsaTroViewModelEvent.CancelERarEvent(this,new CancelERarArgument()
            {
                IsCancelled = cancelled,
                Comment =TrimmedComment
            }));
            SetDefaultValues();
        }
        private void SetDefaultValues()
        {
            Comment = null; 
            ((DelegateCommandBase)ProcessCommand).RaiseCanExecuteChanged();
        }

        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            // Only Navigate requests target this view model; every other request type is declined.
            if (requestType == NavigationRequestType.Navigate)
            {
                return true;
            }
            return false;
        }
        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            if (requestType == NavigationRequestType.Navigate)
            {
                // Without a Binding entry, navigation fails and nothing is loaded. The entry must
                // be a TorsaTroGetERarResponseDataContract, or the cast throws
                // InvalidCastException.
                if (parameterCollection.ContainsKey(TorsaTroParameter.ParameterBinding))
                {
                    Load((TorsaTroGetERarResponseDataContract)parameterCollection[TorsaTroParameter.ParameterBinding]);
                    return new NavigationResult(true);
                }
                return new NavigationResult(false);
            }
            return new NavigationResult(false);
        }

        private void Load(TorsaTroGetERarResponseDataContract parameter)
        {
            Binding = parameter;
            // An empty property name signals that every property changed, so bindings re-read
            // CommentRequired for the new ERAR before the command is re-evaluated.
            RaisePropertyChanged(string.Empty);
            ((DelegateCommandBase)ProcessCommand).RaiseCanExecuteChanged();
        }

        private string TrimmedComment
        {
            get { return Comment == null ? null : Comment.Trim(); }
        }
        #endregion

        public string Comment
        {
            get { return _comment; }
            set
            {
                // Skipping equal values avoids redundant notifications. Each real change re-checks
                // ProcessCommand, so typing "  " under a Sent ERAR leaves it disabled.
                if (value == _comment)
                    return;

                _comment = value;
                RaisePropertyChanged(() => this.Comment);
                ((DelegateCommandBase)ProcessCommand).RaiseCanExecuteChanged();
            }
        }

        public bool CommentRequired
        {
            get { return IsCommentRequired(); }
        }
    }
}
