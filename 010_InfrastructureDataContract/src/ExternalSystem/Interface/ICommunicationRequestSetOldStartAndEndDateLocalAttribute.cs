/*
 * Lets a communication request take a previous local start and end time, both non-nullable.
 */
using System;

namespace Infrastructure.DataContract.ExternalSystem.Interface
{
    public interface ICommunicationRequestSetOldStartAndEndDateLocalAttribute
    {
        void SetOldStartAndEndDateLocal(DateTime oldStartDateLocal, DateTime oldEndDateLocal);
    }
}
