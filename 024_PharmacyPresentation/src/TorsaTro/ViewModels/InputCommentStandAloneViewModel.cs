/*
 * Backs a stand-alone comment dialog that requires a non-blank comment before ProcessCommand can
 * run. Both commands end in SendResponse, which hands a flag and the trimmed comment to
 * CloseWindowEvent subscribers and then clears the text. Every Comment change re-evaluates whether
 * ProcessCommand can execute, so the command's state follows the typed text.
 */
using System;
using System.ComponentModel;
using Pharmacy.Presentation.TorsaTro.Interface;
using Pharmacy.Presentation.Container;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Presentation.TorsaTro.Container.Event;
using Pharmacy.Presentation.TorsaTro.Container.Event.Argument;
using Pharmacy.DataContract.TorsaTro;
using Pharmacy.DataContract.TorsaTro.Enum;

namespace Pharmacy.Presentation.TorsaTro.ViewModels
{
    [TypeConverter(typeof(Pharmacy.Presentation.ViewModelService.Converter.ViewModelConverter<InputCommentStandAloneViewModel, IInputCommentViewModel>))]
    public class InputCommentStandAloneViewModel : ContainerViewModel, IInputCommentStandAloneViewModel
    {
        #region Delegate command
        public DelegateCommand CloseWindowCommand { get; private set; }
        public DelegateCommand ProcessCommand { get; private set; }
        #endregion

        #region Propeties

        private string _comment;
        #endregion

        #region Event
        public event Action<bool,String> CloseWindowEvent;
        #endregion
        #region Constructor
        /// <summary>
        /// The commands must exist before SetDefaultValues runs, because it calls
        /// RaiseCanExecuteChanged on ProcessCommand, and so does the Comment setter.
        /// </summary>
        public InputCommentStandAloneViewModel()
            : base(typeof(InputCommentStandAloneViewModel).Name)
        {
            CloseWindowCommand = new DelegateCommand(DoCloseWindow);
            ProcessCommand = new DelegateCommand(DoProcessCommand, CanDoProcessCommand);
            SetDefaultValues();
        }
        #endregion
        #region Methods
        private bool IsCommentRequired()
        {
            // Always true, so CanDoProcessCommand reduces to having a non-blank comment. For
            // example, "  " trims to "" and keeps ProcessCommand disabled.
            return true;
        }
        private bool IsCommentOk()
        {
            return (!IsCommentRequired() || (IsCommentRequired() && !string.IsNullOrEmpty(TrimmedComment)));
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
        /// <summary>
        /// The trimmed comment is read before SetDefaultValues clears Comment. With no subscriber
        /// the event is skipped, but the text is still reset.
        /// </summary>
        internal void SendResponse(bool cancelled)
        {
            if (CloseWindowEvent != null) CloseWindowEvent(cancelled, TrimmedComment);
            SetDefaultValues();
        }
        private void SetDefaultValues()
        {
            Comment = null; 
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
                // Skipping equal values avoids redundant notifications. Each real change
                // re-evaluates whether ProcessCommand can run.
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
