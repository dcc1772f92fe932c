using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Infrastructure.Common.Resources;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;

namespace Infrastructure.Common.Helpers
{
    public static class OnDemandServiceHelper
    {
        private static ReadOnlyCollection<StandardDispensingOption> _compliancePackTypes;

        private static ReadOnlyCollection<StandardDispensingOption> _brands;

        private static ReadOnlyCollection<StandardDispensingOption> _compliancePackRobots;

        /// <summary>
        /// Null, empty or unparsable codes read as None, so every service then reports inactive
        /// unless HasFlag is asked about None itself.
        /// </summary>
        public static bool IsServiceActivated(string pharmacyActivationCodeString, OnDemandService service)
        {
            return Convert(pharmacyActivationCodeString).HasFlag(service);
        }

        public static bool IsServiceOrderingActivated(string pharmacyActivationCodeString, OnDemandServiceOrdering service)
        {
            return ConvertOrdering(pharmacyActivationCodeString).HasFlag(service);
        }

        private static OnDemandServiceOrdering ConvertOrdering(string orderingActivationCode)
        {
            if (string.IsNullOrEmpty(orderingActivationCode))
            {
                return OnDemandServiceOrdering.None;
            }
            // Enum.TryParse also accepts numeric text and comma-separated names, so "3" or "A, B"
            // both parse as combined flags.
            if (!Enum.TryParse(orderingActivationCode, out OnDemandServiceOrdering torsaTroActivationCode))
            {
                return OnDemandServiceOrdering.None;
            }
            return torsaTroActivationCode;
        }

        public static OnDemandService Convert(string pharmacyActivationCodeString)
        {
            if (string.IsNullOrEmpty(pharmacyActivationCodeString))
            {
                return OnDemandService.None;
            }
            if (!Enum.TryParse(pharmacyActivationCodeString, out OnDemandService torsaTroActivationCode))
            {
                return OnDemandService.None;
            }
            return torsaTroActivationCode;
        }

        /// <summary>
        /// Lists each set flag's localized name in enum declaration order, comma-separated. None is
        /// shown only when no flag is set at all.
        /// </summary>
        public static string GetLocalizedText(OnDemandService services, System.Globalization.CultureInfo culture = null)
        {
            bool isFirst = false;
            string item = string.Empty;
            if (services == OnDemandService.None)
            {
                item = EnumHelper<OnDemandService>.GetLocalizedText(OnDemandService.None, culture);
            }
            else
            {
                foreach (var value in Enum.GetValues(typeof(OnDemandService)))
                {
                    if ((OnDemandService)value != OnDemandService.None && services.HasFlag((OnDemandService)value))
                    {
                        // The flag marks that one item was already written, so it means "not
                        // first" despite its name.
                        item += isFirst ? ", " : string.Empty;
                        item += EnumHelper<OnDemandService>.GetLocalizedText((OnDemandService)value, culture);
                        isFirst = true;
                    }
                }
            }
            return item;
        }

        public static ReadOnlyCollection<StandardDispensingOption> StandardDispensingOptionsForCompliancePackTypes
        {
            get
            {
                // Lazy cache without locking. Concurrent first calls may build duplicate lists,
                // but they are identical and read-only, so either one serves.
                var options = _compliancePackTypes;
                if (options == null)
                {
                    options = new ReadOnlyCollection<StandardDispensingOption>(new List<StandardDispensingOption>
                    {
                        StandardDispensingOption.WD,
                        StandardDispensingOption.WD_Municipality,
                        StandardDispensingOption.WD_Plus,
                        StandardDispensingOption.WD_Plus_Municipality,
                        StandardDispensingOption.WE,
                        StandardDispensingOption.WE_Municipality,
                        StandardDispensingOption.WeeklyBlisterPackaging,
                        StandardDispensingOption.WeeklyBlisterPackaging_Municipality,
                        StandardDispensingOption.None,
                        StandardDispensingOption.CustomRobotPacks,
                        StandardDispensingOption.WeeklyBlisterPackagingRobot,
                        StandardDispensingOption.WeeklyBlisterPackagingRobot_Municipality,
                        StandardDispensingOption.WD_Plus_Medi
                    });
                    _compliancePackTypes = options;
                }
                return options;
            }
        }

        public static ReadOnlyCollection<StandardDispensingOption> StandardDispensingOptionsForBrands
        {
            get
            {
                var values = _brands;
                if (values == null)
                {
                    values = new ReadOnlyCollection<StandardDispensingOption>(new List<StandardDispensingOption>
                    {
                        StandardDispensingOption.BlisterPackaging,
                        StandardDispensingOption.BlisterPackaging_Municipality,
                        StandardDispensingOption.BlisterPackagingWithBoxes,
                        StandardDispensingOption.None,
                    });
                    _brands = values;
                }
                return values;
            }
        }

        public static ReadOnlyCollection<StandardDispensingOption> StandardDispensingOptionsForPackRobots
        {
            get
            {
                var values = _compliancePackRobots;
                if (values == null)
                {
                    values = new ReadOnlyCollection<StandardDispensingOption>(new List<StandardDispensingOption>
                    {
                        StandardDispensingOption.CustomRobotPacks,
                        StandardDispensingOption.WeeklyBlisterPackagingRobot,
                    });
                    _compliancePackRobots = values;
                }
                return values;
            }
        }

        /// <summary>
        /// Sets or clears the given flags and returns the new value. Enums are values, so the
        /// caller must assign the result.
        /// </summary>
        public static OnDemandService UpdateFlag(this OnDemandService services, OnDemandService flag, bool value)
        {
            if (value)
            {
                services |= flag;
            }
            else
            {
                services &= ~flag;
            }
            return services;
        }
    }
}
