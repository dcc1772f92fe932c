/*
 * Maps the printing interfaces to their concrete classes for the Unity container: settings
 * manager, print worker and visual helper.
 */
using Infrastructure.Printing.Interface;
using UnityConfiguration;

namespace Infrastructure.Printing
{
    public class PrintingRegistry : UnityRegistry
    {
        public PrintingRegistry()
        {
            Register<IPrintSettingsManager, PrintSettingsManager>();
            Register<IPrintWorker, PrintWorker>();
            Register<IVisualHelper, VisualHelper>();
        }
    }
}
