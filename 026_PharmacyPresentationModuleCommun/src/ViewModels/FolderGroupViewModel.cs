/*
 * Tracks one pending request to add a folder to a group, so the command cannot be issued again
 * until that folder has been created. Running the command publishes an AddFolderToGroupEvent,
 * keeps that event's tag and disables the command. A FolderCreatedEvent carrying the same tag
 * clears the tag and enables the command again. Both visibility properties start collapsed and
 * raise a change notification only when their value actually changes.
 */
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Presentation.Module.Communications.Events;
using Pharmacy.Presentation.ViewModel;
using System;
using System.ComponentModel.Composition;
using System.Windows;

namespace Pharmacy.Presentation.Module.Communications.ViewModels
{
    [Export]
    public class FolderGroupViewModel : BaseViewModel
    {
        public DelegateCommand AddFolderToGroupCommand { get; private set; }

        /// <summary>
        /// Tag of the outstanding request; null means nothing is pending, and that is the only
        /// condition CanExecute checks.
        /// </summary>
        private Guid? _currentTag;

        public FolderGroupViewModel()
        {
            HeaderVisibility = Visibility.Collapsed;
            AddFolderButtonVisibility = Visibility.Collapsed;

            AddFolderToGroupCommand = new DelegateCommand(AddFolderToGroupCommandExecute, AddFolderToGroupCommandCanExecute);

            // The FolderCreatedEvent subscription is skipped when the UI reports design mode, so
            // the command never re-enables there.
            if (!Infrastructure.WPF.Helpers.UI.IsInDesignMode)
            {
                EventManager.Subscribe<FolderCreatedEvent>(e => FolderCreated(e.Tag));
            }
        }

        private void AddFolderToGroupCommandExecute()
        {
            var events = new AddFolderToGroupEvent();
            // The tag is stored before publishing, so a FolderCreatedEvent raised synchronously
            // while Publish runs already finds a matching tag.
            _currentTag = events.Tag;
            EventManager.Publish(events);
            // Re-queries CanExecute now that a tag is pending, which disables any bound button.
            AddFolderToGroupCommand.RaiseCanExecuteChanged();
        }

        private bool AddFolderToGroupCommandCanExecute()
        {
            return !_currentTag.HasValue;
        }

        private void FolderCreated(Guid tag)
        {
            // Ignores the event when nothing is pending or the tag differs. For example, with tag
            // A pending, an event with tag B returns here, while an event with tag A clears the
            // tag.
            if (!_currentTag.HasValue || tag != _currentTag.Value)
            {
                return;
            }

            _currentTag = null;
            AddFolderToGroupCommand.RaiseCanExecuteChanged();
        }

        private Visibility _headerVisibility;
        public Visibility HeaderVisibility
        {
            get { return _headerVisibility; }
            set
            {
                if (value == _headerVisibility)
                    return;
                _headerVisibility = value;
                RaisePropertyChanged(() => HeaderVisibility);
            }
        }

        private Visibility _addFolderButtonVisibility;
        public Visibility AddFolderButtonVisibility
        {
            get { return _addFolderButtonVisibility; }
            set
            {
                if (value == _addFolderButtonVisibility)
                    return;
                _addFolderButtonVisibility = value;
                RaisePropertyChanged(() => AddFolderButtonVisibility);
            }
        }
    }
}
