/*
 * Implements IUpdateController with an Update that does nothing and never calls its callback.
 */
using System;
using Pharmacy.Presentation.Launcher.Controller;

namespace Pharmacy.Presentation.Launcher.Design
{
    public class DesignUpdateController : IUpdateController
    {
        public void Update(string filePath, Action<UpdateSteps, Exception> callback)
        {
            
        }
    }
}
