/*
 * Declares a direct read that returns an array of workstation data contracts.
 */
namespace Pharmacy.Presentation.Launcher.Service
{
    public interface ITrainingLessonsProxy
    {
        Pharmacy.Presentation.Launcher.TrainingLessonsService.WorkStationDataContract[] ReadListOfWorkstations();

    }
}
