/*
 * Turns an HOA calendar into four posology totals keyed to exact administration times. The
 * constructor passes everything to the base class and keeps the exact time spans. The overridden
 * CalculatePosologies decides whether the calendar applies today and, if so, calls
 * ComputeHourPosologies. That method sums the calendar values whose column hour equals the first,
 * second, third or fourth exact time span. Each sum goes to ProcessPosology to fill the morning,
 * noon, dinner and night posology fields.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Printing.Enum;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Common;
using Pharmacy.DataContract.Group;

namespace Pharmacy.DataContract.Printing.Data
{
    /// <summary>
    /// HOA calendar print with exact time spans datacontract.
    /// </summary>
    public class PrintableHourOfAdministrationCalendarDataContract : PrintableHoaCalendarDataContract
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PrintableHourOfAdministrationCalendarDataContract" /> class.
        /// </summary>
        /// <param name="hoaCalendarDataContract">The hoaCalendarDataContract.</param>
        /// <param name="hoaCalendarDefinition">The hoaCalendarDefinition.</param>
        /// <param name="group">The group.</param>
        /// <param name="prescriptionDecodedSig">The prescriptionDecodedSig.</param>
        /// <param name="exactTimeSpans">The exactTimeSpans.</param>
        /// <param name="cultureInfo">The cultureInfo.</param>
        /// <param name="timeZoneInfo">The timeZoneInfo.</param>
        public PrintableHourOfAdministrationCalendarDataContract(HoaCalendarDataContract hoaCalendarDataContract, HoaCalendarDefinitionDataContract hoaCalendarDefinition, GroupDataContract group, String prescriptionDecodedSig, IEnumerable<TimeSpan> exactTimeSpans, CultureInfo cultureInfo, TimeZoneInfo timeZoneInfo)
            : base(hoaCalendarDataContract, hoaCalendarDefinition, group, prescriptionDecodedSig, cultureInfo, timeZoneInfo)
        {
            // The position of each span in this sequence sets its slot: index 0 is morning, 1
            // noon, 2 dinner and 3 night. Spans after the fourth are not used.
            this.ExactTimeSpans = exactTimeSpans;
        }

        protected override void CalculatePosologies()
        {
            // The decoded sig stays as the conditional text only when there is no calendar.
            this._conditionalSigDecoded = this._prescriptionDecodedSig;

            if(HoaCalendarDataContract != null)
            {
                this._conditionalSigDecoded = string.Empty;

                // Because && binds tighter than ||, IsDispill alone is enough. Otherwise the
                // calendar must have started by today and either have no end date or end today or
                // later. Outside that range this method leaves the posology fields as they were.
                if(IsDispill || HoaCalendarDataContract.StartDate.Date <= DateTime.Today && (HoaCalendarDataContract.EndDate == null || HoaCalendarDataContract.EndDate.Value.Date >= DateTime.Today))
                {                    
                    this.ComputeHourPosologies();
                }
            }            
        }

        protected virtual void ComputeHourPosologies()
        {
            Double morningHourValues = 0;
            Double noonHourValues = 0;
            Double dinnerHourValues = 0;
            Double nightHourValues = 0;

            // Example with spans 08:00, 12:00 and 20:00: values 1 and 0.5 at 08:00 give a morning
            // total of 1.5. A value at 22:00 matches no span and is dropped, and the night total
            // stays 0.
            foreach(var hoa in this.HoaCalendarDataContract.Values)
            {
                if(hoa.Value.HasValue)
                {
                    var value = (Double)hoa.Value.Value;
                    var hour = hoa.Column.Hour;

                    // With no exact spans, every total stays 0.
                    if(ExactTimeSpans != null)
                    {
                        if (ExactTimeSpans.Any())
                        {
                            if (ExactTimeSpans.FirstOrDefault().Equals(hour))
                            {
                                morningHourValues = morningHourValues + value;
                                // Each continue keeps a value from being counted twice. If the
                                // same time appears in two slots, only the earlier slot gets the
                                // value.
                                continue;
                            }
                        }
                            
                        if (ExactTimeSpans.Count() > 1)
                        {
                            if (ExactTimeSpans.Skip(1).FirstOrDefault().Equals(hour))
                            {
                                noonHourValues = noonHourValues + value;
                                continue;
                            }
                        }
                            
                        if (ExactTimeSpans.Count() > 2)
                        {
                            if (ExactTimeSpans.Skip(2).FirstOrDefault().Equals(hour))
                            {
                                dinnerHourValues = dinnerHourValues + value;
                                continue;
                            }
                        }
                            
                        if (ExactTimeSpans.Count() > 3)
                        {
                            if (ExactTimeSpans.Skip(3).FirstOrDefault().Equals(hour))
                            {
                                // This last check needs no continue because nothing follows it.
                                nightHourValues = nightHourValues + value;
                            }
                        }                            
                    }
                }
            }                                 

            // Each sum, zero included, is passed to ProcessPosology, so a slot with no matching
            // values is still processed.
            _morningPosology = ProcessPosology(morningHourValues);
            _noonPosology = ProcessPosology(noonHourValues);
            _dinnerPosology = ProcessPosology(dinnerHourValues);
            _nightPosology = ProcessPosology(nightHourValues);
        }
    }
}
