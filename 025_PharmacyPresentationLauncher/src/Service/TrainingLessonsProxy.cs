/*
 * Wraps the generated training lessons client and returns the workstation list it reports, reduced
 * from the response envelope to the bare data contract array.
 */
using Pharmacy.Presentation.Launcher.Helper;
using Pharmacy.Presentation.Launcher.TrainingLessonsService;
using System;

namespace Pharmacy.Presentation.Launcher.Service
{
    /// <summary>
    /// Get list of the training lessons
    /// </summary>
    public class TrainingLessonsProxy : ITrainingLessonsProxy
    {
        private readonly ITrainingLessonsService _trainingLessonsService;
        /// <summary>
        /// A failure to build the client is logged and not rethrown, so construction always
        /// completes and the field stays unset in that case.
        /// </summary>
        public TrainingLessonsProxy()
        {
            try
            {
                _trainingLessonsService = new TrainingLessonsServiceClient();
            }
            catch (Exception exception)
            {
                LauncherLoggerHelper.Error(string.Format("Failed to obtain the proxy for the lessons module: {0}", exception.Message), typeof(TrainingLessonsProxy));
            }
        }

        public WorkStationDataContract[] ReadListOfWorkstations()
        {
            var listOfWorkstations = _trainingLessonsService.ReadListOfWorkstations(new ReadListOfWorkstationsRequest());
            // A null response gives null; otherwise the array inside ReadListOfWorkstationsResult
            // is returned as is.
            return listOfWorkstations == null ? null : listOfWorkstations.ReadListOfWorkstationsResult.DataContract;
        }

    }
}
