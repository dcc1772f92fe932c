/*
 * Lets a communication request take local start and end times, both non-nullable DateTime values.
 */
using System;

namespace Infrastructure.DataContract.ExternalSystem.Interface
{
    public interface ICommunicationRequestSetStartAndEndDateLocalAttribute
    {
        void SetStartAndEndDateLocal(DateTime startDateLocal, DateTime endDateLocal);
    }
}
