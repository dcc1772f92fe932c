/*
 * Holds the exception from the latest response and exposes it to a bound view as message text and
 * a visibility value. RefreshResponse stores the response's exception, or null when the response
 * is null, then raises change notifications so both computed properties are read again.
 * IsNavigationTarget returns false for every request, and OnNavigatedTo returns a false result.
 */
using Infrastructure.WPF.ViewModelService;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.TorsaTro.Interface;
using Pharmacy.Presentation.ViewModelService.Navigation;
using System;
using System.Windows;
using Pharmacy.DataContract.TorsaTro;
using Infrastructure.Common.Exception;
using Pharmacy.Common.Helper;

namespace Pharmacy.Presentation.TorsaTro.ViewModels
{
    public class TorsaTroErrorViewModel : ContainerViewModel, ITorsaTroErrorViewModel
    {
        public TorsaTroErrorViewModel() : base(typeof(TorsaTroErrorViewModel).Name)
        { }

        public TorsaTroJalsavanException TorsaTroJalsavanException { get; set; }

        public void RefreshResponse(TorsaTroResponseBase response)
        {
            TorsaTroJalsavanException = response?.Exception;
            // Both properties are computed from the exception with no backing fields, so without
            // these notifications the view would keep showing stale values.
            RaisePropertyChanged(() => TextError);
            RaisePropertyChanged(() => VisibilityState);
        }


        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewportManager.ViewParameterCollection parameterCollection)
        {
            switch (requestType)
            {
                case NavigationRequestType.Navigate:
                    break;
            }

            // Navigate is matched but does nothing, so every request type reaches false.
            return false;
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewportManager.ViewParameterCollection parameterCollection)
        {
            switch (requestType)
            {
                case NavigationRequestType.Navigate:
                    break;
            }

            return new NavigationResult(false, null);
        }

        public Visibility VisibilityState {
            get
            {
                // Visible only while an exception is held, so a null response collapses the view.
                if (this.TorsaTroJalsavanException != null)
                {
                    return Visibility.Visible;                
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        public string TextError
        {
            get
            {
                return ExceptionCustomMessageHelper.GetUserMessage(this.TorsaTroJalsavanException);
            }
        }
    }
}
