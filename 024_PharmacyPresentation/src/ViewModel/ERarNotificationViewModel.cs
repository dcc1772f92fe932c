/*
 * Notification item with a fixed rank of 100. Its text comes from a language-keyed dictionary
 * built from the notification text, looked up by the current UI culture. Display publishes
 * ShowERarWindowEvent with the patient id, marks the detail open and reports a Show action.
 * Accepted does only the last two steps. Text is the grouping key and is re-raised on language
 * change.
 */
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Workflow;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Workflow;
using Pharmacy.Presentation.PrismEvent;
using System;
using System.Globalization;
using System.Windows.Input;
using System.Linq.Expressions;
using System.Threading;

namespace Pharmacy.Presentation.ViewModel
{
  public class ERarNotificationViewModel : NotificationBaseViewModel
  {
    private readonly SoftwareLanguageDictionary _message;
    private readonly Guid _patientUniqueId;

    public ERarNotificationViewModel(WorkflowERarNotificationDataContract notification, IModuleWorkflowProxy moduleWorkflowProxy, IWorkflowDataContext workflowDataContext)
      : base(notification, moduleWorkflowProxy, workflowDataContext)
    {
      if (notification == null)
        throw new ArgumentNullException("notification");

      // The text is parsed once into per-language entries here; Text then picks an entry at read
      // time.
      _message = new SoftwareLanguageDictionary(notification.Text);
      _patientUniqueId = notification.PatientUniqueId;
    }

    /// <summary>
    /// The same rank for every instance, whatever the notification's content.
    /// </summary>
    public override int Rank
    {
      get { return 100; }
    }

    public string Text
    {
      get
      {
        // Uses the current thread's UI culture; if the dictionary has no entry for that language,
        // Text is an empty string.
        Infrastructure.DataContract.Enum.SoftwareLanguage language = Infrastructure.Common.Helpers.LanguageHelper.ConvertToSoftwareLanguage(Thread.CurrentThread.CurrentUICulture);
        return !_message.ContainsKey(language) ? string.Empty : _message[language];
      }
    }

    public ICommand Display
    {
      get
      {
        // A new command is built on each get. The window event is published before the
        // notification is marked shown.
        return new DelegateCommand<object>(o =>
                                             {                            
                                               EventManager.Publish(new ShowERarWindowEvent { PatientUniqueId = _patientUniqueId });
                                               IsDetailOpen = true;
                                               ManageNotification(WorkflowNotificationAction.Show, null, null);
                                             });
      }
    }

    public ICommand Accepted
    {
      get
      {
        return new DelegateCommand<object>(o =>
                                             {
                                               IsDetailOpen = true;
                                               ManageNotification(WorkflowNotificationAction.Show, null, null);
                                             });
      }
    }

    public override void OnLanguageChanged(CultureInfo e)
    {
      base.OnLanguageChanged(e);

      RaisePropertyChanged(() => Text);
    }

    /// <summary>
    /// The grouping key follows the UI language, and every notification with no text for the
    /// current language shares the empty key.
    /// </summary>
    protected override string GetNotificationGroupingKey()
    {
      return Text;
    }
  }
}
