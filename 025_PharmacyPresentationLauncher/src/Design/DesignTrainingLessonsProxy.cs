/*
 * Implements ITrainingLessonsProxy by always returning an empty workstation array, never null,
 * whereas TrainingLessonsProxy returns null when its service call fails.
 */
using Pharmacy.Presentation.Launcher.Service;
using Pharmacy.Presentation.Launcher.TrainingLessonsService;

namespace Pharmacy.Presentation.Launcher.Design
{
    public class DesignTrainingLessonsProxy : ITrainingLessonsProxy
    {
        #region WCFServiceProxy overrides

        /// <summary>
        /// Gets the list of available workstations from database
        /// </summary>
        /// <returns>Array of <see cref="WorkStationDataContract"/></returns>
        public WorkStationDataContract[] ReadListOfWorkstations()
        {
            return new WorkStationDataContract[]{};
        }

        #endregion
    }
}
