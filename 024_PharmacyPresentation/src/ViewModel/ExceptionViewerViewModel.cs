/*
 * Presents the error carried by a ValidationErrorEvent to an exception viewer: its validation
 * messages, the exception and its stack trace, and the names of the source view model and command.
 * Every property reads from the event on each access, and none raises change notifications.
 */
using System;
using System.Collections.Generic;
using System.Linq;


using Microsoft.Practices.Prism.ViewModel;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Pharmacy.Presentation.PrismEvent;

namespace Pharmacy.Presentation.ViewModel
{
    public class ExceptionViewerViewModel : NotificationObject
    {
        private readonly ValidationErrorEvent _validationErrorEvent;

        #region Helper properties

        public static IEnumerable<string> ExtractMessagesFromValidationErrors(ValidationResults results)
        {
            // Formats each result as "Key: Message", or just the message when the key is null or
            // empty, because the "{1}" format ignores the key argument. For example, key Name with
            // message Required gives "Name: Required".
            return results.Select(vr => string.Format(string.IsNullOrEmpty(vr.Key) ? "{1}" : "{0}: {1}" , vr.Key, vr.Message)).ToArray();
        }

        #endregion

        #region Constructors    

        public ExceptionViewerViewModel(ValidationErrorEvent validationErrorEvent)
        {
            _validationErrorEvent = validationErrorEvent;
        }

        #endregion

        #region Properties

        public string[] Messages
        {
            // The messages are rebuilt from the event on every read, so each read returns a new
            // array.
            get { return ExtractMessagesFromValidationErrors().ToArray(); }
        }

        public string AllMessages
        {
            // Joins the messages one per line; with no validation results it returns an empty
            // string.
            get { return string.Join(Environment.NewLine, ExtractMessagesFromValidationErrors()); }
        }

        private IEnumerable<string> ExtractMessagesFromValidationErrors()
        {
            return ExtractMessagesFromValidationErrors(_validationErrorEvent.Error.Detail.ValidationsErrors);
        }

        public Exception CurrentException
        {
            get { return _validationErrorEvent.Error; }
        }
        public string ExceptionStackTraceText
        {
            get { return _validationErrorEvent.Error.StackTrace; }
        }
        /// <summary>
        /// Include the names of the source ViewModel and the ViewModel's command that caused the exception
        /// </summary>
        public string SourceViewModelName
        {
            get { return _validationErrorEvent.TargetName; }
        }
        public string SourceCommandName
        {
            get { return _validationErrorEvent.MethodName; }
        }
        #endregion
    }
}
