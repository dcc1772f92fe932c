using System.ServiceModel;

namespace Infrastructure.Interface
{
    /// <summary>
    /// The channel of ITrainingLessonsService: its operations and the client channel's own (open, close, abort).
    /// </summary>
    public interface ITrainingLessonsServiceClientChannel : ITrainingLessonsService, IClientChannel
    {
    }
}
