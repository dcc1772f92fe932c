/*
 * Hands out sequence numbers for a config type and a sequence type, either one at a time or as a
 * reserved batch in a ConcurrentQueue.
 */
using System.Collections.Concurrent;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.Server.Interface.Component
{
    public interface ISequenceHandler
    {
        ConcurrentQueue<long> Reserve(SequenceConfigType configType, SequenceType type, short count);

        long GetNext(SequenceConfigType configType, SequenceType type);
    }
}
