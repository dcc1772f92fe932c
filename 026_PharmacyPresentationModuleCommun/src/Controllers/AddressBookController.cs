/*
 * Keeps an in-memory, observable list of the current user's address book contacts and sends every
 * add, update and delete to the messaging controller on a background task. Add and delete change
 * the list on the UI dispatcher and start the server call from inside that same dispatched action,
 * so the local change always comes before the request. Update only sends the request and leaves
 * the list alone. The user name is read from the current user context once, at construction.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Threading;
using Pharmacy.Presentation.Module.Communications.Controllers.Interfaces;
using Microsoft.Practices.Prism.ViewModel;
using Pharmacy.Presentation.Module.Communications.Models;
using Infrastructure.WPF.Helpers;
using Infrastructure.Common;
using Infrastructure.Common.Thread;
using Infrastructure.Client.Security;
using CommonServiceLocator;
using Infrastructure.DataContract;

namespace Pharmacy.Presentation.Module.Communications.Controllers
{
    public class AddressBookController : NotificationObject, IAddressBookController
    {
        readonly IMessagingController _messagingController;

        public string UserName { get; protected set; }
        /// <summary>
        /// Resolved through the service locator on every access, so it always reflects whichever
        /// user context is current at that moment.
        /// </summary>
        public IUserContext UserContext { get { return ServiceLocator.Current.GetInstance<IUserContextManager>().Current; } }

        private ObservableCollection<Contact> _contacts = new ObservableCollection<Contact>();
        public ObservableCollection<Contact> Contacts
        {
            get
            {
                return _contacts;
            }
            set
            {
                // Assigning the same instance again is ignored, so no PropertyChanged is raised
                // for it.
                if (_contacts == value)
                {
                    return;
                }
                _contacts = value;
                RaisePropertyChanged(() => Contacts);
            }
        }

        public AddressBookController(IMessagingController messagingController)
        {
            _messagingController = messagingController;
            // Needs a current user context when the controller is built; later changes of user are
            // not picked up by UserName.
            UserName = UserContext.UserName;

            // Invoke blocks until the UI thread has run the action. It sets the field directly, so
            // no PropertyChanged is raised here.
            Infrastructure.WPF.Helpers.UI.Dispatcher.Invoke(() =>
            {
                this._contacts = new ObservableCollection<Contact>();
            });
        }

        public void AddContact(Contact contact)
        {
            Infrastructure.WPF.Helpers.UI.Dispatcher.BeginInvoke(new Action(() =>
            {
                // A contact with a null or empty user name is filed under the current user's name
                // before it is stored or sent.
                if (string.IsNullOrEmpty(contact.Username))
                {
                    contact.Username = UserName;
                }
                _contacts.Add(contact);

                // The server request starts only after the contact is already in the list, and its
                // result is never awaited or checked.
                TaskManager.StartNew(taskParameter => _messagingController.AddAddressBookContact(contact.ToDataContract()),
                             new TaskParameter());
            })
            );
        }

        public void UpdateContact(Contact contact)
        {

            TaskManager.StartNew(taskParameter => _messagingController.UpdateAddressBookContact(contact.ToDataContract()),
                             new TaskParameter());
        }

        public void DeleteContact(Contact contact)
        {
            Infrastructure.WPF.Helpers.UI.Dispatcher.BeginInvoke(new Action(() =>
            {
                _contacts.Remove(contact);
                // The contact leaves the local list before the delete request is started, so the
                // view updates even if the server call fails.
                TaskManager.StartNew(taskParameter => _messagingController.DeleteAddressBookContact(contact.ToDataContract()),
                             new TaskParameter());
            })

            );
        }
    }
}
