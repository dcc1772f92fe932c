/*
 * Keeps a message's attachments in one object collection that holds both AttachmentDataContract
 * files and SecureMailPrescription items. Every access to the collection takes _attachmentsLock.
 * Changes raise PropertyChanged for Attachments and ContainsAttachments, and these notifications
 * are raised outside the lock. A file added through the dialog or the overload is first checked by
 * MessagingHelper against a configured maximum count, and a failed check shows a warning.
 * SetAttachments and SetSecureMailPrescriptions each replace one kind of item and keep the other.
 * The remove command calls OnRemoveAttachments after it removes an item, and the get command
 * raises a show event for an attachment that is in the collection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Messaging.MailDataContract;
using Infrastructure.DataContract.Messaging.SecureMail;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Win32;
using Pharmacy.Common.Helper;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Module.Communications.Events;
using Pharmacy.Presentation.Module.Communications.Interface;
using Pharmacy.Presentation.Module.Communications.Mvvm.DialogServices;

using AttachmentDataContract = Infrastructure.DataContract.Messaging.MailDataContract.AttachmentDataContract;
using AttachmentDisplayViewModelResources = Pharmacy.Presentation.Module.Communications.ViewModels.Resources.AttachmentDisplayViewModel;
using Infrastructure.WPF;
#pragma warning disable 67

namespace Pharmacy.Presentation.Module.Communications.ViewModels
{
    public class AttachmentDisplayViewModel : ContainerViewModel, IAttachmentDisplayViewModel
    {
        #region Constructor

        public AttachmentDisplayViewModel()
            : base(typeof(AttachmentDisplayViewModel).Name)
        {
            // In the designer both commands are no-ops, so nothing touches the attachment
            // collection.
            RemoveAttachmentCommand = Infrastructure.WPF.Helpers.UI.IsInDesignMode ? 
                                      new DelegateCommand<object>(param =>
                                                                      {
                                                                      }) :
                                      new DelegateCommand<object>(RemoveAttachmentCommandExecute);

            GetAttachmentCommand = Infrastructure.WPF.Helpers.UI.IsInDesignMode ? 
                                   new DelegateCommand<object>(param => 
                                                                   {
                                                                   }) :
                                   new DelegateCommand<object>(GetAttachmentCommandExecute);
		}
		
		#endregion

		#region CanManageAttachments property (bool, two-way)

		private bool _canManageAttachments;

		public bool CanManageAttachments
		{
			get { return _canManageAttachments; }
			set
			{
				// The setter has no equality check, so every assignment raises a notification,
				// even one with an unchanged value.
				_canManageAttachments = value;
				RaisePropertyChanged(() => CanManageAttachments);
			}
		}

        #endregion

        #region Attachments

        /// <summary>
        /// Stays null until the first attachment is added or a setter runs. Items can be of either
        /// kind, so readers filter them by type.
        /// </summary>
        private ObservableCollection<object> _attachments;
        private readonly object _attachmentsLock = new object();

        /// <summary>
        /// The dialog filter offers only PDF files, and Multiselect is false, so FileNames has at
        /// most one entry. Cancelling the dialog adds nothing.
        /// </summary>
        public void AddAttachment()
        {
            var files = AttachmentDisplayViewModelResources.PdfFiles + "|*.pdf";
            var openFileDialog = new OpenFileDialog
                                 {
                                     DefaultExt = "*.*",
                                     Title = AttachmentDisplayViewModelResources.InsertFile,
                                     Filter = files,
                                     Multiselect = false,
                                     InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal)
                                 };
            bool? result = openFileDialog.ShowDialog();
            if (result.HasValue && result.Value)
            {
                foreach (string name in openFileDialog.FileNames)
                {

                    var newAttachment = new AttachmentDataContract(name);
                    AddAttachment(newAttachment);
                }
            }
        }

        /// <summary>
        /// Validation and insertion share one lock, so the count check and the Add cannot
        /// interleave with other lock holders. Warnings are shown only after the lock is released.
        /// </summary>
        public void AddAttachment(AttachmentDataContract newAttachment)
        {
            var error = MessagingHelper.NewAttachmentValidationResult.Valid;
            // Read once, before the lock. The same value is used for validation and for the
            // too-many-attachments message.
            var maxNumberOfAttachments = this.GetMaxNumberOfAttachments();
            {
                lock (_attachmentsLock)
                {
                    if (_attachments == null)
                        _attachments = new ObservableCollection<object>();

                    error = MessagingHelper.ValidateNewAttachment(_attachments, newAttachment, maxNumberOfAttachments);
                    if (error == MessagingHelper.NewAttachmentValidationResult.Valid)
                        _attachments.Add(newAttachment);
                }

                // Results without a case here, such as Valid, show no message.
                switch (error)
                {
                    case MessagingHelper.NewAttachmentValidationResult.BadExtension:
                        var messageBoxPrompt = new MessageBoxPrompt();
                        messageBoxPrompt.ShowWarning(this, AttachmentDisplayViewModelResources.BadExtension);
                        break;

                    case MessagingHelper.NewAttachmentValidationResult.MaxSizeReached:
                        messageBoxPrompt = new MessageBoxPrompt();
                        messageBoxPrompt.ShowWarning(this,
                                                     String.Format(AttachmentDisplayViewModelResources.MaxSizeReached, 10L));
                        break;

                    case MessagingHelper.NewAttachmentValidationResult.NumberOfAttachmentReached:
                        messageBoxPrompt = new MessageBoxPrompt();
                        messageBoxPrompt.ShowWarning(this, 
                                                     String.Format(AttachmentDisplayViewModelResources.NumberOfAttachmentReached, maxNumberOfAttachments));
                        break;
                }
            }

            // Update the UI
            RaisePropertyChanged(() => Attachments); // Notify a collection refresh
            RaisePropertyChanged(() => ContainsAttachments); // Collection set has changed - need to notify of this property changing
        }

        /// <summary>
        /// A missing, empty or non-numeric configuration value produces null, and null is passed
        /// unchanged to ValidateNewAttachment.
        /// </summary>
        private int? GetMaxNumberOfAttachments()
        {
            var maxNumberOfAttachmentsConfig = ViewModelFactory.ApplicationContext.GetConfiguration(ConfigurationProperty.FaxMaximumNumberOfAttachedFiles);

            if (maxNumberOfAttachmentsConfig != null && !string.IsNullOrEmpty(maxNumberOfAttachmentsConfig.Value))
            {
                if (int.TryParse(maxNumberOfAttachmentsConfig.Value, out var i))
                    return i;
            }

            return null;
        }

        /// <summary>
        /// Returns a new list of only the file attachments. It returns null when there are no items
        /// at all, but an empty list when the collection holds only prescriptions.
        /// </summary>
        public List<AttachmentDataContract> FileAttachments
		{
			get
			{
                lock (_attachmentsLock)
                {
                    if (_attachments != null && _attachments.Any())
                        return _attachments.OfType<AttachmentDataContract>().ToList();

                    return null;
				}
			}
		}

        /// <summary>
        /// Mirrors FileAttachments: a collection holding only files gives a wrapper with an empty
        /// Prescriptions list, not null.
        /// </summary>
        public SecureMailPrescriptions SecureMailPrescriptions
        {
            get
            {
               lock (_attachmentsLock)
                {
                    if (_attachments != null && _attachments.Any())
                        return new SecureMailPrescriptions() { Prescriptions = _attachments.OfType<SecureMailPrescription>().ToList() };

                    return null;
				}
			}
		}

		public DelegateCommand<object> RemoveAttachmentCommand
		{
            get; protected set;
		}

        public DelegateCommand<object> GetAttachmentCommand
        {
            get;
            protected set;
        }

		/// <summary>
		/// Removes the item only if it is in the collection. The notifications and the callback run
		/// outside the lock, and only when something was removed.
		/// </summary>
		private void RemoveAttachmentCommandExecute(object param)
		{
			bool changed = false;
			lock (_attachmentsLock)
			{
                if (param != null && _attachments != null && _attachments.Contains(param))
				{
					_attachments.Remove(param);
					changed = true;
				}
			}

			if (changed)
			{
				RaisePropertyChanged(() => ContainsAttachments);  // Collection set has changed - need to notify of this property changing
				RaisePropertyChanged(() => Attachments); // Notify a collection refresh
                // The callback is optional and runs only after a successful removal.
                if (OnRemoveAttachments != null)
                {
                    OnRemoveAttachments();
                }
            }
		}

        private void GetAttachmentCommandExecute(object param)
        {
            // Only AttachmentDataContract items can be shown; any other parameter becomes null and
            // no event is raised.
            var attachment = param as AttachmentDataContract;
            bool found = false;
            lock (_attachmentsLock)
            {
                if (attachment != null)
                {
                    found = _attachments.Contains(attachment);
                }
            }

            if (found)
                Raise(new AttachmentDisplayViewModelEvent.ShowAttachmentEvent(this, attachment));
        }

        /// <summary>
        /// True when the collection holds at least one item of either kind.
        /// </summary>
        public bool ContainsAttachments 
        { 
            get 
            {
                lock (_attachmentsLock)
                    return _attachments != null && _attachments.Any();
            } 
        }
        
        /// <summary>
        /// Returns a new list of the items that are not of type T, in their original order. Except
        /// yields distinct elements, so duplicate remaining items collapse to one.
        /// </summary>
        private List<object> GetAttachmentsWithoutType<T>() where T : class
        {
            List<object> result = null;
            lock (_attachmentsLock)
            {
                if (_attachments != null && _attachments.Any())
                {
                    result = _attachments.Except(_attachments.OfType<T>())
                                         .ToList();
                }
            }


            // Callers can call AddRange directly, because the result is never null.
            return result ?? (result = new List<object>());
        }

        /// <summary>
        /// Replaces all file attachments and keeps the prescriptions, which come first, followed by
        /// the new files. For example, [P1, F1] with [F2, F3] becomes [P1, F2, F3]. A null or empty
        /// list simply removes every file.
        /// </summary>
        public void SetAttachments(List<AttachmentDataContract> attachments)
        {
            // first remove all normal attachments
            var tmpAttachments = GetAttachmentsWithoutType<AttachmentDataContract>();

            // then add new attachments
            if (attachments != null && attachments.Any())
                tmpAttachments.AddRange(attachments);

            lock (_attachmentsLock)
            {
                // A new collection instance replaces the old one, so bindings learn of the change
                // through the Attachments notification rather than through collection-change
                // events.
                _attachments = new ObservableCollection<object>(tmpAttachments);
            }

            RaisePropertyChanged(() => Attachments); // Collection set has changed - need to notify of this property changing
            RaisePropertyChanged(() => ContainsAttachments); // Collection set has changed - need to notify of this property changing
        }

        /// <summary>
        /// Mirrors SetAttachments: [P1, F1] with prescriptions {P2} becomes [F1, P2]. A null
        /// wrapper or a null or empty list removes every prescription.
        /// </summary>
        public void SetSecureMailPrescriptions(SecureMailPrescriptions secureMailPrescriptions)
        {
            // first remove all secure mail attachments
            var tmpAttachments = GetAttachmentsWithoutType<SecureMailPrescription>();

            // then add new attachments
            if (secureMailPrescriptions != null && secureMailPrescriptions.Prescriptions != null &&
                secureMailPrescriptions.Prescriptions.Any())
                tmpAttachments.AddRange(secureMailPrescriptions.Prescriptions);

            lock (_attachmentsLock)
            {
                _attachments = new ObservableCollection<object>(tmpAttachments);
            }

            RaisePropertyChanged(() => Attachments); // Collection set has changed - need to notify of this property changing
            RaisePropertyChanged(() => ContainsAttachments); // Collection set has changed - need to notify of this property changing
        }

        public ObservableCollection<object> Attachments
        {
            get
            {
                // Returns the live collection itself, not a copy.
                lock (_attachmentsLock)
                    return _attachments;
            }
            set
            {
                lock (_attachmentsLock)
                {
                    // ObservableCollection does not override Equals, so only a different instance
                    // counts as a change.
                    if (Equals(value, _attachments)) return;
                    _attachments = value;
                }
                RaisePropertyChanged(() => Attachments); // Collection set has changed - need to notify of this property changing
                RaisePropertyChanged(() => ContainsAttachments); // Collection set has changed - need to notify of this property changing
            }
        }

        #endregion // Attachments

        /// <summary>
        /// Called by the remove command after it has removed an item.
        /// </summary>
        public Action OnRemoveAttachments { get; set; }
    }

}
