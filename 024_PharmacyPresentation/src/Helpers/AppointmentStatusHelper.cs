/*
 * Maps each appointment status to an image path and a localized label, and packs the two into
 * ViewModel.Status items for display. GetStatus reads the label from EnumHelper and the path from
 * the shared table. CollectionStatus calls GetStatus in a fixed order to build a list.
 * GetImageSource reads only the path.
 */
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Pharmacy.Presentation.Helpers
{
    public static class AppointmentStatusHelper
    {
        /// <summary>
        /// Shared lookup of image paths. Any status not keyed here makes GetStatus and
        /// GetImageSource throw KeyNotFoundException. All has an entry, but CollectionStatus never
        /// adds it.
        /// </summary>
        private static Dictionary<AppointmentStatus, string> _StatusImages = new Dictionary<AppointmentStatus, string>
        {
            { AppointmentStatus.NotStarted, "Images/Not-started.png" },
            { AppointmentStatus.InProgress, "Images/In-Progress.png" },
            { AppointmentStatus.Deferred, "Images/Deferred.png" },
            { AppointmentStatus.Cancel, "Images/Not-executed.png" },
            { AppointmentStatus.Completed, "Images/Completed.png" },
            { AppointmentStatus.UnscheduledAppointment, "Images/Unscheduled.png" },
            { AppointmentStatus.All, "Images/All.png" },
        };

        private static ViewModel.Status CreateStatus(AppointmentStatus appointmentStatus, string statusDescription, string imageSource)
        {
            return new ViewModel.Status()
            {
                ImageSource = imageSource,
                AppointmentStatus = appointmentStatus,
                StatusDescription = statusDescription
            };
        }

        public static ObservableCollection<ViewModel.Status> CollectionStatus(bool includeUnscheduledAppointment)
        {
            ObservableCollection<ViewModel.Status> listStatus = new ObservableCollection<ViewModel.Status>();
            // When requested, the unscheduled entry is placed first, ahead of the five fixed
            // statuses, so the list holds six items instead of five.
            if (includeUnscheduledAppointment)
            {
                listStatus.Add(GetStatus(AppointmentStatus.UnscheduledAppointment));
            }
            listStatus.Add(GetStatus(AppointmentStatus.NotStarted));
            listStatus.Add(GetStatus(AppointmentStatus.InProgress));
            listStatus.Add(GetStatus(AppointmentStatus.Deferred));
            listStatus.Add(GetStatus(AppointmentStatus.Cancel));
            listStatus.Add(GetStatus(AppointmentStatus.Completed));
            return listStatus;
        }

        /// <summary>
        /// A new Status object is built on every call, so two callers never share an instance.
        /// </summary>
        public static ViewModel.Status GetStatus(AppointmentStatus status)
        {
            var name = EnumHelper.GetLocalizedText(status);
            var imgSrc = _StatusImages[status];

            return CreateStatus(status, name, imgSrc);
        }

        public static string GetImageSource(AppointmentStatus status)
        {
            return _StatusImages[status];
        }
    }
}
