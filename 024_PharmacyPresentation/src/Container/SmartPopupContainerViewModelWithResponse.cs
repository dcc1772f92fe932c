/*
 * Extends the popup base with a response callback taken from a show event of the exact
 * with-data-and-callback type. Both this constructor and the base constructor subscribe to the
 * show event. Each handler matches a different exact runtime type, so a given event is handled by
 * at most one of them. The InitializeData override also clears the callback.
 */
using System;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.PrismEvent;

namespace Pharmacy.Presentation.Container
{
    public abstract class SmartPopupContainerViewModelWithResponse<TAdditionalData, TResponse> : SmartPopupContainerViewModel<TAdditionalData>
    {
        protected Action<SmartPopupResponse<TResponse>> _responseCallback;
        protected SmartPopupContainerViewModelWithResponse(string name) : base(name)
        {
            EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(e =>
            {
                // Same exact-type rule as the base handler, but for the variant that also carries
                // a response callback.
                if (e.Show && e.SmartPopupType == ShellRibbonMenuSmartPopupType && e.GetType() == typeof(ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<TAdditionalData, TResponse>))
                {
                    var ee = e as ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<TAdditionalData, TResponse>;
                    if (ee != null)
                    {
                        _additionalData = ee.AdditionalData;
                        // The callback is stored before LoadData, so the subclass can answer
                        // through it once loading has finished.
                        _responseCallback = ee.ResponseCallback;
                        LoadData(ee.AdditionalData);
                        RaisePropertyChanged();
                    }
                }
            });
        }
        protected override void InitializeData(bool initialCreation)
        {
            base.InitializeData(initialCreation);
            _responseCallback = null;
            // The base constructor calls this with true before the subclass is built, so change
            // notifications are raised only on later resets.
            if (!initialCreation)
            {
                RaisePropertyChanged();
            }
        }
    }
}
