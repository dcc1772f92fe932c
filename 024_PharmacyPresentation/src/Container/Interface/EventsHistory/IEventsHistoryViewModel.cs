/*
 * Defines a container view model that lists events-history entries for one referenced record,
 * identified by a reference type and a unique id, and that also persists a Guid array.
 */
using System;
using System.Collections.ObjectModel;
using Infrastructure.DataContract.EventsHistory.Enum;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Persistence;

namespace Pharmacy.Presentation.Container.Interface.EventsHistory
{
    public interface IEventsHistoryViewModel : IContainerViewModel, IPersistenceService<Guid[]>
    {
        void SetEventsHistoryData(ReferenceType referenceType, Guid referenceUniqueId);

        ObservableCollection<EventsHistoryItemViewModel> EventsHistories { get; }

        /// <summary>
        /// Settable delegate that lets a view hand its scroll-to-top action to the view model.
        /// </summary>
        Action ScrollGridToTop { get; set; }

        bool IsHeaderVisible { get; set; }
    }
}
