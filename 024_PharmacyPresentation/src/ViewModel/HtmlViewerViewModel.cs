/*
 * Holds the title and HTML text for a popup viewer. Both are filled from a shell popup show event,
 * and the popup is closed by publishing the matching hide event.
 */
using System;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Presentation.Container;
using Infrastructure.DataContract.Enum;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.PrismEvent;

namespace Pharmacy.Presentation.ViewModel
{
    public class HtmlViewerViewModel : ContainerViewModel
    {
        private string _htmlContent;
        private string _title;

        public HtmlViewerViewModel() : base(typeof(HtmlViewerViewModel).Name)
        {
            EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(e =>
            {
                // Only a show event for the HtmlViewer popup is handled.
                if (e.Show && e.SmartPopupType == ShellRibbonMenuSmartPopupType.HtmlViewer)
                {
                    Loading = true;

                    // An event without the data subtype casts to null, so both HtmlContent and
                    // Title become null.
                    var data = (e as ShowShellRibbonMenuSmartPopupEventWithData<HtmlViewerArgument>)?.AdditionalData;
                    HtmlContent = data?.HtmlContent;
                    Title = data?.Title;

                    Loading = false;
                }
            });

            CloseCommand = new DelegateCommand(CloseCommandExecute);
        }

        public string HtmlContent
        {
            get => _htmlContent;
            set
            {
                _htmlContent = value;
                RaisePropertyChanged(() => HtmlContent);
            }
        }

        public string Title
        {
            get => _title;
            set
            {
                _title = value;
                RaisePropertyChanged(() => Title);
            }
        }

        public DelegateCommand CloseCommand { get; private set; }

        private void CloseCommandExecute()
        {
            // Closing is a request to the shell: the view model publishes a hide event for its own
            // popup type. Its own subscription ignores that event because Show is false.
            ShowShellRibbonMenuSmartPopupEvent closeSmartPopupEvent = new ShowShellRibbonMenuSmartPopupEvent
            {
                Show = false,
                SmartPopupType = ShellRibbonMenuSmartPopupType.HtmlViewer
            };

            EventManager.Publish(closeSmartPopupEvent);
        }
    }

    /// <summary>
    /// Payload read from the show event's AdditionalData; either field may be null.
    /// </summary>
    public class HtmlViewerArgument
    {
        public string Title { get; set; }
        public string HtmlContent { get; set; }
    }
}
