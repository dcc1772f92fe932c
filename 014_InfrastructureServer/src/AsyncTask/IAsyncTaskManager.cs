using System;

namespace Infrastructure.Server.AsyncTask
{
    public interface IAsyncTaskManager
    {
        void Start(Action<IAsyncContext> actionToExecute);
    }
}
