namespace Pharmacy.Presentation.ViewModel
{
    using System;
    using System.Runtime.Serialization;

    using Infrastructure.DataContract.EventsHistory;
    using Infrastructure.DataContract.EventsHistory.Enum;
    using Composite;
    using Infrastructure.DataContract.Common;
    using Infrastructure.WPF.PrismEvent;
    using Infrastructure.DataContract.Enum;
    using Interface;
    using PrismEvent;
    using Container.Interface;
    using Microsoft.Practices.Prism.Commands;
    using ViewModelService;
    using CommonServiceLocator;
    using Unity;

    /// <summary>
    /// Represent item in events history list in Ixbenia module
    /// </summary>
    [DataContract]
    public class EventsHistoryItemViewModel : ViewModel
    {
        private readonly IEventManager _eventManager;

        #region [ props ]
        [DataMember]
        public Guid EventUniqueId { get; set; }

        /// <summary>
        /// Type of label
        /// Determines label text and type of control for original and new values
        /// set by business layer
        /// 
        /// </summary>
        [DataMember]
        public LabelType? LabelType { get; set; }

        /// <summary>
        /// Original value before change
        /// </summary>
        [DataMember]
        public StringDataContract OriginalValue { get; set; }

        /// <summary>
        /// New value after change
        /// </summary>
        [DataMember]
        public StringDataContract NewValue { get; set; }

        /// <summary>
        /// Name of reporter
        /// </summary>
        [DataMember]
        public string UserName { get; set; }

        /// <summary>
        /// Name of supervisor
        /// </summary>
        [DataMember]
        public string SupervisorName { get; set; }

        /// <summary>
        /// The datetime the event was occured
        /// </summary>
        [DataMember]
        public DateTime EventDate { get; set; }

        /// <summary>
        /// Type of referenece object
        /// </summary>
        [DataMember]
        public ReferenceType ReferenceType { get; set; }

        /// <summary>
        /// Type of event
        /// </summary>
        [DataMember]
        public EventType EventType { get; set; }

        /// <summary>
        /// unique identity of referenced object
        /// </summary>
        [DataMember]
        public StringDataContract ReferenceDescription { get; set; }

        /// <summary>
        /// Show or hide supervisor
        /// </summary>
        [DataMember]
        public bool ShowSupervisor
        {
            get
            {
                // The supervisor is shown only for these four reference types and only when a name
                // is present; a supervisor name on any other reference type stays hidden.
                return ((ReferenceType == ReferenceType.Medication || ReferenceType == ReferenceType.CareSheet || ReferenceType == ReferenceType.CareSheetTask || ReferenceType == ReferenceType.ChartNote) && !string.IsNullOrEmpty(SupervisorName)); 
            }
            private set { }
        }


        /// <summary>
        /// Localized text corresponding to LabelType as in resource file
        /// </summary>
        public string Label
        {
            get
            {
                return !LabelType.HasValue ? null : Infrastructure.DataContract.Helper.EnumHelper<LabelType?>.GetLocalizedText(LabelType);
            }
        }

        /// <summary>
        /// Localized text corresponding to EventType as in resource file
        /// </summary>
        public string Event
        {
            get
            {
                return Infrastructure.DataContract.Helper.EnumHelper<EventType>.GetLocalizedText(EventType);
            }
        }

        /// <summary>
        /// Determine content type html or plain text
        /// NewValue and OriginalValue keep Rich(Html) or PlaneText.
        ///  icon control binds to this property and if its value is true, htmlviewer control, otherwise textblock control
        /// Note: CareSheet and CareSheetTask labels are always html
        /// </summary>
        public bool IsHtmlContent
        {
            get
            {
                if(!LabelType.HasValue)
                {
                    return false;
                }

                // Only these five label types count as rich content; any other label type, and a
                // missing one, is shown as plain text.
                return LabelType.Value == Infrastructure.DataContract.EventsHistory.Enum.LabelType.DrugAdministrationInstructorLabel ||
                       LabelType.Value == Infrastructure.DataContract.EventsHistory.Enum.LabelType.CareSheetContent ||
                       LabelType.Value == Infrastructure.DataContract.EventsHistory.Enum.LabelType.CareSheetTaskContent ||
                       LabelType.Value == Infrastructure.DataContract.EventsHistory.Enum.LabelType.ChartNote ||
                       LabelType.Value == Infrastructure.DataContract.EventsHistory.Enum.LabelType.DrugAdministrationDescription;
            }
        }

        /// <summary>
        /// Command executes after user click the view button in html content labels item
        /// </summary>
        public DelegateCommand<string> ViewHtmlContentCommand { get; private set; }
        #endregion [ props ]

        #region [ Ctor ]
        /// <summary>
        /// Initializes a new instance of the EventsHistoryItemViewModel class.
        /// </summary>
        public EventsHistoryItemViewModel(EventsHistoryDataContract eventsHistoryDataContract, EventsHistoryDetailDataContract eventsHistoryDetailDataContract)
        {
            // A child container is created for each item, so _eventManager is resolved from it
            // rather than from the root container directly.
            using (var unityContainer = ServiceLocator.Current.GetInstance<IUnityContainer>().CreateChildContainer())
            {
                _eventManager = unityContainer.Resolve<IEventManager>();
            }
            EventUniqueId = eventsHistoryDataContract.UniqueId;

            // A null detail contract leaves LabelType null, which makes Label null and
            // IsHtmlContent false.
            LabelType = eventsHistoryDetailDataContract == null ? (LabelType?)null : eventsHistoryDetailDataContract.LabelType;

            // The check runs only when a detail contract is given, and it fails construction for
            // any label type without resource text rather than showing an empty label.
            if(eventsHistoryDetailDataContract != null && Infrastructure.DataContract.Helper.EnumHelper<LabelType?>.GetLocalizedText(eventsHistoryDetailDataContract.LabelType) == null)
            {
                throw new Exception("Need to define text in resource for LabelType " + LabelType.ToString());
            }

            // NewValue and OriginalValue are never null after construction; a missing detail or
            // value becomes an empty StringDataContract, so bindings and OnLanguageChange can
            // always read them.
            NewValue = eventsHistoryDetailDataContract != null && eventsHistoryDetailDataContract.NewValue != null ? eventsHistoryDetailDataContract.NewValue : new StringDataContract();
            OriginalValue = eventsHistoryDetailDataContract != null && eventsHistoryDetailDataContract.OriginalValue != null ? eventsHistoryDetailDataContract.OriginalValue : new StringDataContract();
            // The user name is blanked for Untransfered events and for Estore references, even
            // when the contract carries a name.
            UserName = eventsHistoryDataContract.EventType == Infrastructure.DataContract.EventsHistory.Enum.EventType.Untransfered || 
                        eventsHistoryDataContract.ReferenceType == Infrastructure.DataContract.EventsHistory.Enum.ReferenceType.Estore ? string.Empty : eventsHistoryDataContract.UserName;
            SupervisorName = eventsHistoryDataContract.SupervisorName;
            EventDate = eventsHistoryDataContract.EventDate;
            EventType = eventsHistoryDataContract.EventType;
            ReferenceType = eventsHistoryDataContract.ReferenceType;
            // ReferenceDescription is not null-checked here; ViewHtmlContentCommandExecute reads
            // its Current value for the popup title.
            ReferenceDescription = eventsHistoryDataContract.ReferenceDescription;

            ViewHtmlContentCommand = new DelegateCommand<string>(ViewHtmlContentCommandExecute);
        }

        /// <summary>
        /// With no detail contract, LabelType stays null and both values are empty.
        /// </summary>
        public EventsHistoryItemViewModel(EventsHistoryDataContract eventsHistoryDataContract) : this(eventsHistoryDataContract, null)
        {
        }
        #endregion [ Ctor ]

        /// <summary>
        /// Send request to load html content view on the EventsHistory View
        /// </summary>
        /// <param name="htmlContent"></param>
        private void ViewHtmlContentCommandExecute(string htmlContent)
        {
			// The title comes from the referenced object's description, and the HTML passed in by
			// the view is handed to the popup unchanged.
			var argument = new HtmlViewerArgument() { Title = ReferenceDescription.Current, HtmlContent = htmlContent };
			ShowShellRibbonMenuSmartPopupEvent showShellRibbonMenuSmartPopupEvent = new ShowShellRibbonMenuSmartPopupEventWithData<HtmlViewerArgument>()
            {
                Show = true,
                SmartPopupType = ShellRibbonMenuSmartPopupType.HtmlViewer,
                AdditionalData = argument
            };

            // The popup is not opened here; publishing the event leaves it to whichever subscriber
            // handles HtmlViewer smart popups.
            _eventManager.Publish(showShellRibbonMenuSmartPopupEvent);
        }

        #region [ overridable ]
        /// <summary>
        /// The base handler runs first, then every culture-dependent binding is refreshed: the
        /// localized values, the date format and the Label and Event texts from resources.
        /// </summary>
        public override void OnLanguageChange(System.Globalization.CultureInfo culture)
        {
            base.OnLanguageChange(culture);
            RaisePropertyChanged(() => NewValue);
            RaisePropertyChanged(() => OriginalValue);
            RaisePropertyChanged(() => EventDate);
            RaisePropertyChanged(() => Label);
            RaisePropertyChanged(() => Event);
            RaisePropertyChanged(() => ReferenceDescription);
        }

        /// <summary>
        /// Any access to this property throws NotImplementedException.
        /// </summary>
        protected override IViewModelFactoryService ViewModelFactory
        {
            get { throw new NotImplementedException(); }
        }
        #endregion [ overridable ]
    }
}
