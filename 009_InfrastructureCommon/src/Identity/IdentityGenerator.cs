/*
 * Generates 64-bit ids that pack, from high to low bits, the milliseconds since Epoch, a 10-bit
 * datacenter id and a 12-bit per-millisecond sequence. GenerateId serializes callers with a lock
 * and calls NextId, which is where the clock is read and the limits are checked. NextId refuses to
 * go backwards or past Threshold, raises a warning through ExceptionEvent past ThresholdWarning,
 * and advances or resets the sequence. _lastTimestamp and _sequence are the shared state this lock
 * guards, while the static extractors undo the packing without an instance.
 */
namespace Infrastructure.Common.Identity
{
    using System;

    using Infrastructure.Common.Event;
    using Infrastructure.DataContract.Enum;
    using Infrastructure.DataContract.Error;

    /// <summary>
    /// A Twitter Snowflake Id generator.
    /// http://engineering.twitter.com/2010/06/announcing-snowflake.html
    /// </summary>
    public class IdentityGenerator
    {
        public long DatacenterId { get; private set; }

        /// <summary>
        /// Both limits are compared with CurrentTime in milliseconds since 1970: past
        /// ThresholdWarning every NextId call raises the warning event, and past Threshold NextId
        /// throws.
        /// </summary>
        private const long Threshold = 3550629966016L;
        private const long ThresholdWarning = 3548063993000L;

        private const int DataCenterIdBits = 10;
        /// <summary>
        /// The largest value that fits in DataCenterIdBits (2^10 - 1); the constructor rejects
        /// anything outside 0 to 1023.
        /// </summary>
        private const long MaxDataCenterId = 1023;
        private const int SequenceBits = 12;
        private const int DataCenterIdShift = SequenceBits;
        /// <summary>
        /// The timestamp sits above the 12 sequence bits and the 10 datacenter bits, so it starts
        /// at bit 22.
        /// </summary>
        private const int TimestampLeftShift = SequenceBits + DataCenterIdBits;

        private const long TimestampMask = -1L << TimestampLeftShift;

        /// <summary>
        /// Selects bits 12 to 21: ~TimestampMask keeps bits 0 to 21, and XOR with SequenceMask
        /// (0xFFF) clears the low 12.
        /// </summary>
        private const long DataCenterIdMask = ~TimestampMask ^ SequenceMask;

        /// <summary>
        /// Sets the low 12 bits, giving 4095, the largest sequence value within one millisecond.
        /// </summary>
        private const long SequenceMask = ~(-1L << SequenceBits);

        /// <summary>
        /// Subtracted from the current time before shifting, so ids carry milliseconds since this
        /// point rather than since 1970; MilliSeconds adds it back.
        /// </summary>
        private const long Epoch = 1351606710465L;

        private readonly object _generatorLock = new object();

        /// <summary>
        /// Counts ids within the current millisecond; the constructor may seed it, but NextId
        /// resets it to 0 whenever the millisecond changes.
        /// </summary>
        private long _sequence;

        /// <summary>
        /// Holds the millisecond of the last issued id; the initial -1 makes the first call take
        /// the reset branch.
        /// </summary>
        private long _lastTimestamp = -1L;

        /// <summary>
        /// Raised from NextId while the generator lock is held, so subscribers run inside
        /// GenerateId's critical section.
        /// </summary>
        private readonly MultiThreadEvent<JalsavanError> _warningEvent;

        public IMultiThreadEvent<JalsavanError> ExceptionEvent
        {
            get
            {
                return _warningEvent;
            }
        }

        static readonly DateTime Jan1St1970 = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Create an id generator for this node configuration.
        /// </summary>
        /// <param name="datacenterId">Datacenter id, must not be greater than 1023.</param>
        /// <param name="sequence">Sequence number for starting.</param>
        public IdentityGenerator(int datacenterId, int sequence = 0)
        {
            _warningEvent = new MultiThreadEvent<JalsavanError>();

            // A value above 1023 would spill into the timestamp bits once shifted by 12, so it is
            // rejected before DatacenterId is stored.
            if (datacenterId > MaxDataCenterId || datacenterId < 0)
            {
                throw new InvalidOperationException(
                    string.Format("Datacenter Id can't be greater than {0} or less than 0",
                                  MaxDataCenterId));
            }

            DatacenterId = datacenterId;
            _sequence = sequence;
        }

        /// <summary>
        /// Extracts the time of an id.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>The milliseconds since 1970.</returns>
        public static long MilliSeconds(long id)
        {
            // Reverses the packing: for the id 4194324483, built from 1000 ms after Epoch,
            // datacenter 5 and sequence 3, masking and shifting by 22 gives 1000, and adding Epoch
            // gives back the absolute time.
            var result = ((id & TimestampMask) >> TimestampLeftShift) + Epoch;
            return result;
        }

        /// <summary>
        /// Extracts the base id.
        /// </summary>
        /// <param name="id">The Id.</param>
        /// <returns>The generic identity.</returns>
        public static long GenericIdentity(long id)
        {
            // Keeps only the timestamp bits, so all ids from the same millisecond share this value
            // whatever their datacenter or sequence.
            return id & TimestampMask;
        }

        /// <summary>
        /// Extracts the data center id.
        /// </summary>
        /// <param name="id">The Id.</param>
        /// <returns>The data center id.</returns>
        public static long DataCenterIdentity(long id)
        {
            // For the example id 4194324483, masking bits 12 to 21 and shifting right by 12 yields
            // 5.
            return (id & DataCenterIdMask) >> DataCenterIdShift;
        }

        /// <summary>
        /// Extracts the sequence id.
        /// </summary>
        /// <param name="id">The Id.</param>
        /// <returns>The sequence id.</returns>
        public static long SequenceId(long id)
        {
            // For the same example id this yields 3.
            return id & SequenceMask;
        }

        /// <summary>
        /// Generate an id.
        /// </summary>
        public long GenerateId(out long generatedId)
        {
            // The lock makes NextId's read and update of _lastTimestamp and _sequence atomic
            // across threads; the id is both returned and written to the out parameter.
            lock (_generatorLock)
            {
                generatedId = NextId();
                return generatedId;
            }
        }
        
        private long CurrentTime
        {
            get { return (long)(DateTimeContext.UtcNow - Jan1St1970).TotalMilliseconds; }
        }

        private long TillNextMillis(long lastTimestamp)
        {
            long timestamp = CurrentTime;
            // Busy-waits, re-reading the clock, until a later millisecond appears; the assignment
            // inside the lambda carries that new time out.
            System.Threading.SpinWait.SpinUntil(() => (timestamp = CurrentTime) > lastTimestamp);
            return timestamp;
        }

        private long NextId()
        {
            long timestamp = CurrentTime;
            // A clock that went back could reproduce ids already issued, so generation stops and
            // the message reports the gap.
            if (timestamp < _lastTimestamp)
            {
                throw new InvalidOperationException(string.Format("Clock moved backwards. Refusing to generate id for {0} milliseconds", (_lastTimestamp - timestamp)));
            }

            if (timestamp > Threshold)
            {
                throw new InvalidOperationException("Id epoc is now to far.  Please review it to make it nearer.");
            }

            if (timestamp > ThresholdWarning)
            {
                _warningEvent.RaiseEvent(this, new JalsavanError { Type = eErrorCodes.CommonErrorCode_234, Description = "Epoc is about to expire.  Please review it to make it nearer." });
            }
            if (_lastTimestamp == timestamp)
            {
                // Within the same millisecond the sequence advances and wraps through
                // SequenceMask, so after 4095 it becomes 0; that means 4096 ids were already
                // issued and generation must wait for the next millisecond.
                _sequence = (_sequence + 1) & SequenceMask;
                if (_sequence == 0)
                {
                    timestamp = TillNextMillis(_lastTimestamp);
                }
            }
            else
            {
                _sequence = 0;
            }

            _lastTimestamp = timestamp;
            // Composes the id as (timestamp - Epoch) << 22 | DatacenterId << 12 | _sequence; for
            // example, 1000, 5 and 3 give 4194324483.
            return (((timestamp - Epoch) << TimestampLeftShift) | (DatacenterId << DataCenterIdShift) | _sequence);
        }
    }
}
