/*
 * Computes due dates for pharmacy work orders from a due-date configuration and the store's weekly
 * and exceptional opening hours. It also gathers the distinct addresses and phone numbers linked
 * to a work order and its patient. The store-hours contract is converted into
 * PlStoreHourOfOperation entries, which are expanded into concrete StoreOperatingWindow intervals
 * for the next 14 days. Overlapping intervals are merged, and the result is sorted. The relative
 * and operating-day due-date rules then search those windows, while the absolute rule uses only
 * the clock. Every calculation reads the machine's local clock through StoreCurrentTime.
 */
using Infrastructure.DataContract.Address;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.PharmacyLink;
using Pharmacy.DataContract.AR.Enum;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.TaskItem;
using Pharmacy.DataContract.Transaction;
using System;
using System.Collections.Generic;
using System.Linq;
namespace Pharmacy.Common.Helper
{
    /// <summary>
    /// Stateless entry point. Each call rebuilds the operating windows from the supplied hours, so
    /// nothing is cached between calls.
    /// </summary>
    public static class WorkOrderDataHelper
    {
        /// <summary>
        /// Upper bound, in minutes, for how far before closing a rendered window stops accepting
        /// due dates.
        /// </summary>
        public const int DontPromiseDueDateRelativeMinutes = 120;
        /// <summary>
        /// Chooses the pickup, delivery or walk-in configuration from the route type and delegates
        /// to the configuration-based overload. A missing or other route type yields no due date.
        /// </summary>
        public static DateTime? CalculateDueDate(DeliveryRouteType? selectedDeliveryType, PharmacyLinkDueDateConfigurationDataContract dueDateConfigurationPickup, PharmacyLinkDueDateConfigurationDataContract dueDateConfigurationDelivery, PharmacyLinkDueDateConfigurationDataContract dueDateConfigurationWalkIn, StoreHoursOfOperationDataContract storeHoursOfOperation, int deferItemsDueWithinXMinsOfClosing)
        {
            if (!selectedDeliveryType.HasValue)
            {
                return null;
            }

            PharmacyLinkDueDateConfigurationDataContract dueDateConfiguration;
            if (selectedDeliveryType.HasValue)
            {
                switch (selectedDeliveryType.Value)
                {
                    case DeliveryRouteType.Pickup:
                        dueDateConfiguration = dueDateConfigurationPickup;
                        break;

                    case DeliveryRouteType.StoreDelivery:
                        dueDateConfiguration = dueDateConfigurationDelivery;
                        break;

                    case DeliveryRouteType.WalkIn:
                        dueDateConfiguration = dueDateConfigurationWalkIn;
                        break;

                    default:
                        return null;
                }
            }
            else
            {
                return null;
            }

            return CalculateDueDate(dueDateConfiguration, storeHoursOfOperation, deferItemsDueWithinXMinsOfClosing);
        }

        /// <summary>
        /// Renders the operating windows first, then dispatches on the configuration's due-date
        /// type. A null configuration, a set DontPromiseDueDate flag or an unrecognized type all
        /// return null.
        /// </summary>
        public static DateTime? CalculateDueDate(PharmacyLinkDueDateConfigurationDataContract dueDateConfiguration, StoreHoursOfOperationDataContract storeHoursOfOperation, int deferItemsDueWithinXMinsOfClosing)
        {
            List<PlStoreHourOfOperation> plStoreHourOfOperationList = StoreHoursOfOperationDataContractToPlStoreHourOfOperationList(storeHoursOfOperation);
            // Each converted day or exception gets the same defer-before-closing minutes, which
            // rendering later clamps to 0..120.
            plStoreHourOfOperationList.ToList().ForEach(h => h.DeferRefillsWithinXMinutesOfClosing = deferItemsDueWithinXMinsOfClosing);
            // Windows cover 14 calendar days starting at today's date. Windows that already closed
            // before now are dropped, so later due dates cannot land beyond this horizon.
            var renderedWindows = RenderStoreOperatingWindows(plStoreHourOfOperationList, StoreCurrentTime(), 14);

            if (dueDateConfiguration is null || dueDateConfiguration.DontPromiseDueDate)
            {
                return null;
            }

            switch (dueDateConfiguration.Type)
            {
                case PharmacyLinkDueDateType.Relative:
                    return CalculateRelativeDueDate(dueDateConfiguration.RelativeMinutes, renderedWindows);

                case PharmacyLinkDueDateType.Absolute:
                    return CalculateAbsoluteDueDate(dueDateConfiguration.AbsoluteDaysOffset, dueDateConfiguration.AbsoluteTime);

                case PharmacyLinkDueDateType.AbsoluteOperatingDays:
                    // A missing absolute time is treated as midnight here, whereas the plain
                    // Absolute rule passes it through unchanged.
                    return CalculateAbsoluteOperatingDaysDueDate(dueDateConfiguration.AbsoluteDaysOffset, dueDateConfiguration.AbsoluteTime ?? "00:00", renderedWindows);

                default:
                    return null;
            }
        }

        /// <summary>
        /// Adds the minutes to now. If that instant falls in an open window before its defer
        /// cutoff, that instant is the due date. Otherwise the minutes are counted from the next
        /// window's opening. Example: now 17:00 with 120 minutes gives 19:00. With the store
        /// closing at 18:00, the next window opening tomorrow at 09:00 gives 11:00 tomorrow.
        /// </summary>
        private static DateTime? CalculateRelativeDueDate(int relativeMinutes, IList<StoreOperatingWindow> pharmacyHoursOfOperation)
        {
            if (!pharmacyHoursOfOperation.Any())
            {
                return null;
            }

            // Negative minutes are treated as zero for this first check.
            var relativeDateTime = StoreCurrentTime().AddMinutes(Math.Max(0, relativeMinutes));
            var currentWindow = FindCurrentOpenWindowForDate(pharmacyHoursOfOperation, relativeDateTime);
            if (currentWindow != null)
            {
                return relativeDateTime;
            }

            var nextWindow = FindNextOpenWindowForDate(pharmacyHoursOfOperation, relativeDateTime);
            // Returns null when no window opens at or after the target instant within the rendered
            // horizon.
            return nextWindow?.OpeningDateTime.AddMinutes(relativeMinutes);
        }

        /// <summary>
        /// Ignores store hours entirely. The date is today plus the offset in calendar days, at the
        /// HH:mm time. If the time is null or does not parse, midnight of that date is returned.
        /// </summary>
        private static DateTime? CalculateAbsoluteDueDate(int absoluteDaysOffset, string absoluteTime)
        {
            var baseDate = StoreCurrentTime().Date.AddDays(absoluteDaysOffset);
            var time = ParseAbsoluteTimeOfDay(absoluteTime);
            if (time is null)
            {
                return baseDate;
            }

            return baseDate.Add(time.Value);
        }

        /// <summary>
        /// Counts the offset in distinct operating dates rather than calendar days, then applies
        /// the HH:mm time to the chosen date. Unlike the plain Absolute rule, an unparseable time
        /// yields null.
        /// </summary>
        private static DateTime? CalculateAbsoluteOperatingDaysDueDate(int absoluteDaysOffset, string absoluteTime, IList<StoreOperatingWindow> pharmacyHoursOfOperation)
        {
            if (pharmacyHoursOfOperation.Count == 0)
            {
                return null;
            }

            // An offset of 0 picks the first rendered window that opens today or later. The window
            // must also still be open now, because closed windows were filtered out during
            // rendering.
            var baseDate = FindNextOpenWindowForDate(pharmacyHoursOfOperation, StoreCurrentTime().Date, absoluteDaysOffset);
            if (baseDate == null)
            {
                return null;
            }

            var time = ParseAbsoluteTimeOfDay(absoluteTime);
            if (time is null)
            {
                return null;
            }

            // The time is applied to the window's operating date, not to its opening time. For
            // example, "09:00" gives 09:00 on that date even if the store opens at 10:00.
            return baseDate.OperatingDate.Add(time.Value);
        }

        /// <summary>
        /// All calculations use the local clock of the machine running this code.
        /// </summary>
        private static DateTime StoreCurrentTime()
        {
            return DateTime.Now;
        }

        /// <summary>
        /// Produces the seven weekday entries in Sunday-to-Saturday order, followed by any dated
        /// exceptions. A null contract gives an empty list, which renders no windows, so the
        /// relative and operating-day rules then return null.
        /// </summary>
        private static List<PlStoreHourOfOperation> StoreHoursOfOperationDataContractToPlStoreHourOfOperationList(StoreHoursOfOperationDataContract storeHoursOfOperation)
        {
            if (storeHoursOfOperation is null)
            {
                return new List<PlStoreHourOfOperation>();
            }

            var list = new List<PlStoreHourOfOperation>();
            list.Add(GetStoreHourOfOperation(storeHoursOfOperation.Sunday));
            list.Add(GetStoreHourOfOperation(storeHoursOfOperation.Monday));
            list.Add(GetStoreHourOfOperation(storeHoursOfOperation.Tuesday));
            list.Add(GetStoreHourOfOperation(storeHoursOfOperation.Wednesday));
            list.Add(GetStoreHourOfOperation(storeHoursOfOperation.Thursday));
            list.Add(GetStoreHourOfOperation(storeHoursOfOperation.Friday));
            list.Add(GetStoreHourOfOperation(storeHoursOfOperation.Saturday));

            if (storeHoursOfOperation.Exceptions != null)
            {
                foreach (var exception in storeHoursOfOperation.Exceptions)
                {
                    list.Add(GetStoreHourOfOperation(exception));
                }
            }

            return list;
        }

        /// <summary>
        /// Entries with a converted date become Custom-day entries that carry that date. Entries
        /// without one are mapped to their weekday type instead.
        /// </summary>
        private static PlStoreHourOfOperation GetStoreHourOfOperation(StoreHourOfOperationDataContract storeHourOfOperation)
        {
            PlOperatingDayType operatingDayType = PlOperatingDayType.Custom;
            // A weekday value outside the seven cases leaves the type as Custom with no date, so
            // date lookup never selects it.
            if (!storeHourOfOperation.DateConverted.HasValue)
            {
                switch (storeHourOfOperation.DayOfWeek)
                {
                    case EnumDayOfWeek.Sunday:
                        operatingDayType = PlOperatingDayType.Sunday;
                        break;

                    case EnumDayOfWeek.Monday:
                        operatingDayType = PlOperatingDayType.Monday;
                        break;

                    case EnumDayOfWeek.Tuesday:
                        operatingDayType = PlOperatingDayType.Tuesday;
                        break;

                    case EnumDayOfWeek.Wednesday:
                        operatingDayType = PlOperatingDayType.Wednesday;
                        break;

                    case EnumDayOfWeek.Thursday:
                        operatingDayType = PlOperatingDayType.Thursday;
                        break;

                    case EnumDayOfWeek.Friday:
                        operatingDayType = PlOperatingDayType.Friday;
                        break;

                    case EnumDayOfWeek.Saturday:
                        operatingDayType = PlOperatingDayType.Saturday;
                        break;
                }
            }

            // Any hours-type value not listed stays Closed, and rendering discards Closed entries.
            OperatingHoursType operatingHoursType = OperatingHoursType.Closed; switch (storeHourOfOperation.OperatingHoursType)
            {
                case Infrastructure.DataContract.Common.OperatingHoursType.Custom:
                    operatingHoursType = OperatingHoursType.Custom;
                    break;

                case Infrastructure.DataContract.Common.OperatingHoursType.Open:
                    operatingHoursType = OperatingHoursType.Open;
                    break;

                case Infrastructure.DataContract.Common.OperatingHoursType.Closed:
                    operatingHoursType = OperatingHoursType.Closed;
                    break;
            }

            PlStoreHourOfOperation plStoreHourOfOperation = new PlStoreHourOfOperation
            {
                OperatingDayType = operatingDayType,
                OperatingHoursType = operatingHoursType
            };

            if (storeHourOfOperation.DateConverted.HasValue)
            {
                plStoreHourOfOperation.OperatingDate = storeHourOfOperation.DateConverted.Value;
            }

            // Blank opening or closing strings are left unset. Custom entries with unset times
            // fail to parse and produce no window.
            if (!string.IsNullOrWhiteSpace(storeHourOfOperation.OpeningTime))
            {
                plStoreHourOfOperation.OpeningTime = storeHourOfOperation.OpeningTime;
            }

            if (!string.IsNullOrWhiteSpace(storeHourOfOperation.ClosingTime))
            {
                plStoreHourOfOperation.ClosingTime = storeHourOfOperation.ClosingTime;
            }

            return plStoreHourOfOperation;
        }

        /// <summary>
        /// Turns day entries into concrete open intervals for each of numberOfDays dates starting
        /// at startingDateTime's date. It then merges overlaps and returns only windows still open
        /// after startingDateTime, ordered by opening time. A count of zero returns an empty list.
        /// </summary>
        private static IList<StoreOperatingWindow> RenderStoreOperatingWindows(List<PlStoreHourOfOperation> plStoreHourOfOperationList, DateTime startingDateTime, int numberOfDays)
        {
            if (numberOfDays < 0)
            {
                throw new ArgumentOutOfRangeException(nameof(numberOfDays));
            }

            var renderedWindows = new List<StoreOperatingWindow>();

            for (int i = 0; i < numberOfDays; i++)
            {
                DateTime currentDateTime = DateTime.SpecifyKind(startingDateTime.Date.AddDays(i), DateTimeKind.Unspecified);

                // Dated exceptions replace the weekday entry for that date. Only Open and Custom
                // entries produce windows.
                var hoursOfOperation = GetHoursOfOperationByDate(plStoreHourOfOperationList, currentDateTime)
                                        .Where(c => c.OperatingHoursType == OperatingHoursType.Open || c.OperatingHoursType == OperatingHoursType.Custom)
                                        .ToList();

                foreach (var hoo in hoursOfOperation)
                {
                    // Open days span the whole date, from 00:00 to 23:59:59.999.
                    if (hoo.OperatingHoursType == OperatingHoursType.Open)
                    {
                        var storeOperatingWindow = new StoreOperatingWindow
                        {
                            OperatingDate = currentDateTime.Date,
                            OpeningDateTime = currentDateTime.Date,
                            ClosingDateTime = currentDateTime.Date.AddDays(1).AddMilliseconds(-1),
                            DeferDeliveryWithinXMinutesOfClosing = Math.Min(DontPromiseDueDateRelativeMinutes, Math.Max(0, hoo.DeferRefillsWithinXMinutesOfClosing))
                        };

                        renderedWindows.Add(storeOperatingWindow);
                    }
                    else if (hoo.OperatingHoursType == OperatingHoursType.Custom)
                    {
                        var openingTimeSpan = hoo.OpeningTimeToTimeSpan();
                        var closingTimeSpan = hoo.ClosingTimeToTimeSpan();

                        if (openingTimeSpan.HasValue && closingTimeSpan.HasValue)
                        {
                            var storeOperatingWindow = new StoreOperatingWindow
                            {
                                OperatingDate = currentDateTime.Date,
                                OpeningDateTime = currentDateTime.Date.Add(openingTimeSpan.Value),
                                ClosingDateTime = currentDateTime.Date.Add(closingTimeSpan.Value),
                            };

                            // A closing time earlier than the opening time means the window runs
                            // past midnight. For example, 22:00–02:00 becomes 22:00 today to 02:00
                            // the next day, while OperatingDate stays today.
                            if (storeOperatingWindow.ClosingDateTime < storeOperatingWindow.OpeningDateTime)
                            {
                                storeOperatingWindow.ClosingDateTime = storeOperatingWindow.ClosingDateTime.AddDays(1);
                            }

                            // Defer minutes are clamped to the range 0..120, so a stored 200
                            // becomes 120 and -5 becomes 0.
                            storeOperatingWindow.DeferDeliveryWithinXMinutesOfClosing = Math.Min(DontPromiseDueDateRelativeMinutes, Math.Max(0, hoo.DeferRefillsWithinXMinutesOfClosing));
                            renderedWindows.Add(storeOperatingWindow);
                        }
                    }
                }
            }

            // Scan rendered windows and merge any overlapping windows together.

            for (int i = renderedWindows.Count - 1; i >= 0; i--) // Use a reverse for loop to iterate (and remove overlaps).
            {
                var window = renderedWindows[i];

                // Takes the first other window whose interval touches or overlaps this one.
                // Touching endpoints count as overlap.
                var overlappingWindow = renderedWindows.FirstOrDefault(c => window.ClosingDateTime >= c.OpeningDateTime && window.OpeningDateTime <= c.ClosingDateTime && c != window);

                if (overlappingWindow != null)
                {
                    // Same-date windows are folded into one window spanning both, keeping the
                    // other window's defer minutes. The current one is then removed. Removing at i
                    // keeps lower indices valid for the rest of the loop.
                    if (window.OperatingDate == overlappingWindow.OperatingDate) // Overlapping on the same day, we will merge.
                    {
                        overlappingWindow.OpeningDateTime = window.OpeningDateTime < overlappingWindow.OpeningDateTime ? window.OpeningDateTime : overlappingWindow.OpeningDateTime;
                        overlappingWindow.ClosingDateTime = window.ClosingDateTime > overlappingWindow.ClosingDateTime ? window.ClosingDateTime : overlappingWindow.ClosingDateTime;
                        renderedWindows.RemoveAt(i);
                    }
                    else // Overlapping on different days, we will move overlapping window start time to after the first window.
                    {
                        // Across dates, neither window is removed. Instead, the later date's
                        // window starts when the earlier one closes. Example: Monday 22:00–Tuesday
                        // 02:00 plus Tuesday open all day makes the Tuesday window start at 02:00.
                        if (overlappingWindow.OperatingDate > window.OperatingDate)
                        {
                            overlappingWindow.OpeningDateTime = window.ClosingDateTime > overlappingWindow.OpeningDateTime ? window.ClosingDateTime : overlappingWindow.OpeningDateTime;
                        }
                        else
                        {
                            window.OpeningDateTime = overlappingWindow.ClosingDateTime > window.OpeningDateTime ? overlappingWindow.ClosingDateTime : window.OpeningDateTime;
                        }
                    }
                }
            }

            return renderedWindows
                .Where(c => c.ClosingDateTime > startingDateTime) // Filter out any windows prior to the starting date time we were given.
                .OrderBy(c => c.OpeningDateTime)
                .ToList();
        }

        /// <summary>
        /// Returns the dated exception entries for this exact date if any exist. Otherwise it
        /// returns every entry for the date's weekday. The date must have a zero time part to match
        /// exceptions, which the render loop guarantees.
        /// </summary>
        private static IList<PlStoreHourOfOperation> GetHoursOfOperationByDate(List<PlStoreHourOfOperation> plStoreHourOfOperationList, DateTime date)
        {
            var specialExceptionHoursOfOperation = plStoreHourOfOperationList.Where(c => c.OperatingDayType == PlOperatingDayType.Custom && c.OperatingDate == date).ToList();

            if (specialExceptionHoursOfOperation.Count > 0)
            {
                return specialExceptionHoursOfOperation;
            }

            PlOperatingDayType plOperatingDayType = PlOperatingDayType.Custom;
            if (date.DayOfWeek == DayOfWeek.Monday)
            {
                plOperatingDayType = PlOperatingDayType.Monday;
            }
            else if (date.DayOfWeek == DayOfWeek.Tuesday)
            {
                plOperatingDayType = PlOperatingDayType.Tuesday;
            }
            else if (date.DayOfWeek == DayOfWeek.Wednesday)
            {
                plOperatingDayType = PlOperatingDayType.Wednesday;
            }
            else if (date.DayOfWeek == DayOfWeek.Thursday)
            {
                plOperatingDayType = PlOperatingDayType.Thursday;
            }
            else if (date.DayOfWeek == DayOfWeek.Friday)
            {
                plOperatingDayType = PlOperatingDayType.Friday;
            }
            else if (date.DayOfWeek == DayOfWeek.Saturday)
            {
                plOperatingDayType = PlOperatingDayType.Saturday;
            }
            else if (date.DayOfWeek == DayOfWeek.Sunday)
            {
                plOperatingDayType = PlOperatingDayType.Sunday;
            }

            specialExceptionHoursOfOperation = plStoreHourOfOperationList.Where(c => c.OperatingDayType == plOperatingDayType).ToList();

            return specialExceptionHoursOfOperation;
        }

        /// <summary>
        /// A window counts as open only until its closing time minus its defer minutes. For
        /// example, closing at 18:00 with 30 minutes means an instant after 17:30 is not inside it.
        /// </summary>
        private static StoreOperatingWindow FindCurrentOpenWindowForDate(IList<StoreOperatingWindow> operatingWindows, DateTime datetime)
        {
            return operatingWindows.FirstOrDefault(c => c.OpeningDateTime <= datetime && c.ClosingDateTime.AddMinutes(-c.DeferDeliveryWithinXMinutesOfClosing) >= datetime);
        }

        /// <summary>
        /// Picks the earliest window opening at or after the instant. A window that is already open
        /// at that instant is not returned.
        /// </summary>
        private static StoreOperatingWindow FindNextOpenWindowForDate(IList<StoreOperatingWindow> operatingWindows, DateTime datetime)
        {
            return operatingWindows.OrderBy(c => c.OpeningDateTime).FirstOrDefault(c => c.OpeningDateTime >= datetime);
        }

        /// <summary>
        /// Walks the windows in opening order, counting each distinct operating date once. It
        /// returns the first window of the date reached after skipping the given number of dates,
        /// or null if there are too few dates. Example: with windows on Monday (two), Tuesday and
        /// Thursday and an offset of 2, Monday and Tuesday are counted and Thursday is returned.
        /// </summary>
        private static StoreOperatingWindow FindNextOpenWindowForDate(IList<StoreOperatingWindow> operatingWindows, DateTime currentDateTime, int numberOfWorkingDaysFromNow)
        {
            if (numberOfWorkingDaysFromNow < 0)
            {
                throw new ArgumentOutOfRangeException(nameof(numberOfWorkingDaysFromNow));
            }

            var sortedOperatingWindowsAfterCurrentDateTime = operatingWindows.OrderBy(c => c.OpeningDateTime).Where(c => c.OpeningDateTime >= currentDateTime.Date).ToList();

            List<DateTime> passedDates = new List<DateTime>();
            foreach (var operatingWindow in sortedOperatingWindowsAfterCurrentDateTime)
            {
                // An offset of 0 returns the first window immediately. A second window on an
                // already counted date never advances the count.
                if (passedDates.Count == numberOfWorkingDaysFromNow && !passedDates.Contains(operatingWindow.OperatingDate))
                {
                    return operatingWindow;
                }

                if (!passedDates.Contains(operatingWindow.OperatingDate))
                {
                    passedDates.Add(operatingWindow.OperatingDate);
                }
            }

            return null;
        }

        /// <summary>
        /// Accepts only the exact 24-hour "HH:mm" form in the invariant culture. Anything else,
        /// including null, yields null.
        /// </summary>
        private static TimeSpan? ParseAbsoluteTimeOfDay(string absoluteTime)
        {
            if (DateTime.TryParseExact(absoluteTime, "HH:mm", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out DateTime time))
            {
                return time.TimeOfDay;
            }

            return null;
        }

        /// <summary>
        /// Pass-through to the shared prepay-mode rules, so callers of this helper get the same
        /// list those rules produce.
        /// </summary>
        public static List<ARPrePayMode> GetSupportedPaymentTypes(bool isOnlinePaymentsActive, DeliveryRouteTypeActivation deliveryRouteTypeActivation, Guid? pharmacyLinkUserAccountUniqueId)
        {
            return ARPrePayModeExtensions.GetSupportedPaymentTypes(isOnlinePaymentsActive, deliveryRouteTypeActivation, pharmacyLinkUserAccountUniqueId);
        }

        /// <summary>
        /// Pass-through to the shared delivery-route rules for the given activation settings.
        /// </summary>
        public static List<DeliveryRouteType> GetSupportedDeliveryTypes(DeliveryRouteTypeActivation deliveryRouteTypeActivation)
        {
            return DeliveryRouteTypeExtensions.GetSupportedDeliveryRouteTypes(deliveryRouteTypeActivation);
        }

        /// <summary>
        /// Collects addresses in priority order: the work order's delivery address, then the
        /// patient's home, delivery, billing and other addresses. It keeps only those meeting the
        /// province's minimum information and drops repeats. Distinct keeps the first occurrence,
        /// so an earlier source wins.
        /// </summary>
        public static List<AddressDataContract> GetWorkOrderResponsibleAddresses(EnumCanadaProvince activeProvince, WorkOrderDataContract workOrder, PatientDataContract patient)
        {
            List<AddressDataContract> addresses = new List<AddressDataContract>();

            if (workOrder?.DeliveryAddress is not null)
            {
                addresses.Add(workOrder.DeliveryAddress);
            }

            if (patient?.AddressHome is not null)
            {
                addresses.Add(patient.AddressHome);
            }

            if (patient?.AddressDelivery is not null)
            {
                addresses.Add(patient.AddressDelivery);
            }

            if (patient?.AddressBilling is not null)
            {
                addresses.Add(patient.AddressBilling);
            }

            if (patient?.AddressOther is not null)
            {
                addresses.Add(patient.AddressOther);
            }

            return addresses.Where(a => a.HasMinimumInformation(activeProvince)).Distinct(new AddressComparer()).ToList();
        }

        /// <summary>
        /// Starts with the work order's delivery number as a Delivery-type entry, then adds the
        /// patient's non-null phone entries. Repeats are removed, keeping the first occurrence, so
        /// the work-order entry is kept over an equal patient entry.
        /// </summary>
        public static List<ContactInfoEntryDataContract> GetWorkOrderResponsiblePhones(WorkOrderDataContract workOrder, PatientDataContract patient)
        {
            List<ContactInfoEntryDataContract> phones = new List<ContactInfoEntryDataContract>();

            if (!string.IsNullOrWhiteSpace(workOrder?.DeliveryPhoneNumber))
            {
                var orderPhoneEntry = new ContactInfoEntryDataContract
                {
                    TypeValue = workOrder.DeliveryPhoneNumber,
                    PhoneExtension = workOrder.DeliveryPhoneExtension,
                    TypePhone = TypePhoneContactInfo.Delivery
                };

                phones.Add(orderPhoneEntry);
            }

            if (patient is not null)
            {
                phones.AddRange(patient.Phones().Where(p => p.Entry != null).Select(p => p.Entry));
            }

            return phones.Distinct(new PhoneComparer()).ToList();
        }
    }

    /// <summary>
    /// Two addresses are equal only when both type and formatted text match, so the same text under
    /// different types is kept twice. A null on either side never matches.
    /// </summary>
    class AddressComparer : IEqualityComparer<AddressDataContract>
    {
        public bool Equals(AddressDataContract x, AddressDataContract y)
        {
            if (x is null || y is null)
            {
                return false;
            }

            return x.AddressType == y.AddressType && x.FormattedFullAddress.Equals(y.FormattedFullAddress);
        }

        /// <summary>
        /// Every address hashes to 0, so Distinct places all items in one bucket and decides
        /// equality with Equals alone.
        /// </summary>
        public int GetHashCode(AddressDataContract obj)
        {
            return 0;
        }
    }

    /// <summary>
    /// Phones are equal when type, number and extension all match. A null on either side never
    /// matches.
    /// </summary>
    class PhoneComparer : IEqualityComparer<ContactInfoEntryDataContract>
    {
        public bool Equals(ContactInfoEntryDataContract x, ContactInfoEntryDataContract y)
        {
            if (x is null || y is null)
            {
                return false;
            }

            return x.TypePhone == y.TypePhone && x.TypeValue.Equals(y.TypeValue) && x.PhoneExtension == y.PhoneExtension;
        }

        /// <summary>
        /// Constant hash, so Distinct relies entirely on Equals for phones.
        /// </summary>
        public int GetHashCode(ContactInfoEntryDataContract obj)
        {
            return 0;
        }
    }

    /// <summary>
    /// Intermediate form of one weekday or dated exception. OpeningTime and ClosingTime are "HH:mm"
    /// strings that are read only for Custom hours.
    /// </summary>
    public class PlStoreHourOfOperation
    {
        public string OpeningTime { get; set; }

        public OperatingHoursType OperatingHoursType { get; set; }

        public DateTime OperatingDate { get; set; }

        public PlOperatingDayType OperatingDayType { get; set; }

        /// <summary>
        /// Copied into each rendered window as its defer-before-closing minutes, after clamping.
        /// </summary>
        public int DeferRefillsWithinXMinutesOfClosing { get; set; }

        public string ClosingTime { get; set; }

        /// <summary>
        /// Closed gives null, Open gives midnight, and Custom parses OpeningTime as "HH:mm". A
        /// Custom time that does not parse gives null, which stops a window being rendered.
        /// </summary>
        public TimeSpan? OpeningTimeToTimeSpan()
        {
            if (OperatingHoursType == OperatingHoursType.Closed)
            {
                return null;
            }

            if (OperatingHoursType == OperatingHoursType.Open)
            {
                return default(TimeSpan);
            }

            if (DateTime.TryParseExact(OpeningTime, "HH:mm", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out DateTime openingTimeOfDay))
            {
                return openingTimeOfDay.TimeOfDay;
            }

            return null;
        }

        /// <summary>
        /// Mirrors the opening conversion, except that Open gives the last millisecond of the day.
        /// </summary>
        public TimeSpan? ClosingTimeToTimeSpan()
        {
            if (OperatingHoursType == OperatingHoursType.Closed)
            {
                return null;
            }

            if (OperatingHoursType == OperatingHoursType.Open)
            {
                var endOfDayTimeSpan = new TimeSpan(1, 0, 0, 0);
                return endOfDayTimeSpan.Subtract(new TimeSpan(0, 0, 0, 0, 1)); // return 23:59:59.999
            }

            if (DateTime.TryParseExact(ClosingTime, "HH:mm", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out DateTime closingTimeOfDay))
            {
                return closingTimeOfDay.TimeOfDay;
            }

            return null;
        }
    }

    /// <summary>
    /// A concrete open interval. The closing time may fall on the next day for overnight hours, and
    /// rendering may move the opening time to remove overlaps.
    /// </summary>
    public class StoreOperatingWindow
    {
        public DateTime ClosingDateTime { get; set; }

        public int DeferDeliveryWithinXMinutesOfClosing { get; set; }

        public DateTime OpeningDateTime { get; set; }

        /// <summary>
        /// The calendar date the window was rendered for. This date, not the opening date, is what
        /// operating-day counting uses.
        /// </summary>
        public DateTime OperatingDate { get; set; }

        /// <summary>
        /// Span between the opening and closing times, reflecting any merge or shift made during
        /// rendering.
        /// </summary>
        public TimeSpan TotalOpenTime => ClosingDateTime - OpeningDateTime;
    }
}
