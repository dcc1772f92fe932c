/*
 * Turns fax actions for a patient into message items and asks the UI to open the communication
 * window with them. Each fax that has both a recipient and a PDF becomes one item carrying the
 * recipient's fax number, the recipient's full name and the decoded PDF bytes. The window event is
 * then published on the UI thread at background priority.
 */
using Infrastructure.Common;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using Infrastructure.WPF.Extension;
using Infrastructure.WPF.PrismEvent;
using Unity;
using Pharmacy.DataContract.Communication;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.PrismEvent;
using Ixbenia.Data.RxConsultAction.Fax;
using System;
using System.Collections.Generic;
using System.Windows.Threading;

namespace Pharmacy.Presentation.Helpers
{
    public static class FaxHelper
    {
        public static void ProcessFax(RxConsultActionFax[] faxes, PatientDataContract patient, IUserContext user, Dispatcher dispatcher, IEventManager eventManager)
        {
            // Nothing is built or published when there are no faxes or no patient.
            if (faxes != null && faxes.Length > 0 && patient != null)
            {
                var messageItems = new List<MessageItem>();
                // The try wraps the whole loop, so an invalid Base64 PDF stops it. Items built
                // before the failure are kept, later faxes are skipped, and the error is logged
                // for the user.
                try
                {
                    foreach (var fax in faxes)
                    {
                        if (fax.Recipient != null && fax.Pdf != null)
                        {
                            var messageItem = new MessageItem
                            {
                                RecipientNumber = fax.Recipient.Fax,
                                RecipientName = fax.Recipient.FirstName + " " + fax.Recipient.LastName,
                                CustomFaxCoverPage = false,
                                File = Convert.FromBase64String(fax.Pdf)
                            };
                            messageItems.Add(messageItem);
                        }

                    }
                }
                catch (Exception ex)
                {
                    var log = GlobalContainer.Unity.Resolve<IApplicationLogger>();
                    log.LogError(ex, ErrorCode.PharmacyGeneralError, user);
                }

                // An empty item makes sure the communication window still opens, with one blank
                // message, when no fax was usable.
                if (messageItems.Count == 0)
                {
                    messageItems.Add(new MessageItem());
                }

                dispatcher.LaunchInUiThread(new Action(() =>
                    eventManager.Publish(new ShowCommunicationWindowEvent
                    {
                        MessageItems = messageItems,
                        Patient = patient,
                    })), DispatcherPriority.Background);
            }
        }
    }
}
