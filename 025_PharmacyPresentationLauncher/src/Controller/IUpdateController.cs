/*
 * Declares an update from a file path that reports UpdateSteps values, each paired with an
 * Exception, through a callback.
 */
using System;

namespace Pharmacy.Presentation.Launcher.Controller
{
    public enum UpdateSteps
    {
        Search,
        Uninstall,
        Install,
        Error
    }

    public interface IUpdateController
    {
        void Update(string filePath, Action<UpdateSteps, Exception> callback);
    }
}
