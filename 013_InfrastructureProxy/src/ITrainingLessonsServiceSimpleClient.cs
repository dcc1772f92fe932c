/*
 * Declares synchronous lesson create, update and delete, each returning a Guid. It also declares
 * reads of all lessons and of pharmacy labs, both returned as TenantDataContract arrays, and a
 * read of the workstations for a given lesson.
 */
using System;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;

namespace Infrastructure.Proxy
{
    public interface ITrainingLessonsServiceSimpleClient
    {
        Guid CreateLesson(TrainingLessonsDataContract request);
        Guid DeleteLesson(TrainingLessonsDataContract request);
        TenantDataContract[] ReadAllLessons();
        TenantDataContract[] ReadAllPharmacyLabs();
        WorkStationDataContract[] ReadListOfWorkstations(TrainingLessonsDataContract request);
        Guid UpdateLesson(TrainingLessonsDataContract request);
    }
}
