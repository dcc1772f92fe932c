/*
 * Consent record for a patient. Its two checks compare stored times against DateTime.UtcNow, so
 * StartDateTime, EndDateTime and RequestedDateTime must be in UTC for the answers to be right.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Message;

namespace Infrastructure.DataContract.DIS
{
    public class DisConsentDirectiveDataContract : DataContractBase
    {
        /// <summary>
        /// Five minutes that must still remain before EndDateTime for IsConsentValid to accept the
        /// consent.
        /// </summary>
        public static readonly TimeSpan ConsentTimeoutBuffer = new TimeSpan(0, 5, 0);

        #region Properties

        public DataContractBase Patient { get; set; }

        public DateTime StartDateTime { get; set; }

        public DateTime EndDateTime { get; set; }

        public string Signature { get; set; }

        public List<DisIssue> Issues { get; set; }

        public DateTime RequestedDateTime { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// True only when the start lies in the past, the end lies beyond now plus the five-minute
        /// buffer, and a signature is present. For example, at 10:00 an end of 10:03 fails, because
        /// 10:05 is later than 10:03.
        /// </summary>
        public bool IsConsentValid()
        {
            if ((StartDateTime < DateTime.UtcNow)
                && (EndDateTime > (DateTime.UtcNow + ConsentTimeoutBuffer))
                && !string.IsNullOrEmpty(Signature))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true once an hour or more has passed since RequestedDateTime. For example,
        /// requested at 09:30 and checked at 10:15 gives 45 minutes, so the result is false.
        /// </summary>
        public bool IsConsentRefusalExpired()
        {
            TimeSpan ConsentRefusalTimeoutSpan = new TimeSpan(1, 0, 0);

            if (DateTime.UtcNow - RequestedDateTime < ConsentRefusalTimeoutSpan)
            {
                return false;
            }

            return true;
        }
        #endregion
    }
}
