/*
 * Shared base for dashboard tiles that stand for patient validation tasks. Subclasses supply the
 * patient name, task type, creation date and note, and the base turns these into localized display
 * text, a grouping key and a search filter. The constructor wires OpenPopupCommand to the abstract
 * OpenPopupCommandExecute, so each subclass decides what opening a tile does. OnLanguageChange
 * refreshes the two culture-dependent strings.
 */
using System;
using System.Globalization;
using System.Linq;
using Infrastructure.Common.Extension;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Microsoft.Practices.Prism.Commands;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels
{
    public abstract class PatientValidationDashboardTileBaseViewModel : DashboardTileBaseViewModel
    {
        public abstract string PatientFullName { get; }
        public abstract TaskItemType TaskItemType { get; }
        public abstract DateTime CreationDate { get; }
        public abstract string AdditionalNote { get; }

        protected PatientValidationDashboardTileBaseViewModel(string name)
                 : base(name)
        {
            // The delegate targets a virtual method, so executing the command runs the derived
            // class's override.
            OpenPopupCommand = new DelegateCommand(OpenPopupCommandExecute);
        }

        public string TaskTypeDescription => EnumHelper.GetLocalizedText(TaskItemType);

        /// <summary>
        /// The creation date is formatted at each read with the active application culture and the
        /// local time zone, so it only updates on screen when OnLanguageChange raises a
        /// notification.
        /// </summary>
        public string CreationDateString => CreationDate.GetLocalizedDateTime(LanguageHelper.ConvertToCultureInfo(ViewModelFactory.ApplicationContext.ActiveCultureName), TimeZoneInfo.Local);

        /// <summary>
        /// Joins the responsible id with the text of the importance flag, so tiles with the same
        /// responsible but a different importance fall into separate groups.
        /// </summary>
        public string GroupIndex => ResponsibleUniqueId + IsImportant.ToString();

        public DelegateCommand OpenPopupCommand { get; }

        protected abstract void OpenPopupCommandExecute();

        public override bool Filter(string criteria, bool showOnlyBlockedWorkOrders)
        {
            // Every tile of this kind is hidden when only blocked work orders are requested,
            // before the criteria are even looked at.
            if (showOnlyBlockedWorkOrders)
            {
                return false;
            }

            return string.IsNullOrWhiteSpace(criteria) || ContainSearchCriteria(criteria);
        }

        private bool ContainSearchCriteria(string criteria)
        {
            // Splits on single spaces: "Smith John" gives two keys. A double space yields an empty
            // key, which IndexOf finds at position 0 in any name.
            var searchKey = criteria.Split(' ');

            // A single word is searched whole in either name and, failing that, is tried as a
            // date.
            if (searchKey.Length == 1)
            {
                if (ResponsibleFullName.IndexOf(criteria, StringComparison.InvariantCultureIgnoreCase) != -1)
                {
                    return true;
                }

                if (PatientFullName.IndexOf(criteria, StringComparison.InvariantCultureIgnoreCase) != -1)
                {
                    return true;
                }
            }
            else
            {
                // Every part must occur in the responsible name, or every part in the patient
                // name, and parts are never mixed across the two names. Multi-word criteria are
                // never parsed as dates.
                if (searchKey.All(namePart => ResponsibleFullName.IndexOf(namePart, StringComparison.InvariantCultureIgnoreCase) != -1))
                {
                    return true;
                }

                if (searchKey.All(namePart => PatientFullName.IndexOf(namePart, StringComparison.InvariantCultureIgnoreCase) != -1))
                {
                    return true;
                }
                return false;
            }

            // TryParse uses the current culture, and only the calendar day is compared, so any
            // time of day is ignored on both sides.
            if (DateTime.TryParse(criteria, out var date))
            {
                if (date.Date == CreationDate.Date)
                {
                    return true;
                }
            }

            return false;
        }

        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);
            // After the base handling, the two culture-dependent strings are re-raised so bindings
            // read them again.
            RaisePropertyChanged(() => TaskTypeDescription);
            RaisePropertyChanged(() => CreationDateString);
        }
    }
}
