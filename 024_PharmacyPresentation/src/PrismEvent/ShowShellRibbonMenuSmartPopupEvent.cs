/*
 * Asks the shell to show or hide a ribbon-menu smart popup of a given type. The derived classes
 * add optional data, a typed response callback, both, or a show-message form. All of them inherit
 * CompositePresentationEvent<ShowShellRibbonMenuSmartPopupEvent>, so they travel on that one
 * event, and subscribers must type-test the payload to reach the extra members.
 */
using System;

using Infrastructure.DataContract.Enum;

using Microsoft.Practices.Prism.Events;

using Pharmacy.Presentation.Model;

namespace Pharmacy.Presentation.PrismEvent
{
    /// <summary>
    /// Event class for calling the ShowPopupRibbonMenu command.
    /// </summary>
    public class ShowShellRibbonMenuSmartPopupEvent : CompositePresentationEvent<ShowShellRibbonMenuSmartPopupEvent>
    {
        public bool Show { get; set; }
        public ShellRibbonMenuSmartPopupType SmartPopupType { get; set; }
    }

    public class ShowShellRibbonMenuSmartPopupEventWithData<TAdditionalData> : ShowShellRibbonMenuSmartPopupEvent
    {
        public TAdditionalData AdditionalData { get; set; }
    }

    public class ShowShellRibbonMenuSmartPopupEventWithResponseCallback<TResponseCallback> : ShowShellRibbonMenuSmartPopupEvent
    {
        public Action<SmartPopupResponse<TResponseCallback>> ResponseCallback { get; set; }
    }

    /// <summary>
    /// Derives from the data variant and redeclares ResponseCallback itself, so it is not a
    /// ShowShellRibbonMenuSmartPopupEventWithResponseCallback, and type tests against that class
    /// miss it.
    /// </summary>
    public class ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<TAdditionalData, TResponseCallback> : ShowShellRibbonMenuSmartPopupEventWithData<TAdditionalData>
    {
        public Action<SmartPopupResponse<TResponseCallback>> ResponseCallback { get; set; }
    }

    public class ShowShellRibbonMenuSmartPopupEventShowMessage : ShowShellRibbonMenuSmartPopupEventWithData<ShowMessageAdditionalData>
    {
        public Action<ShowMessageResponse> ResponseCallback { get; set; }
    }
}
