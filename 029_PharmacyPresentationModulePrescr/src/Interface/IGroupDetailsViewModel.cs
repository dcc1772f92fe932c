/*
 * Declares a disposable view model whose details are refreshed from a group selected event
 * argument.
 */
using System;
using Pharmacy.Presentation.Container.Event.Groups.Argument;
using Pharmacy.Presentation.Container.Interface;

namespace Pharmacy.Presentation.Module.Prescription.Interface
{
    public interface IGroupDetailsViewModel : IContainerViewModel, IDisposable
    {
        void RefreshGroupDetailsData(GroupSelectedEventArgs groupArgument);
    }
}
