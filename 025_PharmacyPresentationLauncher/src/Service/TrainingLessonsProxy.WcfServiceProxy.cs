/*
 * Fetches the workstation list through the client from InitializeClient on a worker task, then
 * blocks until the task finishes, so callers get a synchronous result.
 */
using System;
using System.ServiceModel;
using System.Threading.Tasks;
using Pharmacy.Presentation.Launcher.TrainingLessonsService;

namespace Pharmacy.Presentation.Launcher.Service
{
    public partial class TrainingLessonsProxy : ITrainingLessonsProxy
    {
        #region WCFServiceProxy overrides

        /// <summary>
        /// Gets the list of available workstations from database
        /// </summary>
        /// <returns>Array of <see cref="WorkStationDataContract"/></returns>
        public WorkStationDataContract[] ReadListOfWorkstations()
        {
            Task<WorkStationDataContract[]> task = Task<WorkStationDataContract[]>.Factory.StartNew(() =>
            {
                try
                {
                    var client = InitializeClient();
                    WorkStationDataContract[] result = client.ReadListOfWorkstations();
                    client.Close();
                    return result;
                }
                catch (Exception)
                {
                    // Any failure, including creating or closing the client, yields null instead
                    // of an exception, so callers must handle null as well as an empty array.
                    return null;
                }
            });

            // Blocks the calling thread for the whole service call; a caller on the UI thread
            // stays frozen until it returns.
            task.Wait();
            return task.Result;
        }

        #endregion
    }
}
