/*
 * Two static Prism CompositeCommands shared across the application; executing one runs every child
 * command registered with it.
 */
using Microsoft.Practices.Prism.Commands;

namespace Pharmacy.Presentation.Module.Prescription.Commands
{
    public static class GroupCommands
    {
        public static CompositeCommand ExecuteGroupActionCompositeCommand = new CompositeCommand();
        public static CompositeCommand CancelGroupActionCompositeCommand = new CompositeCommand();
    }
}
